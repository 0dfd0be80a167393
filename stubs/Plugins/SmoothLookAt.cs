// Stand-in for the engine's standard-asset SmoothLookAt script: only used as a field type.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour {
}
