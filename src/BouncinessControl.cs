/*
 * Holds one bounciness value, starting at 0, that the up and down cubes step by one within -9 to
 * +9 and send to whichever ball scripts are assigned.
 */
using UnityEngine;

public class BouncinessControl : MonoBehaviour {

	public GUISkin thisGUISkin;
	public Basket2DBallScript ballScript;
	public Basket2DBallScript ballScript_2;
	public AudioClip buttonPressed;
	private float bounce_value;
	public float volumn=0.5f;
	
	void Start () {
		
	}
	
	 void Awake(){
		Debug.Log("Base created");
		
	}
	
	public void  UpDownPressed (string name) {
		
		if(name=="bound_up_cube"){
			bounce_value++;
			audio.volume=volumn;
			// Past a limit the value is clamped back and no click plays, e.g. pressing up at 9
			// gives 10 and then 9 again, silently, and that unchanged 9 is still sent to the
			// balls.
			if (bounce_value > 9f) bounce_value = 9f;
			else audio.PlayOneShot(buttonPressed);
			
			if(ballScript){
				ballScript.SetboundValue(bounce_value);
			}
			
			if(ballScript_2){
				ballScript_2.SetboundValue(bounce_value);
			}
		}
		else if(name=="bound_down_cube"){
			bounce_value--;
			audio.volume=volumn;
			if (bounce_value < -9f) bounce_value = -9f;
			else audio.PlayOneShot(buttonPressed);
			
			if(ballScript){
				ballScript.SetboundValue(bounce_value);
			}
			
			if(ballScript_2){
				ballScript_2.SetboundValue(bounce_value);
			}
		}
		
		
	}
	
	
}
