using UnityEngine;

/// <summary>
/// Empty behaviour; it has no effect on the scene it is attached to.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
