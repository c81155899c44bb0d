using UnityEngine;
using System.Collections;

public class gunshake : MonoBehaviour {
	
	Animator animeshake;
	
	// Use this for initialization
	void Start ()
	{
		animeshake = GetComponent<Animator>();
	}

	void Update()
	{

		// Sees the flag only if this Update runs before gunflash clears it in the same frame.
		if(guncontrol.fireend)
		{
			
			animeshake.Play("gunshake");
			StartCoroutine("gunshakewait");
		}
	}

	IEnumerator gunshakewait(){

		yield return new WaitForSeconds(.2f);
		animeshake.Play("iddlegun");
	}


}
