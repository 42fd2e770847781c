/*
 * Each frame casts a ray from the mouse through the main camera and logs the name of any collider
 * left-clicked.
 */
using UnityEngine;

public class LevelSelector : MonoBehaviour
{
 public GameObject[] levls;
 Ray ray;
 RaycastHit hit;
	void Start ()
	{
	
	}
	

	void Update ()
	{
	
	
		ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray, out hit))
		{
			if(Input.GetMouseButtonDown(0))
			{
				Debug.Log(hit.collider.name);
			}
		}
	}


}
