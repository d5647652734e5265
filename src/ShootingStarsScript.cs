/*
 * Repeats a shooting-star cycle. The star appears at a random point in the box spanned by p1 and
 * p2, then iTween moves it in a straight line to another random point over interval seconds. After
 * that the star is hidden for a random pause, and hasShoot and next_cycle track which phase is
 * running.
 */
using UnityEngine;

public class ShootingStarsScript : MonoBehaviour {
	public int time_min=3;
    public int time_max=10;
	public Transform star;
	public float force=100f;
	float start_tm;
	float start_next_cycle_tm;
	public Vector3 p1;
	public Vector3 p2;
	
	bool hasShoot;
	bool next_cycle;
	int interval;
	int next_cycle_interval;
	Vector3 random_pos=new Vector3(0,0,0);
	Vector3 random_to_pos=new Vector3(0,0,0);
		
	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
	
		if(!hasShoot && !next_cycle){
		
			// The integer Random.Range leaves out its maximum, so the defaults 3 and 10 give 3 to
			// 9 whole seconds.
			interval=Random.Range(time_min,time_max);
			start_tm=Time.time;
			hasShoot=true;
			
			random_pos.x=Random.Range(p1.x,p2.x);
			random_pos.y=Random.Range(p1.y,p2.y);
			random_pos.z=Random.Range(p1.z,p2.z);
			
			star.gameObject.active=true;
			
			star.position=random_pos;
			
			random_to_pos.x=Random.Range(p1.x,p2.x);
			random_to_pos.y=Random.Range(p1.y,p2.y);
			random_to_pos.z=Random.Range(p1.z,p2.z);
						
			iTween.MoveTo(star.gameObject,iTween.Hash("position",random_to_pos,"time",interval,"easeType","linear"));
		}
		
		if(hasShoot && Time.time>(start_tm+interval))
		{
			star.gameObject.active=false;
			next_cycle=true;
			hasShoot=false;
			next_cycle_interval=Random.Range(time_min,time_max);
			start_next_cycle_tm=Time.time;
		}
		
		if(!hasShoot && next_cycle && Time.time>(start_next_cycle_tm+next_cycle_interval))
		{
			hasShoot=false;
			next_cycle=false;
		}
		
	}
}
