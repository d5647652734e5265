/*
 * A pressable button that hit-tests against its own targetCamera and reports to an ObjWithButtons
 * controller. Update watches for a new touch or left click, Hit casts a ray, and a hit starts an
 * iTween grow-and-return animation. After waitTime the scale is reset and the object's name goes
 * to controller.ButtonPressed, so the GameObject name must match a string the controller tests,
 * such as MusicOn.
 */
using UnityEngine;

[RequireComponent (typeof (Camera))]
public class MusicOptScript : MonoBehaviour {
    public ObjWithButtons controller;
    public Camera targetCamera;
    public float scaleFactor = 1.2f; // 二乗でなく1乗で
    public Vector3 origScale;
    /// <summary>
    /// By default this matches the 0.5 s the grow tween takes, so the press is reported when the
    /// object reaches full size.
    /// </summary>
    public float waitTime = 0.5f;
    private float startTime;
    private bool isHit;

    // Use this for initialization
    void Start () {
        origScale = gameObject.transform.localScale;
        isHit = false;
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
            // Restoring the recorded scale means the next press grows from origScale rather than
            // from a partly tweened size.
            gameObject.transform.localScale = origScale;
            controller.ButtonPressed(gameObject.name);
        }
	}

    public bool Hit(Vector2 pos) {
        // A missing or inactive targetCamera makes every press miss.
        if ((targetCamera == null) || (!targetCamera.gameObject.active)) {
            return false;
        }
        Ray ray = targetCamera.ScreenPointToRay(pos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 100)) {
            if (hit.transform == gameObject.transform) {
                return true;
            }
        }
        return false;
    }

}
