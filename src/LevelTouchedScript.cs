/*
 * Makes this object a level-select button. A tap that the inherited Hit finds on it plays
 * buttonSound when the Manager reports sound effects on, and pulses the scale up and back. After
 * waitTime seconds the object passes its own name to BasketBallLevelScript.Pressed, so it must be
 * named like Level_3 or Level_3_text.
 */
using UnityEngine;

public class LevelTouchedScript : UtilsScript
{
	public BasketBallLevelScript level;

	public float scaleFactor=1.3f;
	Vector3 origScale;
	public float waitTime=1f;
	public AudioClip buttonSound;
	
	float startTime;
	bool isHit;
	
	Manager manager;
	
	// Use this for initialization
	void Start () 
	{
		origScale=gameObject.transform.localScale;
	}
	
	public void Awake()
	{
		GameObject _gameObject=GameObject.Find("Manager");
		if(_gameObject)
		{			
			manager=_gameObject.GetComponent<Manager>();
		}
	}
	
	void SetText(string text)
	{
		gameObject.GetComponent<TextMesh>().text=text;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) 
		{
				// Taps are ignored until the pending press has been delivered.
				if(!isHit && Hit(Input.mousePosition))
				{
					Vector3 gobjScale=gameObject.transform.localScale;
					
					if(manager && manager.SoundFxOn() && buttonSound){
						audio.PlayOneShot(buttonSound);
					}
					iTween.ScaleTo(gameObject,iTween.Hash("x",gobjScale.x*scaleFactor,"y",gobjScale.y*scaleFactor,"time",0.5f,"transition","easeInExpo"));
					iTween.ScaleFrom(gameObject,iTween.Hash("x",origScale.x,"y",origScale.y,"time",0.5f,"transition","easeInExpo",
											"delay",0.5f));
					
					isHit=true;
					startTime=Time.time;
				}
			
		}
		
		if(isHit)
		{
			
			if(Time.time>(startTime+waitTime)){
				isHit=false;
				level.Pressed(gameObject.name);
			
			}
			
		}
		
	}
	
}
