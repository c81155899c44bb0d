using UnityEngine;

public class loader : MonoBehaviour {

	GameObject startMenu;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Keeps the menu it hid, so OnDisable shows that same object again.
	/// </summary>
	void OnEnable()
	{

		// ova e za ulcijaete od InGamePanel, menuot da se iskluci mora da ne bi go frlilo volkot preku StartMenu. 
		startMenu = GameObject.Find("StartMenu(Clone)");
		
		if(startMenu != null)
		{
			startMenu.SetActive(false);
		}
		
	}
	
	void OnDisable()
	{
		Debug.Log("test");

		if(startMenu != null)
		{
			startMenu.SetActive(true);
		}
	}
}
