/*
 * Runs the level sequence around the player vehicle. Start freezes the passengers, and after a
 * 4-second coroutine they walk forward. About 7.5 seconds later PersonDestroyPoint1 hides them and
 * shows the fly button and speed meter. The "end" trigger sets isCheck. Once CharterScript.speed
 * then drops to zero, Update starts the destination animation and queues Success, which opens
 * GameDialogs' success panel. The "end2" trigger fails the level instead. Update also handles the
 * pause button, the horn and camera cycling by raycasting through hCamera.
 */
using UnityEngine;
using System.Collections;

public class PlaneControl : MonoBehaviour
{
	public GameObject[] persons;
	public GameObject[] destination;
	public GameObject r1;
	public GameObject l1;
	public float speed;
	public float MaxSpeed;
	public bool isStart;
	public bool isTurn;
	public bool isLeftTurn;
	public bool isRightTurn;

	public Sprite reverse;
	public Sprite forward;
	public bool isBreak;
	public bool isAchive;
	public bool isCheck;
	private bool isTouch = true;
	private bool isAnimate;
	private bool isAnimatePoint2;

	private int i;
	private int personCount;
	private int doorcounts;

	private int touchCount;
	private int innerCam;
	private int destinationCount;
	
	
	private bool isStopShow = true;
	
	/// <summary>
	/// These statics outlive scene loads. GameDialogs clears them on restart, next, main and
	/// resume.
	/// </summary>
	public static bool taskcomplete;
	public static bool taskfail=false;
	public float turn = 360f;
	public float left;
	public float right;
	private float l;
	private float r;
	private float stright;
	
	private Touch touch;
	private Ray ray;
	private RaycastHit hit;
	
	public Camera hCamera;
	public Camera mainCamera;
	public Camera innerCamera;
	public Camera innerCamera2;
	public Camera innerCamera3;
	
	
	public GameObject btnFly;
	public GameObject btnLeft;
	public GameObject btnRight;
	public GameObject btnPause;
	public GameObject btnBreak;
	public GameObject horn;
	public GameObject camera;
	public GameObject breakText;
	
	public AudioClip HornSound;
	public AudioClip crashSound;
	public AudioClip breakSound;
	
	public  GameObject[] doors;
	public GameObject mainCameraaa;
	
	public GameObject speedMeter;
	public TextMesh tmSpeed;
	

	
	
	/// <summary>
	/// Preloads the interstitial shown at the end of the level.
	/// </summary>
	void Awake(){
	MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}
	// Use this for initialization
	void Start ()
	{
		camera.SetActive(true);
		btnFly.SetActive(false);
		speedMeter.SetActive(false);
		AudioListener.volume=1;
		// Replaces the inspector value. The GameDialogs component used for every dialog is fetched
		// from this object.
		mainCameraaa=GameObject.FindWithTag("MainCamera");
		// The loops below use these cached counts rather than the array lengths.
		personCount = persons.Length;
		destinationCount = destination.Length;
		Debug.Log("isAnimate True");
		// starting waits 4 seconds of scaled time before enabling the passenger walk.
		StartCoroutine("starting");
	
		
		for (int t =0;t<doors.Length; t++)
		{
			doors[t].animation. Play();
		}
			
		for(int i = 0; i < personCount; i++)
		{
			// Animators stay off so the passengers stand still until starting enables them.
			persons[i].GetComponent<Animator>().enabled=false;
		}
		for(int i = 0; i < destinationCount; i++)
		{
			// Destination figures stay hidden until the stop sequence in Update shows them.
			destination[i].SetActive(false);
		}

	}
	IEnumerator starting()
	{
		yield return new WaitForSeconds(4F);
		isAnimate = true;
		
		for(int i = 0; i < personCount; i++)
		{
			persons[i].GetComponent<Animator>().enabled=true;
		}
	}
	
