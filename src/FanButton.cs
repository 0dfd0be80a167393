/*
 * Slides a fan along z toward whichever button was last clicked. Clicking a button activates it
 * and clears its paired otherButton. Movement stops once a raycast from the button finds the fan
 * within half a unit.
 */
using UnityEngine;

public class FanButton : MonoBehaviour {

	public bool right;
	public Collider fanCollider;
	public Transform fan;
	public float moveSpeed;
	public bool moveNow;
	public FanButton otherButton;

	
	
	void Start () {
	
	}
	
	public void Touching(){
	
	}
	
	void OnMouseOver(){
		if(Input.GetMouseButtonUp(0))
		{
			if(otherButton.moveNow)
			{
			otherButton.moveNow = false;
			}
			moveNow = true;
		}
	}
	
	
	void Update () {
		if(moveNow)
		{
		RaycastHit hit;
		if(right)
		{
		// A right button casts toward -z and pulls the fan toward +z, and a left one mirrors this.
		// If the ray misses or hits another collider first, the fan stays put.
		if (Physics.Raycast(transform.position, -Vector3.forward, out hit, 100))
		{
  			
  			if(hit.collider == fanCollider )
  			{
  			 
  			 if(hit.distance >= 0.5f)
  			 {
  			 fan.position = new Vector3(fan.position.x, fan.position.y, fan.position.z + moveSpeed * Time.deltaTime);
  			 
  			 }
  			}
		} }
		else{
		if (Physics.Raycast(transform.position, Vector3.forward, out hit, 100))
		{
  			
  			if(hit.collider == fanCollider )
  			{
  			 
  			 if(hit.distance >= 0.5)
  			 {
  			 	fan.position = new Vector3(fan.position.x, fan.position.y, fan.position.z - moveSpeed * Time.deltaTime);
  			 
  			 }
  			}
		}
		}
		}
	}
}
