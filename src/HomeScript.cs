/*
 * Makes this object a tap-or-click target that raycasts from Camera.main and plays an iTween grow
 * animation on a hit. Once waitTime seconds have passed, it loads the MainScreen scene.
 */
using UnityEngine;

public class HomeScript : MonoBehaviour {

	public Vector3 origScale;
	public float scaleFactor = 1.2f;
	public float waitTime = 0.5f;
	float startTime; 

	bool isHit;
	
	// Use this for initialization
	void Start () {
		origScale = gameObject.transform.localScale;
		isHit = false;
		Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		// While isHit is set, further presses are ignored, so a double tap starts only one
		// animation and one scene load.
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
		
		if (isHit && Time.time > startTime+waitTime )
		{
			isHit=false;
			// With the default waitTime of 0.5, the scene loads about when the first 0.5 s tween
			// ends, as the delayed second tween is just starting.
			Application.LoadLevel("MainScreen");
		}
	}
	
	bool Hit(Vector2 pos)
	{
		// make sure the camera is assigned
		if (Camera.main == null)
			return false;
			
		Ray myray = Camera.main.ScreenPointToRay(pos);
				
		RaycastHit thehit;
				
		float mydist = 100;
				
		if ( Physics.Raycast(myray,out thehit,mydist)) {
			if (thehit.transform == this.gameObject.transform) {
				return true;
			}
		}
		
		return false;
	}	
	
	
}
