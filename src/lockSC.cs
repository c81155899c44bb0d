/*
 * Handles a clickable lock. Each mouse click toggles the static flag locktrig between open and
 * closed, plays a sound, steps guncontrol.metakid by 60, and plays lock animations chosen by the
 * lockColt, lockSlide and lockRotate switches. When lockColt is off, Update plays a chamber
 * animation every frame that follows locktrig. Opening the lock also starts a delayed coroutine
 * that can spawn a HelpMe prefab once. Each opening counts toward reklamaStart, which calls the
 * Android activity on every third call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lockSC : MonoBehaviour {
    private Transform player;
    private bool stopHelp;
    /// <summary>
    /// Static fields are shared by every lockSC instance, so one lock's click changes what all the
    /// others see.
    /// </summary>
    public static int chamberint = 0;
    private int chambertrig;
    public AudioSource BurenceOtv;
    public AudioSource BurenceZat;
    public GameObject chamberObj;
    public bool lockRotate, lockColt, lockSlide;
    public static bool locktrig = false;
    private Animator anime, lockanime;
    public static int reklama = 0;
    // Use this for initialization
    void Start () {
        // Resetting here lets the help prefab spawn again once this object restarts.
        stopHelp = false;

        // Every instance's Start resets the shared flag, so all locks begin closed.
        locktrig = false;
        anime = chamberObj.GetComponent<Animator>();
        lockanime = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
		// The animation is replayed every frame, so the chamber always matches locktrig within one
		// frame of a click.
		if(!lockColt)
        {
            if (!locktrig)
            {
                anime.Play("chamberstop");
            }
            if (locktrig)
            {
                anime.Play("chamberstart");
            }
        }
        else
        {
           
        }
	}

    void OnMouseDown()
    {
        if (locktrig == false)
        {
            StartCoroutine("NeedHelp");
            BurenceOtv.Play();

            // Opening lowers metakid by 60 but never below 60: 180 becomes 120, and both 60 and 30
            // become 60.
            if (guncontrol.metakid > 60)
            {
                guncontrol.metakid -= 60;
            }
            else
            {
                guncontrol.metakid = 60;
            }

            
            // The three switches are checked independently. If more than one is set, each block
            // runs, and the last Play on the same animator wins.
            if (lockColt)
            {
                Debug.Log("coltlock");
                locktrig = true;
                lockanime.Play("lockstart");
            }
            if (lockSlide)
            {
                Debug.Log("slidelock");
               
                locktrig = true;
                chambertrig = 1;
                lockanime.Play("lockstart");
                anime.Play("chamberstop");
            }


            if (lockRotate)
            {
                chambertrig = 1;
                locktrig = true;
                anime.Play("chamberstop");
                lockanime.Play("lockrotate");
            }
            reklamaStart();

        }

        else
        {
            // Stopping by string works only because the coroutine was started with the same string
            // name.
            StopCoroutine("NeedHelp");

            BurenceZat.Play();
            
            // Closing adds 60 up to 360 and then wraps: 300 becomes 360, and 360 becomes 60.
            if (guncontrol.metakid < 360)
            {
                guncontrol.metakid += 60;
            }
            else
            {
                guncontrol.metakid = 60;
            }

            if (lockColt)
            {
                Debug.Log("false coltlock");
                lockanime.Play("lockstop");
                locktrig = false;
            }
            if (lockSlide)
            {
                lockanime.Play("lockstop");
                locktrig = false;

                chambertrig = 0;
            }


            if (lockRotate)
            {
                anime.Play("chamberstop");
                lockanime.Play("lockrotatestop");
                locktrig = false;
                
                chambertrig = 0;


            }
        }
    }

    IEnumerator NeedHelp()
    {
        // The conditions are tested before the half-second wait. Because stopHelp is then set, the
        // prefab spawns at most once per Start.
        if (guncontrol.metakint > 0 && thegame.runonce == false && stopHelp == false)
        {
            yield return new WaitForSeconds(0.5f);
            player = GameObject.Find("EmptObj").transform;
            var go = Instantiate(Resources.Load("HelpMe"), player.transform.localPosition, Quaternion.identity) as GameObject;
            // The spawned prefab is parented to EmptObj, so it moves with that object.
            go.transform.parent = player;
            stopHelp = true;
        }
    }

    public static void reklamaStart()
    {
        // The count is static and shared across calls: 0→1, 1→2, then 2→3 triggers the call and
        // resets to 0, so every third opening fires it.
        reklama++;
        if (reklama>2)
        {
            reklama = 0;
            Debug.Log("REKLAMA @ BURE");

            // Skipped in the editor because AndroidJavaClass needs the Android player runtime.
            if (Application.isEditor == false)
            {
                using (AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = javaClass.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("reklama_Home", new object[] { "" });
                    }
                }
            }
        }



    }
}
