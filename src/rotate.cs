using UnityEngine;

public class rotate : MonoBehaviour {
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 6 degrees about local y on every frame.
		transform.Rotate(0, 6, 0 * Time.deltaTime);
	}
}
