using UnityEngine;

public class SecondLevelMenuScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI () {
		
		
	
		if (GUI.Button(new Rect(Screen.width-100,5,100,50), "Load screen")){
			// Level 0 is the first scene in the build settings.
			Application.LoadLevel(0);
		}
		
		
	}
}
