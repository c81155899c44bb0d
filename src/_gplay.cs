/*
 * Activates Google Play Games on start, loads a saved total from PlayerPrefs and keeps a sign-in
 * button's label and sprite in step with the sign-in state. Each sign-in attempt or sign-out
 * redraws the button, and each redraw starts a coroutine that polls for the user's avatar.
 * UpdateScore reports the static total to a leaderboard outside the editor and then saves it back.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using System.Collections;

public class _gplay : MonoBehaviour
{
		public static int ukupnometkova;
		private static System.Action<bool> jd;

	void Start(){
		GooglePlayGames.PlayGamesPlatform.Activate();
		// An absent key yields 0, so a first run reports a score of zero.
		ukupnometkova = PlayerPrefs.GetInt ("ukupnometkova");
		Social.localUser.Authenticate((bool success) => {
			gps_drawGraphic();
		});

		UpdateScore ();
	}	

	public void gps_login_logoff(){
		if (Social.localUser.authenticated){
			((PlayGamesPlatform)Social.Active).SignOut();
			gps_drawGraphic();
		}else{
			Social.localUser.Authenticate((bool success) => {
				gps_drawGraphic();
			});
		}
	}

	private void gps_drawGraphic() {
		if (Social.localUser.authenticated){
			try {
				GameObject.Find("btn_GPlogin").transform.GetChild(0).GetComponent<Text>().text = "SIGN OUT \n "+Social.localUser.userName;					
			} catch (System.Exception e2) {}
		}else{
			try {
				GameObject.Find("btn_GPlogin").transform.GetChild(0).GetComponent<Text>().text = "SIGN IN";					
			} catch (System.Exception e2) {}
		}
		// This runs on every redraw, so repeated toggles can leave several polls running at once.
		StartCoroutine(KeepCheckingAvatar());
	}

	private IEnumerator KeepCheckingAvatar() {
		float secondsOfTrying = 10F;
		float secondsPerAttempt = 0.5F;
		// At most twenty checks, half a second apart (10 / 0.5), stopping early once an image
		// appears.
		while (secondsOfTrying > 0)
		{
			if (Social.localUser.image != null) {
				GameObject tmG = GameObject.Find("btn_GPlogin");
				if (tmG != null) {
					tmG.GetComponent<Image> ().sprite = Sprite.Create (Social.localUser.image, new Rect (0.0f, 0.0f, Social.localUser.image.width, Social.localUser.image.height), new Vector2 (0.5f, 0.5f));
				}
				break;
			}

			secondsOfTrying -= secondsPerAttempt;
			yield return new WaitForSeconds(secondsPerAttempt);
		}
	}	

	private void showleaderboard() {
		if (!Application.isEditor) {
			PlayGamesPlatform.Instance.ShowLeaderboardUI  ("YOUR_LEADERBOARD_ID");
			Debug.Log ("gps_showLeaderboard");
		}
	}


	public static void UpdateScore(){
		print("UpdateScore");
		if (!Application.isEditor) {
			Social.ReportScore (ukupnometkova, "YOUR_LEADERBOARD_ID", (bool success) => {});
		}
		// The total is saved even in the editor, where the report is skipped.
		PlayerPrefs.SetInt ("ukupnometkova", ukupnometkova);
	}
		
	void OnEnable(){}


}
