using UnityEngine;

/// <summary>
/// A table of 3D text cells: each child holds a TextMesh and its name is the cell's key, such as
/// "ScoreText" or "cell_1_1".
/// </summary>
public class ScoreTableScript : MonoBehaviour {

	public void SetCellValue(string cell, string value) {
		Transform cellTransform = transform.Find(cell);
		cellTransform.gameObject.GetComponent<TextMesh>().text = value;
	}
}
