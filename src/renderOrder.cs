/*
 * Sets this object's sorting order from renderOrder1 and its sorting layer by name, in the Editor
 * as well as in play mode.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class renderOrder : MonoBehaviour {
	
	public int renderOrder1;
	
	// Use this for initialization
	void Start ()
	{
		GetComponent<Renderer>().sortingOrder = renderOrder1;
		GetComponent<MeshRenderer>().sortingLayerName = "1000";
		GetComponent<MeshRenderer>().enabled = true;
	}
}
