/*
 * Start records where the child pins pin_1 to pin_10 stand. CreateNewFrame then destroys whichever
 * of those children still exist and instantiates pinPrefab_1 copies at the recorded spots, so
 * Start must run before the first CreateNewFrame.
 */
using UnityEngine;

public class BowlingSetMenuScript : MonoBehaviour
{
	public Transform pinPrefab_1;
			
	private Transform pinPrefab;

	public int Count=10;
	bool isNewFrame;
	float startTime;

	float startNewSetTime;
	
	Vector3[] Locs;
	int prefab_number;

	void Awake() {
		Debug.Log("BowlingSetMenu created");	
	}
	
	// Use this for initialization
	void Start () {
		
		startTime=Time.time;				
		
		Locs = new Vector3[10];
		for ( int i=0; i < 10; i ++ ) {
			string name ="pin_" + (i + 1);
			Locs[i] = transform.Find(name).transform.position;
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
		
		// Create Pins
		CreatePins();
		
	}
	
	void CreatePins()
	{
		for ( int i=0; i < 10; i ++ ) {
			
			string name ="pin_" + (i + 1);
			Transform pin = Instantiate(pinPrefab_1, Locs[i], Quaternion.identity) as Transform;
			// Parenting and renaming each copy lets the next CreateNewFrame find and destroy it by
			// the same pin_N name.
			pin.parent = this.gameObject.transform;
			pin.name = name;
			
		}
		
	}	
	
	// Update is called once per frame
	void Update () {
			
	}	
	
}
