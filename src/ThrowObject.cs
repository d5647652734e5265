/*
 * Every throwInterval seconds, clones activeObject at its saved start position and launches the
 * clone toward negative Z with a partly random force. A swipe or drag is also measured, and its
 * angle and speed are stored in public fields. When camera following is on, the main camera eases
 * toward the newest clone and hands over to destCamera once the clone passes startDestCameraAtZ.
 */
using UnityEngine;

public class ThrowObject : MonoBehaviour {
	public float force=5;
	public float vertForceConst=1;
	public float vertAngle=10;
	public float vertForce=10;
	public Transform activeObject;
	public Vector3 origLocation;
	public GameObject ramp;
	public AudioClip audioHitBall;
	public Vector3 hitLocation;
	float lastTime;
	public float throwInterval=3;
	
	public Vector2 firstPoint;
	public Vector2 lastPoint;
	public Vector3 vectorForce;
	public float tan;
	public float angle;
	public float maxVelocity=200;
	float distance;
	public float startTime;
	public float endTime;
	public float totalTime;
	public float velocity;
	public float adjConst=1;
	public bool allowCamFollow;
	public bool start_kinematic;
	
	public Camera mainCamera;
	public Camera destCamera;
	public float startDestCameraAtZ=-7;
	public float smooth = 1;
	
	bool isBegan=false;
	Time timeCount;
	int frameCnt=0;
	
	bool hasThrow=false;
	// The last copy thrown, which the camera follows.
	Transform newObj;
	// Use this for initialization
	
	
	void Awake() {	

		
		lastTime=Time.time;
	}
	
	void Start () {
		if(start_kinematic){
			activeObject.rigidbody.isKinematic=true;
		}
		if(activeObject)
		{
			// Clones spawn at this saved position, not wherever activeObject later moves.
			origLocation=activeObject.transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// Both follow the last copy thrown while it is there.
		if(hasThrow && allowCamFollow && newObj)
		{
			// The camera closes Time.deltaTime*smooth of the remaining gap each frame, about 1/60
			// at 60 fps with smooth 1. The target is one unit toward negative Z from the clone.
			mainCamera.transform.position = Vector3.Lerp( mainCamera.transform.position, newObj.position-Vector3.forward, Time.deltaTime * smooth);	
			
		}
		if(hasThrow && allowCamFollow && mainCamera.active && newObj)
		{
			// This runs only while mainCamera is active, so the handover happens once.
			if(newObj.position.z<startDestCameraAtZ)
			{
				destCamera.active=true;
				mainCamera.active=false;
			}
		}
		
		if(!isBegan){
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) {
				firstPoint=Input.mousePosition;
				startTime=Time.time;
				isBegan=true;
			}	
		}
		else{
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)  || Input.GetMouseButtonUp(0)){
				lastPoint=Input.mousePosition;
				isBegan=false;
				// A press and release at the same point is not a swipe and leaves the previous
				// results in place.
				if(firstPoint==lastPoint)return;

				if(lastPoint.x==firstPoint.x)angle=90;
				// Example: from (100,100) to (140,140), tan is 1 and the angle is 45 degrees.
				tan=(lastPoint.y-firstPoint.y)/Mathf.Abs((lastPoint.x-firstPoint.x));
				// Swipes to the left are mirrored, so 30 degrees becomes 150.
				angle= Mathf.Atan(tan)*Mathf.Rad2Deg;
				if(lastPoint.x<firstPoint.x)angle=90+(90-angle);

				distance=Vector2.Distance(firstPoint,lastPoint);
				endTime=Time.time;
				totalTime=endTime-startTime;
				// Speed is in pixels per second: 200 pixels in 0.5 seconds gives 400, which is
				// then capped at maxVelocity.
				velocity=distance/totalTime;
						if(velocity>maxVelocity)velocity=maxVelocity;
						
				if(vertAngle>90)vertAngle=90;
				float vertForceAngle=180-angle;
				
				float vForceZ=force*velocity/2*adjConst;
			}		
		}
		
		
		if(Time.time>(lastTime+throwInterval)){
			// Integer Random.Range excludes the upper bound, so x runs from -3 to 2, y from -2 to
			// 4 and z from -1 to 3.
			int x=Random.Range(-3,3);
			int y=Random.Range(-2,5);
			int z=Random.Range(-1,4);
			// Example: with x 1, y 0, z 0, vertForce 10, force 5 and adjConst 1, the force is
			// (1,10,-5).
			Vector3 force_v3= new Vector3(x*adjConst,(vertForce+y)*adjConst,-(force+z)*adjConst);
			vectorForce=force_v3;
			// Each throw adds a new copy and leaves earlier copies in the scene, while newObj
			// tracks only the latest one.
			newObj=(Transform)Instantiate(activeObject, origLocation, Quaternion.identity);
			// The clone is made dynamic because the template may have been set kinematic at start.
			newObj.rigidbody.isKinematic=false;
			newObj.rigidbody.AddForce(force_v3);
			newObj.audio.Play();
			hasThrow=true;
			
			lastTime=Time.time;			
		}
	}
    void OnDrawGizmos()
    {

        // In the editor, draws the last launch force as a ray from this object's position.
        Gizmos.DrawRay(this.transform.position, vectorForce);

    }
}
