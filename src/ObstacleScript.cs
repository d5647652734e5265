using UnityEngine;

public class ObstacleScript : MonoBehaviour {
	public float angleSpeed=30;
	Vector3 vec = new Vector3(0,12,0);

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update (){
		// The object orbits the fixed world point (0,12,0) about the Z axis. At 30 degrees per
		// second one full turn takes 12 seconds.
		transform.RotateAround(vec,Vector3.forward,angleSpeed*Time.deltaTime);
	}
}
