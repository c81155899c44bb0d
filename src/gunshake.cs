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

		// gunflash clears the flag in LateUpdate, after this Update has seen it.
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
