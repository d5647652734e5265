using UnityEngine;

/// <summary>
/// The demo ball of the main menu: it drops when told and goes back where it started.
/// </summary>
public class BasketBall2DMenuPlayerScript : MonoBehaviour {
	Vector3 startPos;
	Quaternion startRotation;

	void Awake() {
		startPos = transform.position;
		startRotation = transform.rotation;
	}
	
	public void DropBall() {
		rigidbody.WakeUp();
		rigidbody.isKinematic = false;
	}
	
	public void ResetAll() {
		rigidbody.isKinematic = true;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		transform.position = startPos;
		transform.rotation = startRotation;
	}
}
