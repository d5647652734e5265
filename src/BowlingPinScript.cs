/*
 * Tracks one bowling pin and remembers its resting position. When destroyedAfterCollided is set, a
 * collision after the pin has moved marks it collided. It then reports its pin number to
 * bowlingSet.Reduce once and destroys the pin lifeTime seconds after the latest such collision.
 * Every collision plays the attached audio if there is one.
 */
using UnityEngine;

public class BowlingPinScript : MonoBehaviour 
{
	public float lifeTime=3f;
	float creationTime;
	public bool destroyedAfterCollided;
	bool isCollided;
	public Vector3 movedDetected=new Vector3(0.5f,0.5f,0.5f);
	Vector3 originalPos;
	public BowlingSetScript bowlingSet;
	int pin_number;
	bool hasReduce;
	
	void Awake ()
	{
		creationTime=Time.time;
		originalPos=gameObject.transform.position;
		isCollided=false;
		
		gameObject.transform.localRotation = Quaternion.identity;
	}
	
	public void SetPinNumber(int num)
	{
		pin_number=num;
	}
	
	public void ResetVars()
	{
		// Re-records the current position as the resting spot and clears the collided flag, so a
		// repositioned pin is judged from its new place.
		Start();
	}
	// Use this for initialization
	void Start () 
	{
		creationTime=Time.time;
		originalPos=gameObject.transform.position;
		isCollided=false;
	}
	
	void ResetPos()
	{
		gameObject.transform.position=originalPos;
		gameObject.transform.localRotation = Quaternion.identity;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!isCollided)return;
		
		if(destroyedAfterCollided)
		{
			if(isCollided && !hasReduce){
				if(hasMoved()){
					hasReduce=true;
					if(bowlingSet) bowlingSet.Reduce(pin_number);
				}
				
			}
			
			if(isCollided && Time.time>(creationTime+lifeTime))
			{
				Destroy(gameObject);				
			}
		}
	}
	
	void OnCollisionEnter()
	{
		if(destroyedAfterCollided && hasMoved()){			
			// Each qualifying collision restarts the lifeTime countdown, which puts off
			// destruction.
			creationTime=Time.time;
			isCollided=true;
		}
		
		if(audio)audio.Play();
		
	}
	
	bool hasMoved()
	{
		// Moved means drifting past movedDetected on any axis (0.6 along x beats the default 0.5),
		// or having any x or y quaternion component, i.e. any turn not purely about z.
		if(Mathf.Abs(originalPos.x-gameObject.transform.position.x)>movedDetected.x
			|| Mathf.Abs(originalPos.y-gameObject.transform.position.y)>movedDetected.y
			|| Mathf.Abs(originalPos.z-gameObject.transform.position.z)>movedDetected.z)
		{
			return true;
		}
		
		if(gameObject.transform.rotation.x!=0 || gameObject.transform.rotation.y!=0) {
			return true;
		}
		
		return false;
	}
}
