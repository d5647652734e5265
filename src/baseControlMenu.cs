using UnityEngine;

public class baseControlMenu : MonoBehaviour {

    public Transform ground;
    public float speed = 1.5f;
    public float camSpeed = 1.5f;
    public float leftX = -17;
    public float rightX = 22;
    
    // Use this for initialization
	void Start () {
        // Keeps the device screen from dimming while this menu is active.
        iPhoneSettings.screenCanDarken = false;
	}
	
	// Update is called once per frame
	void Update () {
      
	}


}
