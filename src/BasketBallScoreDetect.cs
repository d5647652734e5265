using UnityEngine;

public class BasketBallScoreDetect : MonoBehaviour {
    public Transform target_1;
    public Transform target_2;

    public BasketBall2DPlayer playerScript;

    public bool isLeft = true;

    void Start() {
    }
    void Update () {
	
	}

    void OnTriggerEnter(Collider other) {
        // Objects are matched by name, not reference, and && binds tighter than ||, so each null
        // target simply drops its own match.
        if (target_1 && other.transform.name == target_1.name 
         || target_2 && other.transform.name == target_2.name) {
            if (playerScript) {
                // target_1 earns 1 point and target_2 earns 2; if both targets share a name,
                // target_1 wins and scores 1.
                int score = target_1 && other.transform.name == target_1.name ? 1 : 2;
                // isLeft picks which side gets the points.
                if (isLeft)
                {
                    playerScript.IncreaseScoreLeft(score);
                }
                else
                {
                    playerScript.IncreaseScoreRight(score);
                }
            }
        }
    }
}
