/*
 * Handles taps on the shooting screen and moves the target. Each frame Gyro shifts shootingRange
 * by device tilt or by the virtual joystick. A tap is raycast and matched by object name to toggle
 * tilt input, run the zoom animation forwards or backwards while held, fire, or set
 * thegame.menuInt to 3. Firing raises the static firestart flag, which meta reads to add a bullet
 * hole and then clears.
 */
using UnityEngine;
using System.Collections;

public class positionSR : MonoBehaviour {

	public AudioSource audio1;
	public GameObject handObj;
	public float speed=0.5f;
	public GameObject inputAcc;
	public GameObject fireSprite;
	public GameObject zoomObj;
	public GameObject zoomP;
	public GameObject zoomM; 
	public GameObject shootingRange;
	public GameObject childObject;
	public GameObject meta;
	public GameObject hole;
	Vector3 position;

	public GameObject applicationback;

	static public bool firestart;
	public GameObject shootObj;
	public static bool shoot;

	float aa;
	
	Animator zoomanim;




	private bool Acc;
	public float XxTemp;
	public float YYTemp;







	// Use this for initialization
	void Start ()
	{
		fireSprite.GetComponent<SpriteRenderer>().enabled = false;
		zoomanim = zoomObj.GetComponent<Animator>();
		// Speed 0 freezes the zoom animation until a zoom button sets the speed to 1 or -1.
		zoomanim.speed = 0;

		
		thegame.loaded = true;

		inputAcc.GetComponent<SpriteRenderer>().color = Color.white;
		
		Acc = false;

	}


	

	
	
	// Update is called once per frame
	void Update ()
	{
		Gyro();

		if(Input.GetMouseButtonDown(0))
		{
			
			Ray raytofind = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hitinfo;
			
			if(Physics.Raycast(raytofind,out hitinfo))
			{
				if(hitinfo.collider.gameObject.name == inputAcc.name)
				{
					// The same button toggles tilt input on and off, and gray marks it as on.
					Acc = !Acc;
					if (Acc)
					{

						inputAcc.GetComponent<SpriteRenderer>().color = Color.gray;

					}
					else
					{

						inputAcc.GetComponent<SpriteRenderer>().color = Color.white;

					}


						
				}

				//zoom

				if(hitinfo.collider.gameObject.name == zoomP.name)
				{
					zoomanim.enabled = true;
					zoomP.GetComponent<SpriteRenderer>().color = new Color(0,0,0,100);
					zoomanim.speed = 1;
				}

				if(hitinfo.collider.gameObject.name == zoomM.name)
				{
					zoomM.GetComponent<SpriteRenderer>().color = new Color(0,0,0,100);
					zoomanim.enabled = true;
					// A negative speed plays the zoom clip backwards, zooming out.
					zoomanim.speed = -1;

				}


				if(hitinfo.collider.gameObject.name == shootObj.name)
				{
					firestart = true;
					audio1.Play();
					// Nudges the hand up by 0.1 and shows the flash sprite for about 0.01 s, then
					// moves the hand back.
					StartCoroutine("firespritewait");
				}



				if(hitinfo.collider.gameObject.name == applicationback.name)
				{
					thegame.loaded = false;
					
					thegame.menuInt = 3;
		
					

				}
				
				
				
			}
			
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			// Releasing anywhere disables the animator, so zoom only runs while the finger stays
			// down.
			zoomanim.enabled = false;
			zoomP.GetComponent<SpriteRenderer>().color = new Color(100,100,100,100);
			zoomM.GetComponent<SpriteRenderer>().color = new Color(100,100,100,100);
		}
		
	}
	
	

	IEnumerator firespritewait(){
		
		handObj.transform.position += new Vector3(0.0f, .1f, 0.0f);
		fireSprite.GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds(.01f);
		fireSprite.GetComponent<SpriteRenderer>().enabled = false;
		handObj.transform.position += new Vector3(0.0f, -.1f, 0.0f);
	}
	
	IEnumerator animeplus()
	{
		zoomanim.speed = 1;
		zoomanim.Play("meta zoom1");
		yield return new WaitForSeconds(.4f);
		zoomanim.speed = 0;
		
	}

	IEnumerator animeminus()
	{
		zoomanim.speed = -1;
		zoomanim.Play("meta zoom1");
		yield return new WaitForSeconds(.4f);
		zoomanim.speed = 0;
		
	}





	public void Gyro()
	{


		if(Acc)


		{

			// Dividing by 50 keeps the motion small, and the negative divisor mirrors x. A tilt of
			// 0.5 on x moves the range by -0.01 each frame.
			XxTemp = Input.acceleration.x / -50;
			YYTemp = Input.acceleration.y / 50;
			
			
			Vector3 pos = shootingRange.transform.position;

			// The clamp is applied to the current position before the offset is added, so the
			// range can end up past ±2 by one frame's offset.
			pos.x = Mathf.Clamp(pos.x, -2, 2);
			pos.y = Mathf.Clamp(pos.y, -2, 2);
		
			shootingRange.transform.position = new Vector3(XxTemp, YYTemp) + pos;

		}


		if(!Acc)

		{


			XxTemp = VirtualJoystickRegion.x / -50;
			YYTemp = VirtualJoystickRegion.y / 50;

			// A NaN from the joystick becomes zero so it never reaches the transform position.
			if(float.IsNaN(XxTemp)) { XxTemp = 0.0f; }
			if(float.IsNaN(YYTemp)) { YYTemp = 0.0f; }

		
			
			Vector3 pos = shootingRange.transform.position;
			
			pos.x = Mathf.Clamp(pos.x, -2, 2);
			pos.y = Mathf.Clamp(pos.y, -2, 2);
			
			shootingRange.transform.position = new Vector3(XxTemp, YYTemp) + pos;
			
		}
		
		
		
	}





}
