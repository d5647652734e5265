/*
 * Shows whichever of two landscape buttons matches the screen orientation held by the scene's
 * Manager object, and switches the orientation when the shown button is pressed. Awake picks the
 * starting button. ButtonPressed, called with a button's name, swaps the buttons and asks Manager
 * for the opposite orientation.
 */
using UnityEngine;

public class ScreenOrientationScript : ObjWithButtons {
    public Transform landscapeLeftButton;
    public Transform landscapeRightButton;
    
    private Manager manager;
    
    // Use this for initialization
    void Start () {
	}

    void Awake() {
        GameObject go = GameObject.Find("Manager");
        if (go) {
            manager = go.GetComponent<Manager>();
            // Any orientation other than LandscapeLeft, or a Manager object lacking the component,
            // shows the right button; with no Manager object neither button changes.
            if (manager && manager.GetScreenOrientation()==ScreenOrientation.LandscapeLeft) {
                landscapeLeftButton.gameObject.active = true;
                landscapeRightButton.gameObject.active = false;
            }
            else {
                landscapeLeftButton.gameObject.active = false;
                landscapeRightButton.gameObject.active = true;
            }
        }
    }

    public override void ButtonPressed(string name) {
        if (!manager) {
            GameObject go = GameObject.Find("Manager");
            if (go) {
                manager = go.GetComponent<Manager>();
            }
        }

        // Pressing the LandscapeLeft button, shown while the screen is left, requests
        // LandscapeRight and reveals the other button.
        if (name == "LandscapeLeft") {
            landscapeLeftButton.gameObject.active = false;
            landscapeRightButton.gameObject.active = true;
            if (manager) { 
                manager.SetScreenOrienation(ScreenOrientation.LandscapeRight);
            }
            
        }
        else if (name == "LandscapeRight") {
            landscapeLeftButton.gameObject.active = true;
            landscapeRightButton.gameObject.active = false;
            if (manager) { 
                manager.SetScreenOrienation(ScreenOrientation.LandscapeLeft);
            } 
        }
    }

    // Update is called once per frame
    void Update () {
	}
}
