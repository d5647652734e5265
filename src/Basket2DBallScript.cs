/*
 * Pushes the ball upward each time it leaves the moving base and reports its position to the
 * player. It also cycles the ball's first material through a numbered set. The bounce size depends
 * on the values given to SetboundValue and SetExtraForce.
 */
using UnityEngine;

public class Basket2DBallScript : MonoBehaviour {
	public float force = 10.0f;
	public int ballNum = 1; //one or two ball
	
	public Transform movingBase;
	
	private float bounceValue = 0;
	private float extra_force = 0;
	
	public Material mat_1;
	public Material mat_2;
	public Material mat_3;
	public Material mat_4;
	public Material mat_5;
	public Material mat_6;
	public Material mat_7;
	public Material mat_8;
	public Material mat_9;
	public Material mat_10;
	
	public int max_color = 2;
	
	private int next_number = 0;

	public BasketBall2DPlayer playerScript;	
	public void ChangeSkin() {
		next_number++;
		
		// next_number runs from 1 to max_color and then wraps to 1. A number above 10 matches no
		// branch and keeps the current material. renderer.materials returns a copy, so the array
		// is assigned back below.
		if(next_number > max_color) next_number = 1;
		Material[] mateArray = this.gameObject.renderer.materials;
		if(next_number == 1 ) {
			mateArray[0] = mat_1;
		}
		else if(next_number == 2) {
			mateArray[0] = mat_2;
		}
		else if(next_number == 3) {
			mateArray[0] = mat_3;
		}
		else if(next_number == 4) {
			mateArray[0] = mat_4;
		}
		else if(next_number == 5) {
			mateArray[0] = mat_5;
		}
		else if(next_number == 6) {
			mateArray[0] = mat_6;
		}
		else if(next_number == 7) {
			mateArray[0] = mat_7;
		}
		else if(next_number == 8) {
			mateArray[0] = mat_8;
		}
		else if(next_number == 9) {
			mateArray[0] = mat_9;
		}
		else if(next_number == 10) {
			mateArray[0] = mat_10;
		}
		
		this.gameObject.renderer.materials = mateArray;

	}
	
	
	public void SetMovingBase(Transform mBase) {
		movingBase = mBase;
	}
	
	public void SetboundValue(float val) {
		bounceValue = val;
	}
	
	public void SetExtraForce(float f) {
		extra_force = f;
	}
	
	void OnCollisionExit(Collision collision) {
		if(collision.transform == movingBase) {
				
			Vector3 dir = Vector3.zero;
			
			// The force is bounceValue × 10 × (force + extra_force) along world up; e.g.
			// bounceValue 1 and force 10 with no extra gives 100.
			rigidbody.AddForce(Vector3.up * bounceValue * 10.0f * (force + extra_force));
			
             	dir.x = Input.acceleration.y;
       		
     
 		    // clamp acceleration vector to the unit sphere
 			if (dir.sqrMagnitude > 1)
 				dir.Normalize();
			
			
			
			playerScript.SetBallPos(this.transform.position, ballNum);
		}
		
		
	}

	
}
