/*
 * Shows the angle rounded to a whole number in the GUIText, so 45.6 gives "46".
 */
using UnityEngine;

public class ShowAngle : MonoBehaviour {
	public void Display (float angle) {
		string str=string.Format("{0:F0}",angle);
		this.guiText.text=str;
	}
}
