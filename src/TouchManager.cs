using UnityEngine;

public class TouchManager : MonoBehaviour {
	
	public Transform player2Transform;
		// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		//restart level
		if(Input.GetKeyUp("r")){
			// Reloads scene index 0, discarding all level state.
			Application.LoadLevel(0);
		}
	
		if(Input.GetMouseButtonUp(0)){
		
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				
				// Hits beyond 100 units are ignored; receivers must implement Touched.
				if (Physics.Raycast (ray, out hit, 100)) {
					
					if(hit.collider.gameObject.tag == "InteractiveTouchObject"){
									
							hit.collider.gameObject.SendMessage("Touched");
					}
				}
		}
	}
}
