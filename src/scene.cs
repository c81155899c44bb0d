/*
 * Copies the inspector value gunInt into the static GunInt on Start and handles input for the
 * whole scene. Escape quits the application. A tap is raycast against colliders and matched by
 * object name to load the next scene by build index, scene 0, or the scene named shooting.
 */
using UnityEngine;

public class scene : MonoBehaviour {

	public GameObject scPlus;
	public GameObject scMinus;
	public GameObject scShoot;
	
	public static int GunInt;
	public int gunInt;

	// Use this for initialization
	void Start ()
	{
		GunInt = gunInt;
	}

	// Update is called once per frame
	void Update ()
	{

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			
			Ray raytofind = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitinfo;
			
			
			
			
			if(Physics.Raycast(raytofind,out hitinfo))
			{
				if(hitinfo.collider.gameObject.name == scPlus.name)
				{
					
					
					// Loads by build order, so a tap here in build index 2 loads index 3.
					Application.LoadLevel(Application.loadedLevel + 1);
					
					
				}
				
				
				
				if(hitinfo.collider.gameObject.name == scMinus.name)
				{
					
					Application.LoadLevel(0);
				}
				
				if(hitinfo.collider.gameObject.name == scShoot.name)
				{
					
					Application.LoadLevel("shooting");
				}
				
				
				
			}
			
		}


}
}
