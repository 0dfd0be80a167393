using UnityEngine;

public class BasicButton : MonoBehaviour {

	public MainMenu menuManager;
	public string methodToInvoke;
	
	void Start () {
		
	}
	
	/// <summary>
	/// methodToInvoke must name a parameterless MainMenu method. The name is not checked at compile
	/// time.
	/// </summary>
	public void ButtonHit()
	{
		menuManager.Invoke(methodToInvoke, 0.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
