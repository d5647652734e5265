/*
 * Plays one of two clips on each collision while the object named "Manager" reports sound effects
 * on, using a separate clip for obstacle-tagged hits. If Awake found no manager, the lookup is
 * retried at collision time.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {
	public AudioClip hitSound;
	public AudioClip hitObstacleSound;

	Manager  manager;
	void Awake (){
		GameObject m = GameObject.Find("Manager");
		if (m) {
			manager = m.GetComponent<Manager > ();
		}	
	}
	
	void Update () {
	}
	
	
	void OnCollisionEnter(Collision collision) {
		if (!manager) {
			GameObject m = GameObject.Find("Manager");
			if (m) {
				manager = m.GetComponent<Manager > ();
			}	
		}
		if(manager){
			if(manager.SoundFxOn()){
				if (collision.gameObject.tag == "Obstacle") {
					audio.PlayOneShot(hitObstacleSound);
				} 
				else {
					audio.PlayOneShot(hitSound);
				}	
				
			}
		}
    			
	}
}
