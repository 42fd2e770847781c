/*
 * After half a second, show and show2 schedule each other, switching the text between green and
 * red every 0.3 seconds.
 */
using UnityEngine;

public class textColor : MonoBehaviour {

	public TextMesh text;

	Color red = new Color(1,0,0,1);
	Color green = new Color(0.5f,1,0.5f,1);

	void Start ()
	{
		Invoke("show",0.5f);
	}
	
	
	void Update () 
	{

	}

	void show ()
	{
		text.color = green;
		Invoke("show2",0.3f);
	}
	void show2()
	{
		text.color=red;
		Invoke("show",0.3f);
	}

}
