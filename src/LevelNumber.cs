/*
 * Shows the loaded scene's name in levelText and hides levelNumber after three seconds. Because
 * Invoke is queued again every frame, hide first runs three seconds after the first Update.
 */
using UnityEngine;

public class LevelNumber : MonoBehaviour {
	public GameObject levelNumber;
	public TextMesh levelText;
	
	float speed;
	
	void Start () {
		speed = 0.01f;
	}
	
	void Update () {
		levelText.text = Application.loadedLevelName;
		this.Invoke("hide", 3);
	}
	void hide()
	{
		levelNumber.SetActive(false);
	}
}
