/*
 * Loads one bullet when clicked. It acts only if metakint differs from bulletnumber, the lock is
 * set and no moon reload is running. It then raises guncontrol.metakplustrig and swaps this
 * renderer for the animated metakobj, restoring both after one second.
 */
using UnityEngine;
using System.Collections;

public class metakload : MonoBehaviour {


	public GameObject metakobj;
	Animator anime;
	public static int metaktrig;
	
	// Use this for initialization
	void Start ()
	{
		anime = metakobj.GetComponent<Animator>();
		metakobj.GetComponent<Renderer>().enabled = false;
		GetComponent<Renderer>().enabled = true;
		
	}

	void Update()
	{
	}

	void OnMouseDown()
	{
		if(guncontrol.metakint != guncontrol.bulletnumber)
		{

			if(lockSC.locktrig == true && guncontrol.moontrig == false)
			{

				guncontrol.metakplustrig = true;

				GetComponent<Renderer>().enabled = false;
				// Stopping first makes a repeated click restart the one-second timer instead of
				// running two timers at once.
				StopCoroutine("metakwait");
				anime.Play("metakload");
				metakobj.GetComponent<Renderer>().enabled = true;
				StartCoroutine("metakwait");
			
			}
		}
		else
		{

		}
	}
	

	IEnumerator metakwait()
	{
		yield return new WaitForSeconds(1f);
		metakobj.GetComponent<Renderer>().enabled = false;
		anime.Play("iddle");
		GetComponent<Renderer>().enabled = true;
		guncontrol.metakplustrig = false;
	}



}
