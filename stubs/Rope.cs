// Stand-in for the rope asset, which is not rebuilt here: on Awake it takes its child links, in
// order, as its joints, then sends "AwakeAddon" to its own object, as the asset does for its
// add-ons.
using System.Collections.Generic;
using UnityEngine;

public class Rope : MonoBehaviour
{
	public enum RopeType { Prefab }

	public RopeType ropeType;
	public List<GameObject> ropeJoints = new List<GameObject>();

	void Awake() {
		ropeJoints.Clear();
		foreach (Transform link in transform)
			ropeJoints.Add(link.gameObject);
		gameObject.SendMessage("AwakeAddon");
	}
}
