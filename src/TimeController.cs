using System;
using UnityEngine;



public class TimeController : MonoBehaviour
{
	public GameObject vihecle;
	public TextMesh timeTM;	
	//Display Time on screen
	public float  Timer;
	public float timeToCompleteLevel;
	//How much time the player has to complete the level
	private int[] timeToCompleteLevels = {80,80,80,80,80,80,80,80,80,80,80,120,120,120,120};	
	public static bool isTimeOver= false;
	private Ray ray;
	private RaycastHit hit;
	public static bool isGamePaused = false;

	//Game Paused
	public GameObject buttonPaused;

	//GameObject that we want to click:  GameObject Paused
	public Camera  cam;
	private bool checkIt;

	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;

	void Start ()
	{

		// The countdown length comes from the array entry at the current scene index, so a scene
		// index of 15 or more throws here. Scene 11 and later get 120 seconds.
		timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
		checkIt = false;		
		// These flags are static and outlive scene loads, so they have to be cleared here or the
		// previous level's state carries over.
		isTimeOver = false;	
		isGamePaused = false;

		if(Application.platform == RuntimePlatform.Android)
		{
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}

	}


	void Update ()
	{

		ray = cam.ScreenPointToRay(Input.mousePosition);

		//Put it in Update so player can pause the game again		
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit)) {

			if (hit.collider.gameObject == buttonPaused) {		 	//Check if we have clicked exactly on button - Paused
				gameObject.GetComponent<GameDialogs>().Dia_Paused(true);

				isGamePaused = true;				//hold a Boolean that we can read the app is paused or not
				Time.timeScale = 0;					//Pause the time			
			}
		}

		// The countdown stops once it drops below zero, so the value finishes just under zero
		// rather than running further negative.
		if(timeToCompleteLevel >= 0)
		{
			if(!isGamePaused)
			{
				timeToCompleteLevel -= Time.deltaTime;
			}
		}

		// isTimeOver makes the times-up branch run only once; setting timeScale to 0 freezes
		// everything after it.
		if (timeToCompleteLevel < 0 && !isTimeOver)			
		{
			// The dialog is not shown while the level is already won, failed or paused; it appears
			// on the first frame after all three are false.
			if(PlaneControl.taskcomplete == false && PlaneControl.taskfail == false && isGamePaused == false)
			{
				
				GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();

				if(Application.platform == RuntimePlatform.Android)
				{
					Debug.Log("*** Chartboost Interstitial() Called  ");

				}
				
				isTimeOver = true;

				Time.timeScale = 0;
			}
		}
		
		
		// The cast truncates toward zero, so a value of -0.4 prints as 0, e.g. "0 / 80".
		timeTM.text = ((int)timeToCompleteLevel).ToString() + " / " + timeToCompleteLevels[Application.loadedLevel].ToString();
	}
}
