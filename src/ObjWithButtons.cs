using UnityEngine;

/// <summary>
/// Option controller base. ButtonPressed receives the tapped object's name and does nothing here.
/// </summary>
public class ObjWithButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
    public virtual void ButtonPressed(string name) {
    }
	// Update is called once per frame
	void Update () {
	}
}
