/*
 * Awake publishes the instance; changeState shows FLASH ON when
 * gameControler.Instance.FlashTurnedOn is 1, else FLASH OFF.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour {

	public static Settings Instance;
	public Text flashText;

	void Awake ()
	{
		Instance = this;
	}

	public void changeState ()
	{
		flashText.text = gameControler.Instance.FlashTurnedOn == 1 ? "FLASH ON" : "FLASH OFF";
	}
}
