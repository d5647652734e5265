/*
 * Removes its object lifeTime seconds after Awake. When destroyedAfterCollided is set, the
 * countdown starts only at a collision made after the object has moved more than movedDetected on
 * some axis from where it was at Awake, and each such collision restarts the countdown. Every
 * collision also plays any attached audio at full volume.
 */
using UnityEngine;

public class TimeOutDestroy : MonoBehaviour {

    public float lifeTime = 3;
    private float creationTime;

    public bool destroyedAfterCollided = false;
    private bool isCollided = false;
    public Vector3 movedDetected = new Vector3(0.5f,0.5f,0.5f);
    private Vector3 originalPos;

	// Use this for initialization
	void Awake () {
        creationTime = Time.time;
        originalPos = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        if(destroyedAfterCollided){
            if(isCollided && Time.time > creationTime + lifeTime){
                Destroy(gameObject);
            }
        } else if(Time.time > creationTime + lifeTime){
            Destroy(gameObject);
        }
	}

    void OnCollisionEnter(){
        if(destroyedAfterCollided){
            if(hasMoved()){
                creationTime = Time.time;
                isCollided = true;
            }
        }
        if(audio){
            audio.volume = 1f;
            audio.Play();
        }
    }
    

    /// <summary>
    /// With the default 0.5 per axis, a shift of 0.6 on x alone is enough.
    /// </summary>
    private bool hasMoved(){
        if(Mathf.Abs(originalPos.x - gameObject.transform.position.x)>movedDetected.x ||
           Mathf.Abs(originalPos.y - gameObject.transform.position.y)>movedDetected.y ||
           Mathf.Abs(originalPos.z - gameObject.transform.position.z)>movedDetected.z
           )
        {
            return true;
        } else {
            return false;
        }
    }
}
