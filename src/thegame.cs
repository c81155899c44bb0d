using UnityEngine;

/// <summary>
/// The game's state between levels. menuInt is 0 on the start menu, 2 after Play and 3 in the game.
/// </summary>
public class thegame : MonoBehaviour {

	public GameObject startMenu;
	public static int menuInt;
	public static bool loaded;
	public static bool vibrateB = true;
	public static bool runonce;

	// Use this for initialization
	void Start ()
	{
		if(startMenu != null)
		{
			menuInt = 0;
			Instantiate(startMenu);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// The gun levels follow the menu at level 0, in the order of the weapon wheel.
		if(menuInt == 3 && !loaded)
		{
			loaded = true;
			Application.LoadLevel(scene.GunInt + 1);
		}
	}
}
