using UnityEngine;

public class one : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	
	void OnEnable()
	{	
		// Written on every enable, and PlayerPrefs keeps it across sessions.
		PlayerPrefs.SetString("PauzaZaPrviINT", "da");
	}

}
