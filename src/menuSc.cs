using UnityEngine;

public class menuSc : MonoBehaviour {

	public GameObject menuHolder;
	public int menuint;
	Animator animeMenu;
	
	// Use this for initialization
	void Start ()
	{
		menuint = 0;
		animeMenu = menuHolder.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnMouseDown () {
		// Caps at 9. The first click plays state "1" and later clicks keep replaying "9".
		if(menuint < 9)
		{
			menuint = menuint + 1;
		}
		animeMenu.Play("" + menuint);
	}
}
