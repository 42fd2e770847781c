/*
 * Runs the level-selection screen. Awake normalises the saved LevelOpen value and caches it in
 * levelOpen. Every frame, Update enables the colliders and hides the sprites of the first
 * levelOpen entries in levels. A click on the right or left object pages through levels one at a
 * time. A click on the back button loads scene 0, and a click on any other collider loads the
 * scene named after that collider.
 */
using UnityEngine;


public class LevelSelection : MonoBehaviour {
	public bool check ;
	public GameObject backBtn;
	
 	public GameObject loading;
	
	public GameObject left;
	public GameObject right;
	
	string levelName;
	RaycastHit hit;
	
	public GameObject[] levels;
	
	[Range(0,10)]
	public int levelOpen ;
	public AudioClip bsound;
	int shownLevel = 0;
	
	
	
	void Awake(){
		Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
		// GetInt returns 0 for a missing key, so on the first run level 1 is opened.
		if( PlayerPrefs.GetInt("LevelOpen") == 0 ){
			PlayerPrefs.SetInt("LevelOpen" , 1);
		}
		// A stored 6 is lowered to 5 before it is cached.
		if(PlayerPrefs.GetInt("LevelOpen") == 6){
			PlayerPrefs.SetInt("LevelOpen" , 5);
		}
		levelOpen = PlayerPrefs.GetInt("LevelOpen");
	}
	
	
	// Use this for initialization
	void Start () {
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
	}
	
	// Update is called once per frame
	void Update () {
		
		// On Android the Escape key is the back button. It loads the previous build index.
		if(Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			Application.LoadLevel(Application.loadedLevel-1);
		}
		
		
		// levelOpen comes from PlayerPrefs rather than the inspector Range, so it has to be no
		// larger than levels.Length.
		for(int i=0; i<levelOpen; i++)
		{
			levels[i].GetComponent<BoxCollider>().enabled = true;
			levels[i].GetComponent<SpriteRenderer>().enabled = false;
				
		}
		
		check = Physics.Raycast(Camera.main.ScreenPointToRay( Input.mousePosition ), out hit);
		if(check && Input.GetMouseButtonDown(0)){
			
			audio.PlayOneShot(bsound);
			
			
			// Paging keeps exactly one entry active: the current one is hidden and its neighbour
			// is shown, within indices 0 to levels.Length-1.
			if(hit.collider.gameObject == right)
			{
					if(shownLevel<levels.Length-1)
					{
						levels[shownLevel].SetActive(false);
					 	levels[shownLevel+1].SetActive(true);
						shownLevel++;
					 	print("position "+ shownLevel);
					}
			}
			else if(hit.collider.gameObject == left)
			{
					if(shownLevel>0)
					{
						levels[shownLevel].SetActive(false);
					 	levels[shownLevel-1].SetActive(true);
					 	shownLevel--;
					}
				
			}
			else if(hit.collider != null && hit.collider.gameObject != backBtn && hit.collider.gameObject.name != "left" && hit.collider.gameObject.name != "right"){
				
				levelName = hit.collider.name;
				
				// The loading panel is shown before the load request.
				loading.SetActive(true);
				 Application.LoadLevel(hit.collider.name);
				 
			}
			else if(hit.collider.gameObject == backBtn){
				
				audio.PlayOneShot(bsound);
				
				Application.LoadLevel(0);
			}
		}
	}
	/// <summary>
	/// Loads the scene name stored by the last level click.
	/// </summary>
	void LevelLoad(){
		Application.LoadLevel(levelName);
	}
}
