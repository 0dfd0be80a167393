// Stand-in for the engine's standard-asset SmoothFollow script: only used as a field type.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
}
