using UnityEngine;

public class CommonScript : MonoBehaviour {

	/// <summary>
	/// Recursively sets every descendant, not only the direct children, before the group itself.
	/// </summary>
	public static void showGroupObject(bool shown, Transform aGroup) {
		foreach (Transform eachLabel in aGroup) {
			showGroupObject(shown, eachLabel);
			eachLabel.gameObject.active = shown;
		}
		
		aGroup.gameObject.active = shown;
	}
}
