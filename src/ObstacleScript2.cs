/*
 * Each time the object is enabled, it asks iTween for a linear ping-pong move toward from_pos
 * taking tm seconds.
 */
using UnityEngine;

public class ObstacleScript2 : MonoBehaviour {
	public Vector3 from_pos;
	public Vector3 to_pos;
	public float angleSpeed=30f;
	public float tm=4f;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable()
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",from_pos,"time",tm,"axis","x","Looptype","pingPong","EaseType","linear"));
	}
}
