/*
 * Shows a timed firework. Each time the object is enabled it restarts its lifeTime countdown,
 * plays its sound if the Manager reports sound effects on, and shows and grows either the spare or
 * the strike label. Update hides the object and restores the label once the time runs out.
 */
using UnityEngine;

public class fireworkScript : MonoBehaviour {

    public float lifeTime = 3;
    private float creationTime;
    public Transform strikeLabel;
    public Transform spareLabel;
    public float scaleLabel = 1.5f;
    private Vector3 origVec;
    private bool isSpare = false;
    private Manager manager=null;

    public AudioClip sound;

	// Use this for initialization
	void Awake () {
        creationTime = Time.time;
        GameObject go = GameObject.Find("Manager");
        if(go){
            manager = go.GetComponent<Manager>();
        }
	}

    /// <summary>
    /// Call this before enabling the object, since OnEnable reads isSpare to choose the label.
    /// </summary>
    public void SetSpare(bool flag){
        if(flag){
            isSpare = true;
        } else {
            isSpare = false;
        }
    }

    void OnEnable(){
        creationTime = Time.time;
       
        if(sound && audio && manager && manager.SoundFxOn()){
            audio.PlayOneShot(sound);
        }
        if(strikeLabel && spareLabel){
            Transform tr;
            if(isSpare){
                tr = spareLabel;
            } else {
                tr = strikeLabel;
            }
            tr.gameObject.active = true;
            // The scale before the tween is saved so Update can restore it; only x and y grow, so
            // 2 becomes 3 over 1.5 s at the default scaleLabel.
            origVec = tr.transform.localScale;

            Vector3 orig = tr.transform.localScale;
            iTween.ScaleTo(tr.gameObject,
                           iTween.Hash("x", orig.x*scaleLabel,
                                       "y",orig.y*scaleLabel,
                                       "time",1.5,
                                       "transition","easeInExpo"));
        }
    }
	
	// Update is called once per frame
	void Update () {
        if(Time.time > creationTime + lifeTime){
            gameObject.active = false;
            if(strikeLabel && spareLabel){
                Transform tr;
                // The label shown in OnEnable is the one restored only if isSpare has not changed
                // since then.
                if(isSpare){
                    tr = spareLabel;
                } else {
                    tr = strikeLabel;
                }
                tr.transform.localScale = origVec;
                tr.gameObject.active = false;
            }
 
        }
	}
}
