/*
 * Keeps a pair of music on/off buttons in step with the music setting, with one button shown and
 * the other hidden. Awake reads the state from the scene's Manager object, or from PlayerPrefs
 * when no Manager object exists. ButtonPressed, called with a button's name, swaps the visible
 * button and tells Manager to store the setting and to start or stop the music.
 */
using UnityEngine;

public class MusicControlScript : ObjWithButtons {
    public Transform musicOnButton;
    public Transform musicOffButton;
    
    private Manager manager;
    
    // Use this for initialization
    void Start () {
	}

    void Awake() {
        GameObject go = GameObject.Find("Manager");
        if (go) {
            manager = go.GetComponent<Manager>();
            // A Manager object without the Manager component falls to the Off display, and when
            // music is on it starts playing right away.
            if (manager && manager.MusicOn()) {
                musicOnButton.gameObject.active = true;
                musicOffButton.gameObject.active = false;
                manager.PlayMusic();
            }
            else {
                musicOnButton.gameObject.active = false;
                musicOffButton.gameObject.active = true;
            }
        }
        else if (PlayerPrefs.HasKey("BasketBallMaxLevel")) {
            string defMusic = PlayerPrefs.GetString("Music");
            Debug.Log("In MusicControl : " + defMusic);
            // Only the exact string "true" shows On, and any other value shows Off.
            if (defMusic == "true") {
                musicOnButton.gameObject.active = true;
                musicOffButton.gameObject.active = false;
            }
            else {
                musicOnButton.gameObject.active = false;
                musicOffButton.gameObject.active = true;
            }
        }
    }

    public void SetMusicState(bool flg) {
        if (flg) {
            musicOnButton.gameObject.active = true;
            musicOffButton.gameObject.active = false;

        }
        else {
            musicOnButton.gameObject.active = false;
            musicOffButton.gameObject.active = true;
        }
    }

    public override void ButtonPressed(string name) {
        // Looked up again because Awake may have found no Manager; if it is still missing, only
        // the buttons change.
        if (!manager) {
            GameObject go = GameObject.Find("Manager");
            if (go) {
                manager = go.GetComponent<Manager>();
            }
        }

        // The name is the button that was showing, so pressing MusicOn turns music off and reveals
        // MusicOff.
        if (name == "MusicOn") {
            musicOnButton.gameObject.active = false;
            musicOffButton.gameObject.active = true;
            
            if (manager) { 
                manager.SetMusic(false);
                manager.StopMusic();
            }
            
        }
        else if (name == "MusicOff") {
            musicOnButton.gameObject.active = true;
            musicOffButton.gameObject.active = false;
            if (manager) { 
                manager.SetMusic(true);
                manager.PlayMusic();
            } 
        }
    }

    // Update is called once per frame
    void Update () {
	}
}
