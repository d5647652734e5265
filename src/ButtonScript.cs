/*
 * Makes this object a tap-or-click button. Update raycasts from targetCamera and plays an iTween
 * grow animation on a hit, and waitTime seconds later it restores the stored scale and passes the
 * object's name to controller.ButtonPressed. isHit blocks new presses until that report.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public Vector3 origScale;
	public float scaleFactor = 1.2f;
	public float waitTime = 1f;
	float startTime; 

	bool isHit;
	
	public ObjWithButtons controller;
	
	public Camera targetCamera;

	// Use this for initialization
	void Start () {
		origScale = gameObject.transform.localScale;
		isHit = false;
		// Time.time, which the waitTime check reads, only advances while the global time scale is
		// above zero, so it is reset to normal here.
		Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		if (!isHit) {
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began
				|| Input.GetMouseButtonDown(0)) { 
				if (Hit(Input.mousePosition)) {
					
					Vector3 scale = gameObject.transform.localScale;
					iTween.ScaleTo(gameObject, iTween.Hash("x", scale.x * scaleFactor, 
													"y", scale.y * scaleFactor, 
													"time", 0.5,
													"transition", "easeInExpo"));
					
					iTween.ScaleFrom(gameObject, iTween.Hash("x", origScale.x, 
															"y", origScale.y, 
															"time", 0.5,
															"transition", "easeInExpo", 
															"delay", 0.5));
					
					isHit = true;
					startTime = Time.time;	
					
				}
			}			
		}
		
		// With the default waitTime of 1, the report comes once the second tween's 0.5 s delay and
		// 0.5 s run have passed, and setting origScale puts the size back whatever state the
		// tweens are in.
		if (isHit && Time.time > startTime+waitTime )
		{
			isHit=false;
			gameObject.transform.localScale=origScale;	
			
			controller.ButtonPressed(gameObject.name);
		}
	}
	
	public bool Hit(Vector2 pos)
	{
		// make sure the camera is assigned
		if (targetCamera == null)
			return false;
			
		Ray myray = targetCamera.ScreenPointToRay(pos);
				
		RaycastHit thehit;
				
		// Only colliders within 100 units of the camera count, and only a hit on this exact
		// transform, not a child, returns true.
		float mydist = 100;
				
		if ( Physics.Raycast(myray,out thehit,mydist)) {
			if (thehit.transform == this.gameObject.transform) {
				return true;
			}
		}
		
		return false;
	}	
	
	
}
