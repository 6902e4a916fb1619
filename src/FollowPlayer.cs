using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
	public Vector3 offset = new Vector3(0,0,0);
	private Transform player;
	
	void Awake ()
	{
		// A Player-tagged object must exist at Awake, or the .transform access throws.
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	void Update ()
	{
		transform.position = player.position + offset;
	}
}
