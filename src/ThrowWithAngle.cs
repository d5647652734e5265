/*
 * Turns a swipe that starts on the launch base or on the waiting ball into a physics throw. Each
 * frame Update first lets createBall spawn a ball from the activeObject template, then tracks one
 * press and release: Hit decides whether a press counts, and on release the swipe's direction and
 * speed become vectorForce and a clamped velocity. GetAngle supplies the vertical angle and
 * thowBall releases the ball. needCreateBall is the shared state: it is false while a spawned ball
 * waits and true from the throw until the next spawn.
 */
using UnityEngine;

public class ThrowWithAngle : MonoBehaviour {

    /// <summary>
    /// Seeding startNewBallTime here delays the first ball by createBallInterval after the object
    /// loads.
    /// </summary>
    void Awake(){
        lastTime = Time.time;
        startNewBallTime = Time.time;
    }

    #region parameters
    public float createBallInterval = 2f;
    public int ySign=1;
    
    public Transform activeObject; 
    public Transform angleControl;
    public Transform startObject;
    public Transform lauchBase;
    public Vector3 origLocation;
    public float force = 20; 
    public float vertForceConst = 1f;
    
    public GameObject ramp;
    
    public float vertAngle = 10f; 
    public float vertForce = 10f;
    public AudioClip audioHitBall;
    public Vector3 hitLocation;
    public Vector2 firstPoint;
    public Vector2 lastPoint;
    public Vector3 vectorForce;
    public float minVelocity = 200f;
    public float maxVelocity = 200f;
    public float tan;
    public float angle;
    public float adjConst = 1;
    private float distance;
    public float startTime;
    public float endTime;
    public float totalTime;
    public float velocity;
    public bool allowCamFollow=false;
    public bool start_kinematic;
    public float startDestCameraAtZ=-7;
    public float smooth=1;
    public Camera mainCamera;
    public Camera destCamera;
	
	private bool isBegan;
	private Time timeCount;
	private int frameCnt;
    private bool hasThrow;
	private float lastTime=0;
    private Transform gobj;
    private float startNewBallTime;
    private string thowObjName;
	
    public float throwInterval = 3f;
	#endregion 
    
    void Start(){
        // Clones copy the template's state, so each spawned ball stays kinematic until thowBall
        // clears the flag.
        if(start_kinematic){
            activeObject.rigidbody.isKinematic = true;
        }

        if(startObject){
            // startObject is used only as a spawn marker, so it is hidden once its position is
            // stored; createBall still reads its rotation.
            origLocation = startObject.transform.position;
            startObject.active = false;
        }
    }

    private bool needCreateBall=true;

    private void createBall(){
        // A new ball appears only after the last one was thrown and createBallInterval seconds
        // have passed, which with the default is 2 s after each throw. The clone's name is kept so
        // that Hit can recognise a press on it.
        if(needCreateBall && Time.time > startNewBallTime + createBallInterval){
            gobj = (Transform)Instantiate(activeObject,origLocation,startObject.rotation);
            needCreateBall = false;
            thowObjName = gobj.name;
            gobj.GetComponent<BallScript>().StopTimer();
        }
    }
     	
	// Update is called once per frame
    void Update () {	
        createBall();
        
        if(hasThrow && allowCamFollow){
            mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position,transform.position - Vector3.forward, Time.deltaTime * smooth);
        }
        
        if(hasThrow && mainCamera.active && allowCamFollow){
            if(activeObject.transform.position.z < startDestCameraAtZ){
                destCamera.active = true;
                mainCamera.active = false;
            }
        }
        
        if(!isBegan){
            // A press counts only on the launch base or the ball (see Hit); otherwise the frame
            // ends and no drag starts.
            if ((Input.touchCount > 0)&&(Input.GetTouch(0).phase == TouchPhase.Began) || (Input.GetMouseButtonDown(0))) {
                if(!Hit(Input.mousePosition))
                {
                    return;
                }
                //get the position of the first finger contact with the screen
                firstPoint = Input.mousePosition;
                startTime = Time.time;
                isBegan = true;
                return;
            }
        }
            
        if(isBegan){
            if ((Input.touchCount > 0)&&(Input.GetTouch(0).phase == TouchPhase.Ended) || (Input.GetMouseButtonUp(0))){
                //get the position of the last finger contact with the screen
                lastPoint = Input.mousePosition;
                // turn off isBegan
                isBegan = false;

                // if nothing changed, return
                if(firstPoint == lastPoint){
                    return;
                }

                if(lastPoint.x == firstPoint.x){
                    angle = 90;
                }
                // create horizontal angle
                tan = ((lastPoint.y - firstPoint.y)/(Mathf.Abs(lastPoint.x - firstPoint.x)));
                angle = (Mathf.Atan(tan))*Mathf.Rad2Deg;
                // Leftward swipes are mirrored across the vertical, so a 30 degree up-left swipe
                // becomes 150.
                if(lastPoint.x < firstPoint.x){
                    angle = 90 + (90 - angle);
                }

                distance = Vector2.Distance(firstPoint, lastPoint);
                
                endTime = Time.time;
                totalTime = (endTime - startTime);
                // Pixels per second over the whole press, then clamped; with the default 200 for
                // both limits every throw uses 200.
                velocity = (distance / totalTime);

                if(velocity < minVelocity){
                    velocity = minVelocity;
                }
                if(velocity > maxVelocity){
                    velocity = maxVelocity;
                }
                
                // why 180? because the Angle from Math lib is clockwise; but the angle in angle control 
                // is counter-clockwise. let no make such design
                float horizontalAngle = 180 - angle;
                // Must run before vectorForce is built, because the y term reads vertAngle.
                GetAngle();
                vectorForce = new Vector3(Mathf.Cos(Mathf.Deg2Rad * horizontalAngle), 
                                ySign*Mathf.Sin(Mathf.Deg2Rad *vertAngle), -Mathf.Sin(horizontalAngle*Mathf.Deg2Rad));
                
                
				thowBall();
            }
        }
    }

    void GetAngle(){
        if(!angleControl){
            return;
        }
        AngleControl ac = angleControl.GetComponent<AngleControl>();
        vertAngle = ac.angle;
    }

    /// <summary>
    /// With the defaults the force is 20 * 200 / 2 * 1 = 2000, applied once. Setting needCreateBall
    /// and the timestamp lets createBall spawn the next ball after the interval.
    /// </summary>
    void thowBall(){
        if(!needCreateBall){
            float totalForce = ( force * velocity/2 * adjConst) ;
            gobj.rigidbody.isKinematic = false;
            gobj.GetComponent<BallScript>().StartTimer();
            gobj.rigidbody.AddForce(vectorForce * totalForce);
            gobj.audio.Play();
            startNewBallTime = Time.time;
            needCreateBall = true;
        }
    }
    
   
    

            
    /// <summary>
    /// Names are compared, so the launch base counts only while a ball is waiting, and the ball
    /// counts by its clone's name.
    /// </summary>
    bool Hit(Vector2 pos) {
        if (Camera.main == null)
            return false;
		
		Ray ray = Camera.main.ScreenPointToRay(pos);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 100)) {
            if( ( (!needCreateBall) && hit.transform.name == lauchBase.transform.name)
             || hit.transform.name == thowObjName){
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Draws the last vectorForce from this object in the scene view.
    /// </summary>
    void OnDrawGizmos(){
        Gizmos.DrawRay(transform.position,vectorForce);
    }
}
