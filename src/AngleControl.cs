/*
 * Tilts this object about its x or z axis by dragging a touch or the mouse, provided the press
 * lands on rotateObject. It sends the resulting angle to a ShowAngle display. Start applies
 * startAngle and keeps the existing y rotation. In Update, a hit press arms the drag. Each later
 * move turns the object by whole degrees and wraps it at the ends of its arc. A frame with no move
 * that sees a release ends the drag.
 */
using UnityEngine;

public class AngleControl : MonoBehaviour
{

	    // Param.
	    public float angle = 0f;
	    public float minAngle = 0f;
	    public float maxAngle = 90f;
        public float startAngle = 20f;
	    public float distToDegreeConst = 10f;
	    public ShowAngle displayAngle = null;
        public Transform rotateObject = null;
		
		private Vector2 startPoint;
	    private Vector2 endPoint;
	    public float distance;
	    private bool isBegan;
        /// <summary>
        /// Only a component exactly equal to 1 selects a branch: x = 1 uses vertical drag about x,
        /// and z = 1 uses horizontal drag about z.
        /// </summary>
        public Vector3 rotateAxis = Vector3.left;    
        public float prev_angle = 0;
		public float yAngle = 0f;
    
		// Use this for initialization
	    void Start()
	    {
		    isBegan = false;
		    if (gameObject)
		    {
		 		yAngle = gameObject.transform.eulerAngles.y;
				if(rotateAxis.x==1) {
	        		gameObject.transform.eulerAngles = new Vector3(startAngle, yAngle, 0);
	        		angle = gameObject.transform.eulerAngles.x;
				} else if(rotateAxis.z==1) {
					gameObject.transform.eulerAngles = new Vector3(0,yAngle,startAngle);
					angle = gameObject.transform.eulerAngles.z;
				}
			    if (displayAngle)
			    {
				    displayAngle.Display(angle);
			    }
				
				
		    }
	    }
	
		// Update is called once per frame
	    void Update()
	    {
 			if(isBegan == false) {
	        if(Input.touchCount > 0 ||  Input.GetMouseButtonDown(0)) {
                // && binds tighter than ||, so the press is rejected when a touch misses and also
                // whenever the mouse position misses.
                if(Input.touchCount > 0 && Hit(Input.GetTouch(0).position) == false || Hit(Input.mousePosition) == false) {
                    isBegan = false;
                    return;
                }

	            isBegan = true;
	            if (Input.touchCount > 0)
	            {
	                startPoint = Input.GetTouch(0).position;
	            }
	            else
	            {
	                startPoint = Input.mousePosition;
	            }
	            // The pressing frame only records the start point, and rotation begins on a later
	            // frame.
	            return;

	        }
			}

	        if(isBegan) {
		        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetMouseButton(0))
		        {
		            if (Input.touchCount > 0)
		            {
		                endPoint = Input.GetTouch(0).position;
		            }
		            else
		            {
		                endPoint = Input.mousePosition;
		            }
		            if(startPoint == endPoint) return;
			
					
					if(rotateAxis.x==1)  {
						distance = endPoint.y - startPoint.y;
					}	
					else if(rotateAxis.z==1){
						distance = endPoint.x - startPoint.x;
					}	
                    // Distance becomes whole degrees by dividing by distToDegreeConst and
                    // truncating toward zero; e.g. 37 pixels gives 3 and 9 pixels gives 0.
                    // startPoint is reset below even when the result is 0, so per-frame moves
                    // under that many pixels never add up.
                    float distAngle = distance / distToDegreeConst;
                    int moveDist = (int)distAngle;
					if(rotateAxis.x==1) {
						gameObject.transform.Rotate(-moveDist, 0, 0);
					}
					if(rotateAxis.z==1) {
						gameObject.transform.Rotate(0, 0, -moveDist); 
					}
					
					startPoint = endPoint;
					
					if(rotateAxis.x==1) {
						angle = gameObject.transform.eulerAngles.x;
						
						//check for upper end of arc
						if(moveDist > 0 && angle > maxAngle) {
							gameObject.transform.eulerAngles = new Vector3(0, yAngle, 0); 
						} 
						//check for lower end of arc
						else if(moveDist < 0 && angle <  prev_angle) {
							gameObject.transform.eulerAngles = new Vector3(maxAngle, yAngle, 0); 
						}
					
						angle = gameObject.transform.eulerAngles.x;
						// prev_angle holds the settled angle for the next frame's lower-end check;
						// Start does not set it.
						prev_angle = angle;
					}
					
					if(rotateAxis.z==1) {
						angle = gameObject.transform.eulerAngles.z;
						
						//check for upper end of arc
						if(moveDist > 0 && angle > maxAngle) {
							gameObject.transform.eulerAngles = new Vector3(0, yAngle, 0); 
						} 
						//check for lower end of arc
						else if(moveDist < 0 && angle <  prev_angle) {
							gameObject.transform.eulerAngles = new Vector3(0, yAngle, maxAngle); 
						}
					
						angle = gameObject.transform.eulerAngles.z;
						prev_angle = angle;
					}
					
					
			        if (displayAngle)
			        {
				        displayAngle.Display(angle);
			        }
			        return;
		        } 
				 
				
	         // Reached only on frames without a move; either kind of release, or a touch that is
	         // gone, ends the drag.
	         if( Input.GetMouseButtonUp(0) || Input.touchCount == 0 || Input.GetTouch(0).phase == TouchPhase.Ended)
	        {
	            isBegan = false;
				
	        }
	        }
	    }

	    

	
	    /// <summary>
	    /// Casts a ray up to 100 units from the main camera through the screen point and reports a
	    /// hit only when the hit transform is rotateObject. With no main camera, it reports no hit.
	    /// </summary>
	    private bool Hit(Vector2 pos) {
	        if (Camera.main == null)
	        {
	            return false;
	        }
	        Ray ray = Camera.main.ScreenPointToRay(pos);
	        RaycastHit hit;
	        if (Physics.Raycast(ray, out hit, 100) && hit.transform == rotateObject)
	        {
	            return true;
	        }
	        else
	        {
	            return false;
	        }
	    }


   

 

}
