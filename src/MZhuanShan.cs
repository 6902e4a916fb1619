/*
 * Lets a drag move the target transform vertically within bounds. Each frame, Move eases toward
 * the target's height, and Move and Move1 turn by an amount tied to Move's local height. InitPan
 * snaps the target onto Move and stores both starting yaws; it runs on Start and again when the
 * panel re-enables this component.
 */
using UnityEngine;

public class MZhuanShan : MonoBehaviour {

	public Transform target;
	public Transform Move;
	public Transform Move1;
	public float P=0.002f;
	public float PMax=150f;

	public float PMin=-500;
	public float PRTemp=1.3f;
	public float smoothTime = 0.3f;
	private Vector3 velocity = Vector3.zero;
	private float yVelocity;
	private float MoveRY;
	private float Move1RY;
	public static new string ModuleName = "mzhuanshan_lua";
	/// <summary>
	/// A horizontal drag moves the target: P 0.002 with delta.x 100 moves it -0.2 along its own y.
	/// Reaching a bound pulls it 10 back inside, e.g. 150 becomes 140.
	/// </summary>
	void OnDrag (Vector2 delta){
		
		
		if (Util.LuaToTakeOver (ModuleName + ".OnDrag", new object[]{ gameObject, delta }))
			return;

		if (target.localPosition.y > PMin && target.localPosition.y < PMax) {

			target.Translate (new Vector3 (0, -P, 0) * delta.x);
		}
		if (target.localPosition.y <= PMin) {
			target.localPosition = new Vector3 (target.localPosition.x, (float)(PMin+10), target.localPosition.z);
		} else if (target.localPosition.y >= PMax) {
			target.localPosition = new Vector3 (target.localPosition.x, (float)(PMax-10), target.localPosition.z);
		}
	}

	void Start () {
		
		if (Util.LuaToTakeOver (ModuleName + ".Start", new object[]{ gameObject }))
			return;

		InitPan ();
	}

	public void InitPan(){
		
		if (Util.LuaToTakeOver (ModuleName + ".InitPan", new object[]{ gameObject }))
			return;

		target.position = Move.position;
		MoveRY=Move.localRotation.eulerAngles.y;
		Move1RY=Move1.localRotation.eulerAngles.y;
	}
	
	void Update () {
		float aMax;
		// SmoothDamp eases Move's world height toward the target over about smoothTime seconds,
		// keeping yVelocity between frames.
		aMax = Mathf.SmoothDamp (Move.position.y, target.position.y, ref yVelocity, smoothTime);


		Move.position = new Vector3 (Move.position.x, aMax, Move.position.z);
		// The yaw offset grows as Move drops below local height 150: at height 20, (150-20)/1.3 =
		// 100 degrees less than MoveRY.
		Move.localRotation=Quaternion.Euler(new Vector3(Move.localRotation.x, MoveRY-(150f-Move.localPosition.y)/PRTemp,Move.localRotation.z));
		Move1.localRotation=Quaternion.Euler(new Vector3((float)-90, Move1RY-(150f-Move.localPosition.y)/PRTemp,0));
	}
}
