using UnityEngine;

public class DoorCodeTouch : MonoBehaviour {

	public Door doorCodeManager;
	public TextMesh thisCode;
	void Start () {
		
	}
	
	
	public void Touched()
	{
			
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
