using UnityEngine;

public class HornButton : MonoBehaviour
{
public AudioClip HornSound;

	void Start ()
	{
	
	}
	

	/// <summary>
	/// Sets up the source and plays the horn once.
	/// </summary>
	void OnMouseDown ()
	{
		transform.GetComponent<AudioSource>().clip= HornSound;
		transform.GetComponent<AudioSource>().loop= false;
		transform.GetComponent<AudioSource>().volume= 1f;
		transform.GetComponent<AudioSource>().Play();
	}


}
