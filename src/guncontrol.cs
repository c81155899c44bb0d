using UnityEngine;

/// <summary>
/// The trigger: fires on tap, and keeps the gun's shared state (bullets, chamber counter, load flags).
/// </summary>
public class guncontrol : MonoBehaviour {

	public static bool fireend;
	public static int metakid;
	public static int metakint;
	public static int bulletnumber = 6;
	public static bool moontrig;
	public static bool metakplustrig;
	public AudioSource fireSound;
	bool loading;

	// Update is called once per frame
	void Update ()
	{
		// metakload sets metakplustrig for one load, so one bullet goes in when the flag turns on.
		if(metakplustrig && !loading)
		{
			metakint++;
		}
		loading = metakplustrig;
	}

	void OnMouseDown ()
	{
		if(lockSC.locktrig == false && metakint > 0)
		{
			metakint--;
			fireend = true;
			fireSound.Play();
			_gplay.ukupnometkova++;
			_gplay.UpdateScore();
		}
	}
}
