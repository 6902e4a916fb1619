/*
 * Turns the object around its Y axis while the first touch moves, scaled by Mouse X input and
 * frame time.
 */
using UnityEngine;

public class DragRotateObj : MonoBehaviour
{
	public Camera mainCamera = null;

	bool isToRotate = false;

	void Update()
	{
		if (Input.touchCount > 0) 
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				DragRotate();
			}
		}
	}

	private void DragRotate()
	{
		float dis =200f * Time.deltaTime * Input.GetAxis("Mouse X");
		transform.Rotate(0f, -dis, 0f);
	}
}
