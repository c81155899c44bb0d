/*
 * Turns this object toward the angle held in the static rotacijaFloat, easing with Slerp every
 * frame, and spins once on start. Start pins guiObj to the screen's bottom-left and guiObjDesno to
 * its top-right at z = -1, and sets the base angle from scene.GunInt. Raising _sceneLoad makes
 * Update set thegame.menuInt to 3.
 */
using UnityEngine;
using System.Collections;

public class menuSpin : MonoBehaviour {

	public GameObject guiObj;
	public GameObject guiObjDesno;

	public AudioClip sound;
	private string message;
	public float letterPause = 0.1f;
	public static bool _sceneLoad;
	bool splash;
	public static float rotacijaFloat;
	int sc;
	public float rotationTime;
	
	// Use this for initialization
	void Start ()
	{

		sc = scene.GunInt;
		
		Vector3 leftBottom = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, -1));
		leftBottom.z = -1;
		guiObj.transform.position = leftBottom;
		
		
		Vector3 rightTop = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, -1));
		rightTop.z = -1;
		guiObjDesno.transform.position = rightTop;
		
		rotationTime = 1;
		rotacijaFloat = scene.GunInt * 32.7f;
		splash = true;
		_sceneLoad = false;

		thegame.loaded = true;
		
	}

	void Update()
	{
		rotacija();
				
		if(_sceneLoad)
		{
			_sceneLoad = false;
			StartCoroutine("SceneLoad");
		}

		if(scene.GunInt != sc)
		{

			sc = scene.GunInt;

		}
		
		if(splash){
			splash = false;
			StartCoroutine("StartSplash");
		}
	}
	
	IEnumerator StartSplash()
	{
		rotationTime = .35f;
		// Eleven steps of 32.7 degrees add 359.7, nearly a full turn, over about 0.55 s. With
		// GunInt 2 the angle goes from 65.4 to 425.1.
		for(int i = 0; i < 11; i++)
		{
			
			rotacijaFloat = rotacijaFloat + 32.7f;
			yield return new WaitForSeconds(.05f);
			
		}
		
	}
	
	IEnumerator SceneLoad()
	{
		
		thegame.menuInt = 3;
		
		yield break;
	}
	
	void rotacija()
	{
		Quaternion target = Quaternion.AngleAxis (rotacijaFloat, Vector3.forward);
		// A third argument of 1 snaps straight to the target. The 0.35 set by StartSplash closes
		// 35% of the remaining gap each frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, target, rotationTime);

	}

}
