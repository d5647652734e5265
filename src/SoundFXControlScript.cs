/*
 * Keeps a pair of sound-effect on/off buttons in step with the setting stored by the scene's
 * Manager object. Awake picks the starting button from Manager. ButtonPressed swaps the buttons
 * and stores the opposite setting, and nothing is played or stopped here.
 */
using UnityEngine;

public class SoundFXControlScript : ObjWithButtons {
    public Transform soundFXOnButton;
    public Transform soundFXOffButton;
    
    private Manager manager;
    
    // Use this for initialization
    void Start () {
	}

    void Awake() {
        GameObject go = GameObject.Find("Manager");
        if (go) {
            manager = go.GetComponent<Manager>();
            // A Manager object without the component shows Off; with no Manager object the buttons
            // keep their scene state.
            if (manager && manager.SoundFxOn()) {
                soundFXOnButton.gameObject.active = true;
                soundFXOffButton.gameObject.active = false;
            }
            else {
                soundFXOnButton.gameObject.active = false;
                soundFXOffButton.gameObject.active = true;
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

        // SoundOn is the button shown while effects are on, so pressing it turns them off and
        // reveals SoundOff.
        if (name == "SoundOn") {
            soundFXOnButton.gameObject.active = false;
            soundFXOffButton.gameObject.active = true;
            
            if (manager) { 
                manager.SetSoundFx(false);
            }
            
        }
        else if (name == "SoundOff") {
            soundFXOnButton.gameObject.active = true;
            soundFXOffButton.gameObject.active = false;
            if (manager) { 
                manager.SetSoundFx(true);
            }
            
        }
    }

    // Update is called once per frame
    void Update () {
	}
}
