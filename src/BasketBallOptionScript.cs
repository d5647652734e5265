/*
 * Makes this object an option button for BasketBall2DPlayer. A touch or click whose ray from
 * targetCamera first hits this object starts a grow-then-shrink iTween pulse. After waitTime
 * seconds the object's name goes to player.OptionButtonPressed, and new taps are ignored while a
 * press is pending.
 */
using UnityEngine;

public class BasketBallOptionScript : MonoBehaviour {
	
	public BasketBall2DPlayer player;
	public float scaleFactor=1.2f;
	public float waitTime=0.5f;
	public Camera targetCamera;
	
	public Vector3 origScale;
	float startTime;
	bool isHit;
	
	// Use this for initialization
	void Start () {
		origScale=gameObject.transform.localScale;
		isHit=false;
		// Time.time stands still at a time scale of zero, so this keeps the waitTime countdown in
		// Update moving.
		Time.timeScale=1;

		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!isHit){
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) 
			{
					if(Hit(Input.mousePosition)){
						Vector3 gobjScale=gameObject.transform.localScale;
						iTween.ScaleTo(gameObject,iTween.Hash("x",gobjScale.x*scaleFactor,"y",gobjScale.y*scaleFactor,"time",0.5f,"transition","easeInExpo"));
						iTween.ScaleFrom(gameObject,iTween.Hash("x",origScale.x,"y",origScale.y,"time",0.5f,"transition","easeInExpo",
										"delay",0.5f));
						
						isHit=true;
						startTime=Time.time;
					}
			}
		}
		
		if(isHit){
			
			if(Time.time>(startTime+waitTime)){
				isHit=false;
				player.OptionButtonPressed(gameObject.name);
				
			}
			
		}
		
	}
	
	public bool Hit(Vector2 pos)
	{
	    if(targetCamera==null)
	    	return false;
		// A camera on an inactive object counts as no camera, so taps are not tested against its
		// view.
		if(targetCamera.gameObject.active==false)
			return false;
			
	    Ray ray = targetCamera.ScreenPointToRay(pos);
	    RaycastHit hit;
	
	   
	    if (Physics.Raycast(ray,out hit,100.0f)) 
	    {		
	        if (hit.transform == gameObject.transform)
	        {
	        	return true;
	        }	    
			
		}
	    return false;
	}
}
