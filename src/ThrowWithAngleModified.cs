/*
 * Runs the same swipe-to-throw flow as ThrowWithAngle, with filtering and a second camera added. A
 * press is gated by Hit. While the press is held, a near-horizontal drag can slide the waiting
 * ball sideways. On release, swipes that are too short or too slow are dropped, and the rest
 * become vectorForce and a force of force plus velocity/velocityConst. needCreateBall and hasThrow
 * carry the throw state between createBall, Update and thowBall, and hasThrow drives the switch to
 * destCamera once the ball passes startDestCameraAtZ, then back after timeAtDestCamera seconds.
 */
using UnityEngine;

public class ThrowWithAngleModified : MonoBehaviour {

    void Awake(){
        lastTime = Time.time;
        startNewBallTime = Time.time;
        // With the default 30 degrees this is about 0.577; Update uses it to tell near-horizontal
        // drags from throws.
        yxAngleRatio = Mathf.Tan(Mathf.Deg2Rad*noActionHorizontalAngle);
    }

    #region parameters
    public float timeScale = 1;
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
    public bool isPulled;


    public float vertAngle = 10f; 
    public float vertForce = 10f;
    public AudioClip audioHitBall;
    public Vector3 hitLocation;
    public Vector2 firstPoint;
    public Vector2 lastPoint;
    public Vector3 vectorForce;
    public float totalForce;
    public float noActionVelocity = 50f;
    public float noActionDistance = 50f;
    public float noActionHorizontalAngle = 30f;
    public float horizontalMoveScale = 30f;
    public float minVelocity = 200f;
    public float maxVelocity = 200f;
    public float velocityConst = 1f;
    public float tan;
    public float angle;
    public float adjConst = 1;
    private float distance;
    public float startTime;
    public float endTime;
    public float totalTime;
    public float velocity;
    public bool allowMoveHorizontal=false;
    public bool allowCamFollow=false;
    public bool start_kinematic;
    public float timeAtDestCamera=2;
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
        if(start_kinematic){
            activeObject.rigidbody.isKinematic = true;
        }

        if(startObject){
            origLocation = startObject.transform.position;
            startObject.active = false;
        }

