/*
 * Destroys a bowling ball lifeTime seconds after Awake or the latest StartTimer and notifies the
 * BowlingScript first. StopTimer halts that countdown. Hits on pins and barriers play their clips
 * when the Manager has sound effects on.
 */
using UnityEngine;

public class BallScript : MonoBehaviour {
	public AudioClip hitCan;
	public AudioClip hitBarrier;
	public AudioClip hitBase;
	public AudioClip ballRollingSound;
	public BowlingScript bowlingScript;
	
	private float creationTime;
	private Manager manager;
	
	
	public float lifeTime = 3.0f; //life time of object since it is created
	
	/// <summary>
	/// isStart begins true, so the countdown runs from Awake even if StartTimer is never called.
	/// </summary>
	private bool isStart = true;
	
	
	void Awake() {
		Debug.Log("BallScript created");
		GameObject managerObj = GameObject.Find("Manager");
		if(managerObj) {
			manager = managerObj.GetComponent<Manager>();
		}
		
		creationTime = Time.time;
	}
	
	public void StartTimer() {
		isStart = true;
		creationTime = Time.time;
		if(ballRollingSound && manager && manager.SoundFxOn()) {
			audio.PlayOneShot(ballRollingSound);
		}
	} 
	
	public void StopTimer() {
		isStart =false;
	}
	
	void Update() {
		//if it's time to destroy object
		if(isStart && (Time.time > creationTime + lifeTime)) {
			if(bowlingScript) bowlingScript.BallDestroyed();
			Destroy(this.gameObject);
		}
				
	}
	
	void OnCollisionEnter(Collision collision) {
		// The Manager is searched for again here in case Awake did not find it.
		if(!manager) {
			GameObject managerObj = GameObject.Find("Manager");
			if(managerObj) {
				manager = managerObj.GetComponent<Manager>();
			}
			
		}
		if(collision.gameObject.tag == "BowlingPin") {
			if(hitCan && manager && manager.SoundFxOn()) {
					audio.PlayOneShot(hitCan);
			}
		} else if(collision.gameObject.tag == "BowlingBarrier") {
			if(hitBarrier && manager && manager.SoundFxOn()) {
					audio.PlayOneShot(hitBarrier);
			}
		}
	}
}
