/*
 * Places itself once at another GUI text's position, offset slightly down and one unit back in z,
 * and then copies that text's string every frame.
 */
using UnityEngine;

public class ScoreShadow : MonoBehaviour {

	public GameObject guiCopy;

	void Awake () {
		Vector3 pos = transform.position;
		Vector3 otherPos = guiCopy.transform.position;
		// For a source at (0.5, 0.9, 0), the result is (0.5, 0.895, -1).
		pos = new Vector3 (otherPos.x, (guiCopy.transform.position.y - 0.005f), (guiCopy.transform.position.z - 1));//分数的位置
		transform.position = pos;
	}

	void Update () {
		guiText.text = guiCopy.guiText.text;//有点像影子的样子
	}
}
