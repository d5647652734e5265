/*
 * Works like the basketball option button, with Hit taken from UtilsScript, and after waitTime
 * seconds the press ends in player.SetupOption.
 */
using UnityEngine;

public class BowlingOptionScript : UtilsScript {
	
	public BowlingScript player;
	public float scaleFactor=1.2f;
	public float waitTime=0.5f;
	
	public Vector3 origScale;
	float startTime;
	bool isHit;
	
	// Use this for initialization
	void Start () {
		origScale=gameObject.transform.localScale;
		isHit=false;
		// Resets the time scale so Time.time advances and the waitTime check in Update can fire.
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
				player.SetupOption();
				
			}
			
		}
		
	}
	
	
	
}
