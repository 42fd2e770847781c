using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	public GameObject gb;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Re-enables the Animator every frame, so disabling it elsewhere has no lasting effect.
		gb.GetComponent<Animator>().enabled=true;
	}
}
