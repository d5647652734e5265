/*
 * Moves a ball from this object to a target over moveTime seconds with a linear iTween, then
 * notifies the player. CreateBall starts both the tween and the timer. Update polls the clock and
 * calls TriggerPlayer once for each move.
 */
using UnityEngine;

public class BallCreatorScript : MonoBehaviour {
	public BasketBall2DPlayer player;
	private float startMoveTime;
	private bool startMove;
	private float newX;
	private float newX_pair;
	
	public AudioClip createBallSound;
	
	private Manager manager;
	
	public float moveTime = 4.0f; //how much time it takes to move ball
	
	private bool isOneBall = true;
	
	void Awake() { 
		GameObject mObj = GameObject.Find("Manager");
		if(mObj) {
			manager = mObj.GetComponent<Manager>();
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	
	void TriggerPlayer(float newX) {
		Debug.Log("OnComplete called");
		player.BallAtStartPos(newX_pair, isOneBall);
	}
	
	public void CreateBall(Vector3 toLoc, Transform ball, bool oneBall, bool isForBase) {
		ball.transform.position = this.gameObject.transform.position;
		
		player.SetIsCreatingBall();
		
		startMove = true;
		newX = toLoc.x;
		isOneBall = oneBall;
		// newX_pair changes only for base balls, so TriggerPlayer passes the last base target x
		// even when this ball is not for the base.
		if(isForBase) {
			newX_pair = newX;
		}
        startMoveTime = Time.time;

		
		if(manager && manager.SoundFxOn()) {
			audio.PlayOneShot(createBallSound);
		}
		
		iTween.MoveTo(ball.gameObject, iTween.Hash("position", toLoc, "time", moveTime, "easeType", "linear"));
   
	}
	
	
 	// Update is called once per frame
    void Update()
    {
	if(startMove && Time.time > startMoveTime + moveTime) {
		startMove = false;
		TriggerPlayer(newX);
	}
   }
}
