/*
 * Shows the end-of-level, pause and time-up panels and handles their buttons. Each Dia_ method
 * activates a panel, sets Time.timeScale to 0 and hides the vehicle controls through
 * DisableVehControls. Button clicks are read by raycasting through hdCamera and matching collider
 * names. Each button reloads or changes the scene, or resumes play, and clears PlaneControl's
 * static task flags. Interstitial and banner ads are requested through MoPubAds.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour {
	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject controls;
	public static bool ads = false;
	Ray ray;
	RaycastHit hit;
	
	public Camera hdCamera;
	
	
	public GameObject btn_Paused;
	
	
	/// <summary>
	/// Preloads the end-of-game interstitial so that later calls to showAd have an ad to display.
	/// </summary>
	void Awake(){
		MoPubAds.hideBanner ();
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}
	// Use this for initialization
	void Start () {
		
		// Time.timeScale is global and survives scene loads, so it is reset here after a dialog
		// has frozen it.
		Time.timeScale = 1.0f;
		
		// Replaces whatever was assigned in the inspector with the object found at this hierarchy
		// path.
		btn_Paused = GameObject.Find("excavatorcontrollers/pause");
		
		
		
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		// GetMouseButton is true while the button is held, so a matching branch can run on several
		// consecutive frames.
		if(Input.GetMouseButton(0))
		{
			ray = hdCamera.ScreenPointToRay (Input.mousePosition);
	
			
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.name == "restart")
				{
					//for restart
					print ("Restart");
					Time.timeScale = 1.0f;
					// ads flips on each restart. Because it is static, its value carries over into
					// the reloaded scene.
					if(ads == false)
					{
						ads = true;
					}
					else if(ads == true)
					{
						ads = false;
					}
					Application.LoadLevel(Application.loadedLevel);
					// The task flags are static and outlive the scene, so they are cleared here
					// for the next run.
					PlaneControl.taskcomplete = false;
					PlaneControl.taskfail = false;
				}
				if( hit.collider.name == "main")
				{
					//for menu
					print ("main");
					Time.timeScale=1.0f;
					Application.LoadLevel(0);
					PlaneControl.taskcomplete = false;
					PlaneControl.taskfail = false;
				}
				if( hit.collider.name == "next")
				{
					//for next
					print ("next");
					Time.timeScale = 1.0f;
					PlaneControl.taskcomplete = false;
					PlaneControl.taskfail = false;
					Application.LoadLevel(Application.loadedLevel+1);
				}
				if( hit.collider.name == "resume"  )
				{
					//for resume
					Time.timeScale=1.0f;
					Btn_Resume();
					PlaneControl.taskcomplete = false;
					PlaneControl.taskfail = false;
				}
				
				
			}
				
		}
		
		
	
	}
	public void ShowAdd(){
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
	}
	//Success Dialog
	public void Dia_Success()
	{
		success.SetActive(true);
		// With a time scale of 0, deltaTime-based movement, WaitForSeconds and Invoke all stop.
		Time.timeScale = 0.0f;
		DisableVehControls(false);
		
		if(Application.platform == RuntimePlatform.Android){
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			Debug.Log("*** Chartboost Interstitial() Called  ");
		}
		
		//Player Prefs 
		if(PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel){
		PlayerPrefs.SetInt("LevelOpen",Application.loadedLevel);
		}
	}
	
	//Failed Dialog
	public void Dia_Failed()
	{
		if(Application.platform == RuntimePlatform.Android){
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			Debug.Log("*** Chartboost Interstitial() Called  ");
		}
		
		Time.timeScale = 0.0f;
		failed.SetActive(true);
		DisableVehControls(false);
		
	}
	
	//Paused Dialog
	public void Dia_Paused(bool a)
	{
		// Time is frozen whether the panel is being shown or hidden. Btn_Resume restores the time
		// scale after calling this.
		Time.timeScale=0.0f;
		paused.SetActive(a);
		// The vehicle controls take the opposite state to the pause panel.
		DisableVehControls(!a);
		
		if(a){
			MoPubAds.showBanner();
		}
		else {
			MoPubAds.hideBanner();
		}
	}
	
	//Game OverDialog
	public void Dia_GameOver()
	{
		Time.timeScale=0.0f;
		gameover.SetActive(true);
		DisableVehControls(false);
		ShowAdd();
	}
	public void Dia_TimesUp()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		Time.timeScale=0.0f;
		timesup.SetActive(true);
		DisableVehControls(false);
	}
	
	/// <summary>
	/// The argument is the active state to give the controls, so passing false hides them.
	/// </summary>
	public void DisableVehControls(bool a)
	{
		controls.SetActive(a);
		
	}
	
	//Main
	public void Btn_Main()
	{
		
		Application.LoadLevel(0);
		PlaneControl.taskcomplete = false;
		PlaneControl.taskfail = false;
		
	}
	//restart
	public void Btn_Restart()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		
		Application.LoadLevel( Application.loadedLevel );
		PlaneControl.taskcomplete = false;
		PlaneControl.taskfail = false;
		
	}
	//next
	public void Btn_Next()
	{
		Application.LoadLevel( Application.loadedLevel +1 );
		PlaneControl.taskcomplete = false;
		PlaneControl.taskfail = false;
		
	}
	//Resume
	public void Btn_Resume()
	{
		Dia_Paused(false);

		TimeController.isGamePaused = false;

		Time.timeScale=1.0f;
		PlaneControl.taskcomplete = false;
		PlaneControl.taskfail = false;
		
	}
	
}
