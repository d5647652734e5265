using UnityEngine;

/// <summary>
/// The set of ten pins, children named pin_1 to pin_10. It counts the pins still standing, rebuilds
/// them for each frame and, once the pins have had time to fall after a throw, has the game score
/// the ball.
/// </summary>
public class BowlingSetScript : MonoBehaviour
{
	public Transform pinPrefab_1;
	public Transform pinPrefab_2;
	
	private Transform pinPrefab;
	
	public BowlingScript bowlingScript;

	public int Count=10;
	public bool isStartCountingTime;
	float startTime;
	
	Vector3[] Locs;
	bool[] knocked = new bool[10];

	void Awake() {
		// The children give the spots; BowlingScript.Start then calls CreateNewFrame.
		pinPrefab = pinPrefab_1;
		Locs = new Vector3[10];
		for ( int i=0; i < 10; i ++ ) {
			string name ="pin_" + (i + 1);
			Locs[i] = transform.Find(name).position;
		}
	}
	
	/// <summary>
	/// pinPrefab_1 is the high-detail pin and pinPrefab_2 the low-detail one.
	/// </summary>
	public void SetHighGraphic(bool isHigh) {
		if ( isHigh ) {
			pinPrefab = pinPrefab_1;
		} else {
			pinPrefab = pinPrefab_2;
		}
	}
	
	public void CreateNewFrame() {
		
		for ( int i=0; i < 10; i ++ ) {
			string name ="pin_" + (i + 1);
			
			Transform pin = transform.Find(name);
			
			if ( pin ) {
				Destroy(pin.gameObject);
			}
			
		}
		
		for ( int i=0; i < 10; i ++ ) {
			
			string name ="pin_" + (i + 1);
			Transform pin = Instantiate(pinPrefab, Locs[i], Quaternion.identity) as Transform;
			pin.parent = this.gameObject.transform;
			pin.name = name;
			BowlingPinScript pinScript = pin.GetComponent<BowlingPinScript>();
			pinScript.bowlingSet = this;
			pinScript.SetPinNumber(i + 1);
		}
		
		Count = 10;
		knocked = new bool[10];
	}
	
	/// <summary>
	/// Stops or restarts the physics of the pins still standing.
	/// </summary>
	public void stopStartPhysics(bool stop) {
		for ( int i=0; i < 10; i ++ ) {
			Transform pin = transform.Find("pin_" + (i + 1));
			if ( pin && !knocked[i] ) {
				pin.rigidbody.isKinematic = stop;
			}
		}
	}
	
	/// <summary>
	/// Between the two balls of a frame: the pins left standing are stopped where they are, and
	/// their movement is measured from there.
	/// </summary>
	public void StablisePins() {
		for ( int i=0; i < 10; i ++ ) {
			Transform pin = transform.Find("pin_" + (i + 1));
			if ( pin && !knocked[i] ) {
				pin.rigidbody.velocity = Vector3.zero;
				pin.rigidbody.angularVelocity = Vector3.zero;
				pin.GetComponent<BowlingPinScript>().ResetVars();
			}
		}
	}
	
	public void Reduce(int pin) {
		knocked[pin - 1] = true;
		Count--;
	}
	
	public void StartCountingTime() {
		isStartCountingTime = true;
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// The ball is scored once the pins have had TimeWaitToCheckPins seconds to fall.
		if ( isStartCountingTime && Time.time > startTime + bowlingScript.TimeWaitToCheckPins ) {
			bowlingScript.RefreshResult();
			bowlingScript.CanCreateNewBall();
		}
	}
}
