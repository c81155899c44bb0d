using UnityEngine;
using System.Collections;

/// <summary>
/// Adds one bullet hole per shot. While positionSR.firestart is set, Update starts holewait, which
/// instantiates hole as a child of this object and clears the flag so later frames add no more
/// holes.
/// </summary>
public class meta : MonoBehaviour {

	
	public GameObject hole;
	Vector3 position;

	public GameObject childObject;

	// Use this for initialization
	void Start ()
	{
		position = new Vector3(0.0f,0.0f,0.0f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(positionSR.firestart == true)
		{
			
			StartCoroutine("holewait");		
			
		}
		
	}
	
	IEnumerator holewait()
	{

				GameObject childObject = Instantiate(hole) as GameObject;
				childObject.transform.parent = gameObject.transform;
		positionSR.firestart = false;
			yield return new WaitForSeconds(.1f);
	}
	
}
