/*
 * Turns a press on this object into a menu selection. Update polls for a new touch or left click,
 * and Hit casts a ray from the main camera. On a hit, iTween grows the object and then returns it.
 * isHit and startTime block further presses until waitTime has passed, and then the object's name
 * goes to menu.ObjectTouched.
 */
using UnityEngine;

[RequireComponent (typeof (Camera))]
public class MenuObjectTouch : MonoBehaviour {
    public MainScreenScript menu;
    public float scaleFactor = 1.2f; // 二乗でなく1乗で
    public Vector3 origScale;
    public float waitTime;
    private float startTime;
    private bool isHit;

    // Use this for initialization
    void Start () {
        origScale = gameObject.transform.localScale;
        isHit = false;
        // Time.time stands still at timeScale 0, so this keeps the waitTime countdown from
        // stalling if an earlier screen left the game paused.
        Time.timeScale = 1;
    }
    
    // Update is called once per frame
    void Update () {
        if (!isHit) {
            if ( Input.touchCount > 0 &&
                 Input.GetTouch(0).phase == TouchPhase.Began 
                 || Input.GetMouseButtonDown(0)) {
                

                if (Hit(Input.mousePosition)) {
                    Vector3 scale = gameObject.transform.localScale;
                    // Only x and y grow: with localScale (1,1,1) and scaleFactor 1.2 the target is
                    // (1.2,1.2,1).
                    iTween.ScaleTo(gameObject,iTween.Hash(
                        "x", scale.x * scaleFactor, 
                        "y", scale.y * scaleFactor,
                        "time", 0.5,
                        "transition", "easeInExpo"
                        ));
                    iTween.ScaleFrom(gameObject, iTween.Hash(
                        "x", origScale.x,
                        "y", origScale.y,
                        "time", 0.5,
                        "transition", "easeInExpo",
                        "delay", 0.5));
                    isHit = true;
                    startTime = Time.time;
                } 
            } 
        } 
        if (isHit && Time.time > startTime + waitTime) {
            isHit = false;
            menu.ObjectTouched(gameObject.name);
        }
	}

    bool Hit(Vector2 pos) {
        if (Camera.main == null) {
            return false;
        }
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit;
        // Only the nearest collider within 100 units counts, so another object in front of this
        // one blocks the hit.
        if (Physics.Raycast(ray, out hit, 100)) {
            if (hit.transform == gameObject.transform) {
                return true;
            }
        }
        return false;
    }

}
