using UnityEngine;

public class ButtonChooser : MonoBehaviour {

	GameManager gameManager;
	GameObject littleMan;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
		littleMan = GameObject.FindWithTag("TestSubject");
	}
	public void ButtonOne()
	{
		ButtonChoice(1);
	}
	public void ButtonTwo()
	{
		ButtonChoice(2);
	}
	public void ButtonChoice(int choice)
	{
		// The int range gives 0, 1 or 2. A choice of 1 or 2 loses only on a match, so each button
		// loses one time in three.
		int buttonLoser = Random.Range(0,3);
		if(choice == buttonLoser)
		{
			gameManager.Lose();
			// The added Rigidbody hands the test subject over to physics, so it drops.
			littleMan.AddComponent<Rigidbody>();
		}
		else
		{
			gameManager.Win();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// A click casts 100 units. Only objects tagged InteractiveTouchObject receive the message.
		if(Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit,100))
			{
				if(hit.collider.gameObject.tag == "InteractiveTouchObject")
				{
					hit.collider.gameObject.SendMessage("InteractiveObjectTouched");
				}
			}
		}
	}
}
