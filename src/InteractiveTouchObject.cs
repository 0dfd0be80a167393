/*
 * When touched, sends the message named by methodToInvoke to buttonManager, so any component there
 * with that method name runs it.
 */
using UnityEngine;

public class InteractiveTouchObject : MonoBehaviour {
	public string methodToInvoke;
	public GameObject buttonManager;

	void Start () {
	
	}
	
	public void InteractiveObjectTouched(){
		buttonManager.SendMessage(methodToInvoke);
	}
	
	void Update () {
	
	}
}
