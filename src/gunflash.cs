/*
 * Plays a muzzle-flash sequence once per shot. Update watches the shared guncontrol.fireend flag
 * and starts a timed coroutine, and LateUpdate clears the flag so a raised flag plays the sequence
 * only once. The sequence switches renderers on this object, flash1 and flash2, all of which Start
 * hides. It then either emits particles or ends with the smoke animation.
 */
using UnityEngine;
using System.Collections;

public class gunflash : MonoBehaviour {

	public GameObject flash1;
	public GameObject flash2;
	public GameObject animeSmoke;
	Animator anime;
	public ParticleSystem fireEFF;
	public ParticleSystem sparkEFF;
	
	// Use this for initialization
	void Start ()
	{
		anime = animeSmoke.GetComponent<Animator>();
		GetComponent<Renderer>().enabled = false;
		flash1.GetComponent<Renderer>().enabled = false;
		flash2.GetComponent<Renderer>().enabled = false;
	}

	void Update()
	{

		if(guncontrol.fireend)
		{
			firesprite();
			
		}
	}

	void LateUpdate()
	{
		// Cleared after every Update has seen it, so one flag gives exactly one flash and one shake.
		guncontrol.fireend = false;
	}

	public void firesprite()
	{
		StartCoroutine("firespritewait");
	}

	/// <summary>
	/// When sparkEFF is assigned, fireEFF must be assigned too. The other branch waits about 0.15 s
	/// in total: 0.05 s with flash2 shown, a 0.03 s gap, 0.03 s with this renderer, then 0.04 s
	/// with flash1.
	/// </summary>
	IEnumerator firespritewait(){

		if(sparkEFF != null)
		{
			sparkEFF.Emit(15);

			flash2.GetComponent<Renderer>().enabled = true;
			
			yield return new WaitForSeconds(.05f);
			flash2.GetComponent<Renderer>().enabled = false;
			fireEFF.Emit(5);
		}
		else
		{
			flash2.GetComponent<Renderer>().enabled = true;

			yield return new WaitForSeconds(.05f);
			flash2.GetComponent<Renderer>().enabled = false;
			
			yield return new WaitForSeconds(.03f);
			GetComponent<Renderer>().enabled = true;
			
			yield return new WaitForSeconds(.03f);
			GetComponent<Renderer>().enabled = false;
			
			flash1.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(.04f);
			flash1.GetComponent<Renderer>().enabled = false;
			anime.Play("smokestart");
		}
	}

}