	/// <summary>
	/// Stops the walk loop in Update and hides every passenger. ChangeTarget is sent once per
	/// passenger, and with zero passengers neither the fly button nor the speed meter is shown.
	/// </summary>
	void PersonDestroyPoint1()
	{
		isAnimate = false;
		for (int i = 0; i < personCount; i++)
		{
			btnFly.SetActive(true);
			speedMeter.SetActive(true);
			
			persons[i].GetComponent<Animator>().enabled=false;
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
			persons[i].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Shows a tenth of the shared speed. For example, 80 is displayed as "8".
		tmSpeed.text=(CharterScript.speed/10).ToString();
		
		
		
		if(isStopShow == true)
		{
			
		}
		if(isAnimate == true)
		{
			for (int i = 0; i < personCount ; i++)
			{
				// The step is Time.timeScale units per frame rather than per second, so it depends
				// on frame rate and stops while time is frozen.
				persons[i].transform.position += persons[i].transform.forward * Time.timeScale;
				// Queued once, on the first walking frame; the call clears isAnimate and hides the
				// passengers.
				if(!IsInvoking("PersonDestroyPoint1")) this.Invoke("PersonDestroyPoint1",7.5f);
				// The fly button is kept hidden while the passengers walk, and PersonDestroyPoint1
				// shows it again.
				btnFly.SetActive(false);
				
			}
		}
		if(isAnimatePoint2 == true)
		{
			Debug.Log("isAnimatePoint2 True" + destinationCount);
			for (int i = 0; i < destinationCount ; i++)
			{
				destination[i].GetComponent<Animator>().enabled=true;
				// isAnimatePoint2 is only ever set to true, so the destination figures keep
				// walking until the scene changes.
				destination[i].transform.position += destination[i].transform.forward * Time.timeScale;
				
				btnFly.SetActive(false);
			}
		}
		
		// Once the end trigger sets isCheck, the stop sequence runs once, on the first frame that
		// speed is 0 or less, queuing Success.
		if(isCheck==true && CharterScript.speed<=0)
		{
			isCheck = false;
			
			
			
			for (int i = 0; i < destinationCount; i++)
			{
				destination[i].SetActive(true);
			}
			// All vehicle cameras are switched off so the end sequence is seen through the main
			// camera.
			innerCamera.gameObject.SetActive(false);
			innerCamera2.gameObject.SetActive(false);
			innerCamera3.gameObject.SetActive(false);
			camera.SetActive(false);
			isAnimatePoint2 = true;
			
			Debug.Log("Animation at Ending Point");
			
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget2");
			breakText.SetActive(false);
			// Success runs after 7 seconds of scaled time.
			Invoke("Success",7);
		}
		Vector3 fwd=transform.TransformDirection(Vector3.down);
		if(Physics.Raycast(transform.position,fwd,out hit,7.5f))
		{
			if(taskfail==true && hit.collider.tag!="rail")
			{
			}
		}
		
		
		// HUD buttons are matched by raycasting through hCamera.
		if(Input.GetMouseButtonDown(0))
		{
			ray = hCamera.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit))
			{
				if(hit.collider.gameObject == btnPause )
				{
					mainCameraaa.GetComponent<GameDialogs>().Dia_Paused(true);
					innerCamera.gameObject.SetActive(false);
				}
				if(hit.collider.name == "horn")
				{
					print("Horn");
					// The horn plays on the AudioSource attached to Camera.main.
					Camera.main.gameObject.GetComponent<AudioSource>().PlayOneShot(HornSound);
				}
				if(hit.collider.name == "camera")
				{
					// Each tap on "camera" steps innerCam 0→1→2→3→0. States 1 to 3 show one inner
					// camera each, and state 0 hides all three.
					if(innerCam==0)
					{
						print("Inner Cam ON");
					innerCamera.gameObject.SetActive(true);
					innerCamera2.gameObject.SetActive(false);
					innerCamera3.gameObject.SetActive(false);
					innerCam=1;
					}
					else if(innerCam==1)
					{
						print("Inner Cam ON2");
						innerCamera.gameObject.SetActive(false);
						innerCamera2.gameObject.SetActive(true);
						innerCamera3.gameObject.SetActive(false);
						innerCam=2;
					}
					else if(innerCam==2)
					{
						print("Inner Cam ON3");
						innerCamera.gameObject.SetActive(false);
						innerCamera2.gameObject.SetActive(false);
						innerCamera3.gameObject.SetActive(true);
						innerCam=3;
					}
					else if(innerCam==3)
					{
						innerCamera.gameObject.SetActive(false);
						innerCamera2.gameObject.SetActive(false);
						innerCamera3.gameObject.SetActive(false);
						innerCam=0;
					}
					
				}
			}
		}
	
