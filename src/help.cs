using UnityEngine;
using System.Collections;

public class help : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		StartCoroutine("startHelp");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Removes this object two seconds after it starts.
	/// </summary>
	IEnumerator startHelp()
	{
		yield return new WaitForSeconds(2);
		Destroy(this.gameObject);
		
	}

	
}
