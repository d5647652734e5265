using UnityEngine;

public class InstructionScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Start overwrites any text set before the first frame.
		string _str="Increase the bounciness of \n the ball";
		gameObject.guiText.text=_str;
	}
	
	public void SetText(string str)
	{
		gameObject.guiText.text=str;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
