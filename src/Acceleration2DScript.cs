/*
 * Slides the ground transform sideways each frame from the device's y tilt, then pins its x
 * between leftX and rightX. The tilt sign flips to -1 when the Manager reports LandscapeRight.
 * Start sets the sign once and Update refreshes it every frame, so an orientation change applies
 * on the next frame.
 */
using UnityEngine;

public class Acceleration2DScript : MonoBehaviour {
    public Transform ground;
    private Vector3 pos;
    private Manager manager;
    public float speed = 1.5f;
    public float camSpeed = 1.5f;
	public float leftX = -17.0f;
    public float rightX = 22.0f;
	
    private Vector3 dir = Vector3.zero;
    private Vector3 cam = Vector3.zero;
	

    private int sign = 1;
	
	void Start () {
		iPhoneSettings.screenCanDarken = false;
		pos = ground.transform.position;
		
		GameObject mObj = GameObject.Find("Manager");
		if(mObj) {
			manager = mObj.GetComponent<Manager>();
			
			if(manager) {
				if(manager.GetScreenOrientation() == ScreenOrientation.LandscapeRight) {
					sign = -1;
				}
				else {
					sign = 1;
				}
			}
		}
	}
	

	void Update () {
        
        
        if(manager) {
			
			if(manager.GetScreenOrientation() == ScreenOrientation.LandscapeRight) {
				
				sign = -1;
			}
			else {
				
				sign = 1;
			}
		}
               
        dir = Vector3.zero;
        
        // Only the device's y acceleration moves the ground, mapped onto world x; e.g. y = 0.4 in
        // LandscapeRight gives dir.x = -0.4.
        dir.x = sign * Input.acceleration.y;
      

		// clamp acceleration vector to the unit sphere
		if (dir.sqrMagnitude > 1)
			dir.Normalize();
		
		// Make it move 10 meters per second instead of 10 meters per frame...
		dir *= Time.deltaTime;
		
		// Move object
		ground.transform.Translate (dir * speed);

		// Translate has no bounds, so the position is read back and x is snapped to the limit it
		// passed; y and z keep their translated values.
		pos = ground.transform.position;
		
		if(ground.transform.position.x < leftX) {
			pos.x = leftX;
			ground.transform.position = pos;
		}
		
		if(ground.transform.position.x > rightX) {
			pos.x = rightX;
			ground.transform.position = pos;
		}


	}
}
