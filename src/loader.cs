using UnityEngine;

public class loader : MonoBehaviour {

	GameObject Goat;
	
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
		Goat = GameObject.Find("StartMenu(Clone)");
		
		if(Goat != null)
		{
			Goat.SetActive(false);
		}
		
	}
	
	void OnDisable()
	{
		Debug.Log("test");

		if(Goat != null)
		{
			Goat.SetActive(true);
		}
	}
}
