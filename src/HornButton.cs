using UnityEngine;

public class HornButton : MonoBehaviour
{
public AudioClip HornSound;

	void Start ()
	{
	
	}
	

	/// <summary>
	/// This only sets up the source and never starts playback.
	/// </summary>
	void OnMouseDown ()
	{
		transform.GetComponent<AudioSource>().clip= HornSound;
		transform.GetComponent<AudioSource>().loop= false;
		transform.GetComponent<AudioSource>().volume= 1f;
	}


}
