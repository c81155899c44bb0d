/*
 * Runs the start menu. Start greys the background sprite, plays the idle animation, sets
 * thegame.loaded and shows the play text. Each frame, a left click casts a ray from the main
 * camera and acts on the hit collider's name. The select object starts a coroutine that plays the
 * "play" animation, waits one second, sets thegame.menuInt to 2 and restores the background to
 * white. The more object opens a store search page. The rate and share objects call methods on the
 * Android activity outside the editor.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class startScene : MonoBehaviour {

	public GameObject startObj;
    public GameObject more, rate, share;
	private GameObject pozadina;
	public GameObject PlayText;
	private Animator animestart;
    public GameObject select;
	// Use this for initialization
	void Start () {
		pozadina = GameObject.Find("Pozadina");
		pozadina.GetComponent<SpriteRenderer>().color=Color.gray;
		animestart=startObj.GetComponent<Animator>();
		animestart.Play("iddle");
		thegame.loaded=true;

		// Setting the sorting layer on the MeshRenderer puts the text in the same layer ordering
		// as the sprites.
		PlayText.gameObject.GetComponent<MeshRenderer>().sortingLayerName="1000";
		PlayText.gameObject.GetComponent<MeshRenderer>().enabled=true;
	}
	
	// Update is called once per frame
	void Update () {
		inputSc();
	}

	IEnumerator startwait(){

		// loaded is cleared at once, while the menu switch waits until the animation has had a
		// second to play.
		thegame.loaded=false;
		animestart.Play("play");
		PlayText.gameObject.GetComponent<MeshRenderer>().enabled=true;
		yield return new WaitForSeconds(1f);
		thegame.menuInt=2;
		pozadina.GetComponent<SpriteRenderer>().color=Color.white;
	}

	void inputSc(){
		if (Input.GetMouseButtonDown(0)) {
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Physics.Raycast hits only 3D colliders, so each button needs one.
			if (Physics.Raycast(ray, out hit)) {
				// Matching is by name, not by reference, and the checks are separate ifs, so any
				// object named like a button triggers that button's action.
				if (hit.collider.gameObject.name == select.name) {
					StartCoroutine("startwait");

				}
                if (hit.collider.gameObject.name == more.name)
                {
                    Debug.Log("more");
                    Application.OpenURL("https://play.google.com/store/search?q=pub:dorraTro");
                }
                if (hit.collider.gameObject.name == rate.name)
                {
                    Debug.Log("rate");


                    // AndroidJavaClass works only in an Android build, so the editor just logs the
                    // click.
                    if (Application.isEditor == false)
                    {
                        using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (AndroidJavaObject jo = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                jo.Call("Rate", new object[] { "" });
                            }
                        }
                    }
                }
                if (hit.collider.gameObject.name == share.name)
                {
                    Debug.Log("share");

                    if (Application.isEditor == false)
                    {
                        using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (AndroidJavaObject jo = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                jo.Call("Share", new object[] { "" });
                            }
                        }
                    }
                }


            }
		}
	}
}
