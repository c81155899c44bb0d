/*
 * Refills the magazine in one step when clicked with the lock set, no bullet load in progress and
 * metakint below 1. metakint is set to bulletnumber at once. moontrig then blocks metakload for
 * the 0.99 s animation, after which the device may vibrate.
 */
using UnityEngine;
using System.Collections;

public class moon : MonoBehaviour {
	
	public GameObject moonobj;
	Animator anime;
	
	// Use this for initialization
	void Start ()
	{
		anime = moonobj.GetComponent<Animator>();
		moonobj.GetComponent<Renderer>().enabled = false;
		GetComponent<Renderer>().enabled = true;
	}

	void Update()
	{
	}
	
	void OnMouseDown()
	{ 
		
		if(lockSC.locktrig == true && guncontrol.metakplustrig == false && guncontrol.metakint < 1)
		{
			
			GetComponent<Renderer>().enabled = false;
			moonobj.GetComponent<Renderer>().enabled = true;
			guncontrol.moontrig = true;
			StartCoroutine("moonwait");
			guncontrol.metakint = guncontrol.bulletnumber;
			Debug.Log(guncontrol.metakint);
			
		}
	}

	
	IEnumerator moonwait()
	{
		anime.Play("moonload");
		yield return new WaitForSeconds(.99f);
		moonobj.GetComponent<Renderer>().enabled = false;
		anime.Play("mooniddle");
		vibrate2();
		guncontrol.moontrig = false;
		GetComponent<Renderer>().enabled = true;
	}
	
		public void vibrate2()
		{
			
			if(thegame.vibrateB == true)
			{
				Debug.Log("vib2");
				if(!Application.isEditor){
			
					// Outside the Editor, and only when thegame.vibrateB is set, calls a Java
					// method named Vibrate on the current Android activity. The using blocks
					// dispose of both Java references.
					using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
					{
						using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
						{
							jo.Call("Vibrate", "");
						}
					}
				}
			}
	}

}
