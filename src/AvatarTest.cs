/*
 * Draws a 100-by-100 immediate-mode GUI area at (10,10) with two rows, each a label followed by a
 * text field editing stringToEdit.
 */
using UnityEngine;

public class AvatarTest : MonoBehaviour {
	public string stringToEdit = "Hello World";
	
	void OnGUI() {
		GUILayout.BeginArea(new Rect(10,10,100,100));
		GUILayout.BeginHorizontal();	
			GUILayout.Label ("角色性别：");
			// TextField caps input at 10 characters, and the text it returns replaces stringToEdit
			// on every GUI pass.
			stringToEdit = GUILayout.TextField(stringToEdit,10);
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();	
		GUILayout.Label ("主体规格：");
		stringToEdit = GUILayout.TextField(stringToEdit,10);
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}
}
