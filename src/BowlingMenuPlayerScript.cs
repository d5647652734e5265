using UnityEngine;

/// <summary>
/// Empty behaviour; the main menu only holds a reference to it.
/// </summary>
public class BowlingMenuPlayerScript : MonoBehaviour {
}
