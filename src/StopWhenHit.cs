/*
 * Makes this body kinematic on touching an object with hitObject's name, and does nothing if
 * hitObject is unset.
 */
using UnityEngine;

public class StopWhenHit : MonoBehaviour {
	public Transform hitObject=null;
	
	void OnCollisionEnter(Collision collision) {
		if(!hitObject)return;
		if(collision.transform.name==hitObject.transform.name){
			gameObject.rigidbody.isKinematic=true;
		}
	}	
}
