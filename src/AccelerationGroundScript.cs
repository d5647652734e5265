using UnityEngine;

public class AccelerationGroundScript : MonoBehaviour {
    public Transform ground;
    public float speed = 1.5f;
    public float camSpeed = 1.5f;
	
	void Start () {
	
	}
	
	/// <summary>
	/// Tilt moves the ground each frame at up to speed units per second.
	/// </summary>
	void Update () {
        Vector3 dir = Vector3.zero;
        Vector3 cam = Vector3.zero;
		// we assume that device is held parallel to the ground
		// and Home button is in the right hand
		
		// remap device acceleration axis to game coordinates:
		//  1) XY plane of the device is mapped onto XZ plane
		//  2) rotated 90 degrees around Y axis
        dir.z = -Input.acceleration.y;
        // Readings are in g; the normalize below caps the combined tilt at length 1, so full tilt
        // gives exactly speed.
        dir.x = -Input.acceleration.x;

        cam.y = -Input.acceleration.y;
        cam.x = -Input.acceleration.x;
		
		// clamp acceleration vector to the unit sphere
		if (dir.sqrMagnitude > 1)
			dir.Normalize();
		
		// Make it move 10 meters per second instead of 10 meters per frame...
		dir *= Time.deltaTime;

        cam *= Time.deltaTime;
		
		// Move object
		ground.transform.Translate (dir * speed);


	}
}