        // lock the screen into portrait orientation
        Screen.orientation = ScreenOrientation.Portrait;
    }

    private bool needCreateBall=true;
    private float startShowDestCamTime;
    private Vector2 prevPoint;
    private bool movingObject=false;
    private float yxAngleRatio;
    
    private void createBall(){
        if(needCreateBall && Time.time > startNewBallTime + createBallInterval){
            gobj = (Transform)Instantiate(activeObject,startObject.transform.position,startObject.rotation);
            needCreateBall = false;
            thowObjName = gobj.name;
            gobj.GetComponent<BallScript>().StopTimer();
            // Clearing hasThrow keeps the camera switch idle until this new ball is thrown.
            hasThrow = false;
        }
    }
	
	// Update is called once per frame
    void Update () {
        // Set every frame, so the inspector value overrides any other change to Time.timeScale.
        Time.timeScale = timeScale; 

        createBall();

        if(hasThrow && mainCamera.active && allowCamFollow){
            // The destCamera check makes the switch fire once per throw, and startShowDestCamTime
            // starts the countdown back.
            if(gobj.transform.position.z < startDestCameraAtZ && !destCamera.active){
                destCamera.active = true;
                mainCamera.active = false;
                startShowDestCamTime = Time.time;
            }
        } else if(allowCamFollow && destCamera && destCamera.active && Time.time > startShowDestCamTime + timeAtDestCamera){
            mainCamera.active = true;
            destCamera.active = false;
        }
        
        if(!isBegan){
            if ((Input.touchCount > 0)&&(Input.GetTouch(0).phase == TouchPhase.Began) || (Input.GetMouseButtonDown(0))) {
                if(!Hit(Input.mousePosition))
                {
                    return;
                }
                //get the position of the first finger contact with the screen
                firstPoint = Input.mousePosition;
                startTime = Time.time;
                isBegan = true;
                prevPoint = firstPoint;
                return;
            }
        }
        
        if(isBegan){
            if ((Input.touchCount > 0)&&(Input.GetTouch(0).phase == TouchPhase.Moved) || (Input.GetMouseButton(0))){
                Vector2 currPoint = Input.mousePosition;
                // A drag is horizontal when it is under noActionDistance pixels vertically and
                // within noActionHorizontalAngle of horizontal: with the defaults, dx 100 and dy
                // 40 pass because 40 < 50 and 40 / 0.577 ≈ 69 < 100.
                if(Mathf.Abs(currPoint.y - firstPoint.y) < noActionDistance && 1/yxAngleRatio*Mathf.Abs(currPoint.y-firstPoint.y) 
                    < Mathf.Abs(currPoint.x-firstPoint.x)){
                    // Steps of 5 pixels or less return without updating prevPoint, so small steps
                    // add up until they pass 5. The ball turns kinematic so physics does not fight
                    // the translation, and a 30 pixel drag moves it -1 unit on its local x at the
                    // default scale.
                    if(allowMoveHorizontal && !needCreateBall && Mathf.Abs(currPoint.x - prevPoint.x) > 5){
                        gobj.rigidbody.isKinematic = true;
                        gobj.transform.Translate(-(currPoint.x - prevPoint.x)/horizontalMoveScale,0,0);
                    } else {
                        return;
                    }
                }

                prevPoint = currPoint;
                // Because of this return, the release branch runs only in a frame where the
                // held-drag test fails.
                return;
            }
        }

        if(isBegan){
            if ((Input.touchCount > 0)&&(Input.GetTouch(0).phase == TouchPhase.Ended) || (Input.GetMouseButtonUp(0))){
                //get the position of the last finger contact with the screen
                lastPoint = Input.mousePosition;
                
                // A release with less vertical travel than noActionDistance cancels the drag
                // without throwing.
                if(Mathf.Abs(lastPoint.y - firstPoint.y) < noActionDistance){
                    isBegan = false;
                    return;
                }

                prevPoint = lastPoint;

                // turn off isBegan
                isBegan = false;

                // if nothing changed, return
                if(firstPoint == lastPoint){
                    return;
                }

                if(lastPoint.x == firstPoint.x){
                    angle = 90;
                }

                int directionCommand = 1;
                // With isPulled the vertical sign flips, so a downward pull gives the angle that
                // an upward push would.
                if(isPulled){
                    directionCommand = -1;
                }
                // create horizontal angle
                tan = (directionCommand * (lastPoint.y - firstPoint.y)/(Mathf.Abs(lastPoint.x - firstPoint.x)));
                angle = Mathf.Atan(tan)*Mathf.Rad2Deg;
                if(lastPoint.x < firstPoint.x){
                    angle = 90 + (90 - angle);
                }

                distance = Vector2.Distance(firstPoint, lastPoint);
                
                endTime = Time.time;
                totalTime = (endTime - startTime);
                velocity = (distance / totalTime);

                // Swipes slower than noActionVelocity pixels per second are dropped; isBegan is
                // already false, so the next press starts fresh.
                if(velocity < noActionVelocity){
                    return;
                }
                if(velocity < minVelocity){
                    velocity = minVelocity;
                }
                if(velocity > maxVelocity){
                    velocity = maxVelocity;
                }
                // why 180? because the Angle from Math lib is clockwise; but the angle in angle control 
                // is counter-clockwise. let no make such design
                float horizontalAngle = 180 - angle;
                GetAngle();
                // Here z is -cos(vertAngle), so the forward push shrinks as the ball is aimed
                // higher: at vertAngle 10, y ≈ 0.17 and z ≈ -0.98, and x comes from the swipe
                // alone.
                vectorForce = new Vector3(Mathf.Cos(Mathf.Deg2Rad * horizontalAngle), ySign*Mathf.Sin(Mathf.Deg2Rad *vertAngle), -Mathf.Cos(Mathf.Deg2Rad * vertAngle));
                                
                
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

    void thowBall(){
        if(!needCreateBall){
            // Force grows linearly with swipe speed; the defaults give 20 + 200 / 1 = 220, and
            // totalForce exposes the last value.
            float tmpForce = ( force + (velocity/velocityConst) ) ;
            totalForce = tmpForce;
            gobj.rigidbody.isKinematic = false;
            gobj.GetComponent<BallScript>().StartTimer();
            gobj.rigidbody.AddForce(vectorForce * tmpForce);
            // Adds a fixed spin about the world -x axis together with the push.
            gobj.rigidbody.AddTorque(Vector3.left * 150);
            gobj.audio.Play();
            startNewBallTime = Time.time;
            needCreateBall = true;
            hasThrow = true;

        }
    }
     
    bool Hit(Vector2 pos) {
        if (Camera.main == null)
            return false;

        // Presses are ignored while the destination camera is showing, so no new drag starts
        // during that view.
        if(mainCamera && mainCamera.active){
            Ray ray = Camera.main.ScreenPointToRay(pos);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100)) {
                if( ( (!needCreateBall) && hit.transform.name == lauchBase.transform.name)
                 || hit.transform.name == thowObjName){
                    return true;
                }
            }
        }
        return false;
    }

    void OnDrawGizmos(){
        Gizmos.DrawRay(transform.position,vectorForce);
    }
}
