/*
 * Lets a touch or mouse drag move gobj sideways. A press records the start point. Each later move
 * of more than 5 pixels shifts gobj by the opposite of that distance divided by
 * horizontalMoveScale, clamped to the left and right world-x limits. A release ends the drag.
 */
using UnityEngine;

public class TouchPadScript : UtilsScript {
	
	public GameObject gobj;
	public float baseLimitXMoveLeft;
	public float baseLimitXMoveRight;
	public float horizontalMoveScale;
	
	public float noAction_margin_X=3f;

	bool isBegan;
	Vector2 firstPoint;
	Vector2 prevPoint;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!isBegan) 
		{
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) 
			{
					firstPoint=Input.mousePosition;
					
					Debug.Log("isBegan = true");
					isBegan=true;
					prevPoint=firstPoint;	
			}
		}
		else
		{
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) || Input.GetMouseButton(0))
			{
					Vector2 currPoint=Input.mousePosition;
					
					Debug.Log("TouchPhase.Moved");
		        	// Smaller moves return without updating prevPoint, so slow drags add up until
		        	// they pass 5 pixels; e.g. 12 pixels right with horizontalMoveScale 40 moves
		        	// gobj -0.3 along its local x.
		        	if(Mathf.Abs(currPoint.x-prevPoint.x)>5)
		        	{
						Debug.Log("moving base");
						
		        		gobj.transform.Translate(-(currPoint.x-prevPoint.x)/horizontalMoveScale,0,0);			        		
		        		
		    			Vector3 pos=gobj.transform.position;
		    			if(pos.x<baseLimitXMoveLeft){
		    				pos.x=baseLimitXMoveLeft;
		    				gobj.transform.position=pos;
		    			}
		    			else if(pos.x>baseLimitXMoveRight){
		    				pos.x=baseLimitXMoveRight;
		    				gobj.transform.position=pos;
		    			}
		    			
		    			
		        	}else{
						return;
					}
		        	
		        	
		        	
		        	prevPoint=currPoint;
			}
			else if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp(0))
			{
					isBegan=false;
			}
		}
	}
	
	/// <summary>
	/// Casts from the main camera and returns true only when the first thing hit within 100 units
	/// is gobj.
	/// </summary>
	bool Hit(Vector2 pos)
	{
	    if(Camera.main==null)
	    	return false;

	    Ray ray = Camera.main.ScreenPointToRay(pos);
	    RaycastHit hit;
	
	   
	    if (Physics.Raycast(ray,out hit,100.0f)) 
	    {		
			Debug.Log("Check Hit base");
			
	        if (hit.transform == gobj.transform)
	        {
				return true;
	        }	        
		}
	    return false;
	}
}
