/*
 * Runs the main menu: Awake prepares the banner and interstitial ads, Start shows them, and Update
 * handles the Android back key and clicks on menu colliders, matched by name. The back key or
 * "exit" opens the exit dialog and hides the four buttons, "no" restores them, and "yes" quits.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour
{
	public static bool ads =false;
	// init the MoPub banner and get it ready to be shown
	void Awake() 
	{
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		
		
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
	}

	private AndroidJavaClass exitClass;
	private AndroidJavaObject exitClassObject;

		Ray ray;
		RaycastHit hit;
		static bool ischeck;
		public GameObject dialogexit;
		public GameObject FeedbackButton,play,moreapps,exit;
		public AudioClip btnsound;

		public static bool isBackToMainMenu = false;

void Start ()
	{
		MoPubAds.showBanner();

		// The static isBackToMainMenu is set only when "play" is pressed, so this interstitial
		// appears on later returns to the menu, not on first launch.
		if(isBackToMainMenu)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		
	}

void Update ()
{

if(Input.GetKeyUp(KeyCode.Escape) && Application.platform==RuntimePlatform.Android)
	{
		
		// The flag flips between true and false on each back-key release.
		if(!ads)
		{
			ads=true;
		}
		else if(ads)
		{
			ads = false;
		}
		dialogexit.SetActive(true);
		FeedbackButton.SetActive(false);play.SetActive(false);moreapps.SetActive(false);exit.SetActive(false);
		//showing exit ad
		MoPubAds.showAd(MoPubAds._interstitialOnExit);		
	}

		// The ray comes from this object's own camera, so the script must sit on a camera object.
		ray=gameObject.camera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit))
		{
			if(Input.GetMouseButtonDown(0))
			{
				audio.PlayOneShot(btnsound);
				Debug.Log(hit.collider.name);
				if(hit.collider.name=="play")
				{
				isBackToMainMenu = true;
				// Loads the scene that follows this one in the build order.
				Application.LoadLevel(Application.loadedLevel+1);
				}

				if(hit.collider.name=="moreapps")
				{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Dev%20Lab&hl=en");

				}

			if(hit.collider.name=="feedback")
			{
			 AGameUtils.SendFeedbackMail();
	
			}

				if(hit.collider.name=="exit")
				{
				MoPubAds.showAd(MoPubAds._interstitialOnExit);

				dialogexit.SetActive(true);
				FeedbackButton.SetActive(false);play.SetActive(false);moreapps.SetActive(false);exit.SetActive(false);
				
				}

				if(hit.collider.name=="no")
				{
				dialogexit.SetActive(false);
				FeedbackButton.SetActive(true);play.SetActive(true);moreapps.SetActive(true);exit.SetActive(true);

				}

				if(hit.collider.name=="yes")
				{Application.Quit();

				}
			}
		}
	}
}
