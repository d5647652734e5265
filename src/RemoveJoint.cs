using UnityEngine;

public class RemoveJoint : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {	
	}
	/// <summary>
	/// A break force of zero makes the physics engine break the joint on its next step; the joint
	/// is not destroyed here.
	/// </summary>
	public void DeleteJoint(){
		ConfigurableJoint j=this.gameObject.GetComponent<ConfigurableJoint>();
		if(j)
			j.breakForce=0.0f;		
	}
	
	void OnCollisionEnter(Collision collision) {
		if(collision.transform.name=="attachedBall"){
			DeleteJoint();
		}
	}
}
