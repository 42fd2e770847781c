using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public Transform vehicle;
	public Transform arrival;
	// Kept between the camera and the target it follows.
	public Vector3 offset;
	Transform target;

	// Sent by PlaneControl when boarding ends, once per passenger.
	void ChangeTarget () {
		target = vehicle;
	}

	// Sent by PlaneControl every frame once the vehicle has stopped after the end trigger.
	void ChangeTarget2 () {
		target = arrival;
	}

	void LateUpdate () {
		if (target != null)
			transform.position = target.position + offset;
	}
}