		// Touches are checked separately, only for the pause button and only in the Began phase.
		// The shared field i is used as the counter.
		for(i=0;i<Input.touchCount;i++)
		{
			touch = Input.GetTouch(i);
			 ray = hCamera.ScreenPointToRay(touch.position);
			 
			if (Physics.Raycast(ray, out hit) && touch.phase == TouchPhase.Began && hit.collider.gameObject == btnPause)
			{
				mainCameraaa.GetComponent<GameDialogs>().Dia_Paused(true);
			}
		}
	}
	
	
	void OnCollisionEnter(Collision collision)
	{
		Debug.Log("OnCollisionEnter is Calling "+ collision.gameObject.name);
	}
	
	/// <summary>
	/// Triggers are told apart by the name of the collider entered.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		
	
		if(collider.name == "showtext")
		{
			breakText.SetActive(true);
			Debug.Log("Show Text");
		}
		if(collider.name == "start")
		{
			breakText.SetActive(false);
			Debug.Log("Start o ja oya");
		}
		if(collider.name == "end")
		{
			// isCheck arms the stop sequence that Update runs once speed reaches zero.
			isCheck = true;
			Debug.Log("apply breaks");
			breakText.SetActive(true);
			innerCamera.gameObject.SetActive(false);
		}
		
		
		if(collider.name == "end2")
		{
			
			Camera.main.gameObject.GetComponent<AudioSource>().PlayOneShot(crashSound);
			Debug.Log("level fails");
			// Time is frozen first, so the vehicle and all timers stop before the dialog appears.
			Time.timeScale=0;
			breakText.SetActive(false);
			isCheck = false;
			// The fail dialog and taskfail are skipped while the game is paused or the time is
			// over, as reported by TimeController.
			if(TimeController.isGamePaused==false && TimeController.isTimeOver==false)
			{
			mainCameraaa.GetComponent<GameDialogs>().Dia_Failed();
				innerCamera.gameObject.SetActive(false);
				taskfail=true;
				// isFailedAdShown allows one interstitial from here per scene instance; Dia_Failed has
				// already requested one on Android.
				if(isFailedAdShown==false)
				{
			if (Application.platform == RuntimePlatform.Android)
				{
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
					Debug.Log("*** Chartboost Interstitial() Called  ");
				}
				isFailedAdShown=true;
					}
			
			}
			
		}
	}
	/// <summary>
	/// Each flag limits this instance to one interstitial from its own handler.
	/// </summary>
	bool isSuccessAdShown;
	bool isFailedAdShown;
	void Success()
	{
		taskcomplete=true;
		if(taskcomplete==true)
		{
			if(TimeController.isGamePaused==false && TimeController.isTimeOver==false)
			{
			// The dialog is skipped while paused or after time is over, but the ad is still
			// requested.
			mainCameraaa.GetComponent<GameDialogs>().Dia_Success();
			}
			Debug.Log(taskcomplete);
			
			if(isSuccessAdShown==false)
			{
		
			if (Application.platform == RuntimePlatform.Android)
				{
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
					Debug.Log("*** Chartboost Interstitial() Called  ");
				}
				isSuccessAdShown=true;
			}
		}
		
	}
	
}
