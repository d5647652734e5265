/*
 * Spins the object each frame by the axis vector times angle, scaled by frame time, but only while
 * not stopped. It starts stopped, and a button near the top right toggles between StartRotate and
 * StopRotate.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {
	public float rotateX=0;
	public float ratateY;
	public float rotateZ=0;
	public float angle;
	public Font f;
	bool isStoped=true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Example: axis (0,1,0) with angle 90 turns it 90 degrees per second about Y.
		if(this.gameObject&&!isStoped)
			this.gameObject.transform.Rotate(new Vector3(rotateX,ratateY,rotateZ)*angle*Time.deltaTime);
	}
	public void StopRotate(){
		isStoped=true;
	}
	public void StartRotate(){
		isStoped=false;
	}
	
	void OnGUI () {
		
		
		
		if(!isStoped){
			if (GUI.Button(new Rect(Screen.width-200,5,180,60), "StopRotate")){
				StopRotate();
			}
		}
		else{
			if (GUI.Button(new Rect(Screen.width-200,5,180,60), "StartRotate")){
				StartRotate();
			}
		}
		
		
	}
	
}
