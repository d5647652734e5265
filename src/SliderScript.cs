/*
 * Lets the user drag this object vertically between minMove and maxMove, and reports its height to
 * the BowlingScript as a value from 0 to 10, keyed by this object's name. A drag starts only if
 * the press hits the object. Each later frame while the button is held moves the object by the
 * pointer's vertical change, and release ends the drag.
 */
using UnityEngine;

public class SliderScript : MonoBehaviour {
	public BowlingScript parentScript;
	public float minMove;
	public float maxMove;
	public float verticalMoveScale;

	bool isBegan=false;
	Vector2 firstPoint;
	Vector2 prevPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	public void SetSliderValue(float value){
		Vector3 p = this.gameObject.transform.position;
		// Maps a 0–10 value to a height: with minMove 1 and maxMove 3, value 5 gives 5*2/10+1 = 2.
		p.y=value*(maxMove-minMove)/10+minMove;
		this.gameObject.transform.position=p;
	}
	
	// Update is called once per frame
	void Update () {

		if(!isBegan){
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) {
				if(!Hit( Input.mousePosition ))
					return;
				firstPoint=Input.mousePosition;
				isBegan=true;
				prevPoint=firstPoint;
				return;
			}	
		}
		if(isBegan){
			if((Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Moved) || Input.GetMouseButton(0)) {			
				Vector2 currPoint=Input.mousePosition;
				// Pixel movement is divided by verticalMoveScale, so with a scale of 100 a
				// 50-pixel drag moves the object 0.5 units before clamping.
				this.gameObject.transform.Translate(0,(currPoint.y-prevPoint.y)/verticalMoveScale,0);
				float value;
				Vector3 p = this.gameObject.transform.position;
				if(p.y>maxMove)
				{
					p.y=maxMove;
					this.gameObject.transform.position=p;
				}
				else if(p.y<minMove)
				{
					p.y=minMove;
					this.gameObject.transform.position=p;
				}
				// Converts the clamped height back to 0–10, the inverse of SetSliderValue.
				value=(this.gameObject.transform.position.y-minMove)*10/(maxMove-minMove);
				parentScript.SetSpinValue(this.gameObject.name,value);
				prevPoint=currPoint;
				return;
			}
		}
		if(isBegan){
			if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp(0)) {	
				isBegan=false;
			}		
		}
	}
	bool Hit(Vector2 pos) {
	    if (Camera.main == null) {
	        return false;
	    }
	    Ray ray = Camera.main.ScreenPointToRay(pos);
	    RaycastHit hit;
	    if (Physics.Raycast(ray, out hit, 100.0f)) {
	        if (hit.transform == gameObject.transform) {
	            return true;
	        }
	    }
	    return false;
	}
}
