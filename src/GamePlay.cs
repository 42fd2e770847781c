/*
 * Activates one of two plane objects based on the saved "Plane" preference: 1 selects plane1, and
 * any other value, including 0 when the key is missing, selects plane2. It logs any trigger entry.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {
	public GameObject plane1;
	public GameObject plane2;
	public Light directionalLight;
	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.GetInt("Plane")==1)
		{
			plane2.SetActive(false);
			plane1.SetActive(true);
		}
		else
		{
			plane1.SetActive(false);
			plane2.SetActive(true);
		}
		if(PlayerPrefs.GetInt ("Mood")==1)
		{
		}
		else
		{
		}
		
		if(PlayerPrefs.GetInt ("Airport")==1)
		{
		}
		else
		{
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	
		void OnTriggerEnter(Collider collider)
	{
	  Debug.Log("ao pa g");  
	}
	}
