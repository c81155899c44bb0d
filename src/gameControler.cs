/*
 * Tracks camera permission and a saved flash on/off choice under the PlayerPrefs key
 * "FlashUkljucen". On a device, provereZaFlash asks the Android activity whether permission is
 * held and forces flash off without it. AskForCameraPremission either requests permission or
 * toggles the saved flag. GivePremissionToCameraFromAS records a permission answer and turns flash
 * on when it is granted. Each toggle or grant is passed to Settings.Instance.changeState.
 */
using System;
using UnityEngine;

public class gameControler : MonoBehaviour
{
	public static gameControler Instance;

	public GameObject MorePanel;

	public string moreGamesUrl;

	public int FlashTurnedOn;

	public static bool hasCameraPremission;

	private void Awake()
	{
		Instance = this;
	}

	private void OnEnable()
	{
		// Runs the check 1.3 seconds after enabling rather than at once.
		Invoke("provereZaFlash", 1.3f);
	}

	public void provereZaFlash()
	{
		if (!Application.isEditor)
		{
			using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					hasCameraPremission = androidJavaObject.Call<bool>("HasCameraaPremission");
				}
			}
		}
		if (PlayerPrefs.HasKey("FlashUkljucen"))
		{
			FlashTurnedOn = PlayerPrefs.GetInt("FlashUkljucen");
		}
		// In the editor no Java call is made, so unless set elsewhere the permission stays false
		// and flash is forced off.
		if (!hasCameraPremission)
		{
			FlashTurnedOn = 0;
			PlayerPrefs.SetInt("FlashUkljucen", 0);
			PlayerPrefs.Save();
		}
	}

	public void AskForCameraPremission()
	{
		if (PlayerPrefs.HasKey("FlashUkljucen"))
		{
			FlashTurnedOn = PlayerPrefs.GetInt("FlashUkljucen");
		}
		Debug.Log("RequestCameraPremission      AskForCameraPremission");
		if (!hasCameraPremission)
		{
			if (!Application.isEditor)
			{
				// A failing Java call is logged and leaves permission false instead of throwing.
				try
				{
					using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
					{
						using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
						{
							androidJavaObject.Call("RequestCameraPremission");
						}
					}
				}
				catch (Exception ex)
				{
					Debug.Log(ex);
					hasCameraPremission = false;
				}
			}
		}
		else if (FlashTurnedOn == 1)
		{
			FlashTurnedOn = 0;
			PlayerPrefs.SetInt("FlashUkljucen", 0);
			PlayerPrefs.Save();
			Settings.Instance.changeState();
			Debug.Log("iskljuci flash na dugme");
		}
		else
		{
			FlashTurnedOn = 1;
			PlayerPrefs.SetInt("FlashUkljucen", 1);
			PlayerPrefs.Save();
			Settings.Instance.changeState();
			Debug.Log("ukljuci flash na dugme");
		}
		Debug.Log("provereZaFlash u AskForCameraPremission         " + FlashTurnedOn + hasCameraPremission);
	}

	public void GivePremissionToCameraFromAS(string itsBool)
	{
		// Expects "true" or "false", case-insensitive, since bool.Parse throws on other text. A
		// denial leaves the stored flash value untouched.
		if (bool.Parse(itsBool))
		{
			hasCameraPremission = true;
			FlashTurnedOn = 1;
			PlayerPrefs.SetInt("FlashUkljucen", 1);
			PlayerPrefs.Save();
			Settings.Instance.changeState();
		}
		else
		{
			hasCameraPremission = false;
		}
	}

	public void _openMore()
	{
		Application.OpenURL(moreGamesUrl);
	}

	public void _openPrivacy()
	{
		Application.OpenURL("https://dorratro.example/privacy-policy/");
	}
}
