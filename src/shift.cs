/*
 * Copies the target renderer's materials into an array and, in scene index 2 only, retextures
 * material 3 and tints materials 3 and 4 yellow.
 */
using UnityEngine;

public class shift : MonoBehaviour
{
	public GameObject TargetObject;
public Material[] materials;

public Texture ShiftTexture;

	void Start ()
	{
		// The renderer needs at least eleven materials, or the copy loop throws.
		materials = new Material[11] ;
		for (int i = 0; i < materials.Length; i++) 

		{materials[i] =TargetObject.transform.renderer.materials[i];

		}

			if(Application.loadedLevel==2)
			{
			TargetObject.transform.renderer.materials[3].SetTexture("_MainTex",ShiftTexture);
			TargetObject.transform.renderer.materials[3].color =Color.yellow;
			TargetObject.transform.renderer.materials[4].color =Color.yellow;
			}
	}
	

	void Update () 
	{
	
	}
}
