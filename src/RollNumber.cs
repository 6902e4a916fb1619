/*
 * Animates a slot-style digit roll with two stacked sprites. Update slides both down, and each
 * time IconsA reaches Icons' start height both snap back, Icons takes IconsA's sprite and IconsA
 * takes the next digit. StartRoll arms the roll, and when the swap count hits its target the roll
 * stops and the callback runs.
 */
using UnityEngine;

public class RollNumber : MonoBehaviour {
	public UISprite Icons;
	public UISprite IconsA;
	private float rollSpeed=0;
	private int rollingCount=0;
	public int rollingCountTarget;
	private int LotteryItemTypeCount=10;
	private float maxRollSpeed = 2f;
	private float minRollSpeed = 0.1f;
	private Vector3 originPos;
	private Vector3 originPosA;
	private float rollCount = 0;
	private string[] LotteryImageNames;
	private bool IsRolling;
    public GameEvent.OnRollNumberStop RollNumberCallBack;

	// Use this for initialization
	void Start () {
		this.rollCount = 3;
		this.IsRolling = false;
		this.originPos = this.Icons.transform.position;
		this.originPosA = this.IconsA.transform.position;
		this.Icons.enabled = true;
		this.IconsA.enabled = false;

        LotteryImageNames = new string[LotteryItemTypeCount];
        LotteryImageNames[0] = "S0";
        LotteryImageNames[1] = "S1";
        LotteryImageNames[2] = "S2";
        LotteryImageNames[3] = "S3";
        LotteryImageNames[4] = "S4";
        LotteryImageNames[5] = "S5";
        LotteryImageNames[6] = "S6";
        LotteryImageNames[7] = "S7";
        LotteryImageNames[8] = "S8";
        LotteryImageNames[9] = "S9";
		LotteryImageNames[0] = "S0";

	}
	
	// Update is called once per frame
	void Update () {
		if (IsRolling) {
			Icons.transform.Translate( Vector3.down*Time.deltaTime*rollSpeed);
			IconsA.transform.Translate( Vector3.down*Time.deltaTime*rollSpeed);
			Vector3 posA = IconsA.transform.position;
			if(posA.y<=originPos.y){
				Icons.transform.position = new Vector3(Icons.transform.position.x,originPos.y,Icons.transform.position.z);
				IconsA.transform.position = new Vector3(IconsA.transform.position.x,originPosA.y,IconsA.transform.position.z);
				rollingCount ++;
				Icons.spriteName = IconsA.spriteName;
				IconsA.spriteName = LotteryImageNames[(rollingCount+1)%LotteryItemTypeCount];
				// The speed drops by an equal share on each swap, so it goes from maxRollSpeed to
				// minRollSpeed over the whole run; for target 4 that is 34 swaps of 1.9/34 each.
				rollSpeed-= (maxRollSpeed-minRollSpeed)/(rollingCountTarget+LotteryItemTypeCount*rollCount);
			}
			// Three full cycles of ten digits are added before the target, so Icons ends on sprite
			// S(target mod 10); for 4, the 34th swap leaves S4.
			if(rollingCount == rollingCountTarget+LotteryItemTypeCount*rollCount){
				IsRolling = false;
				IconsA.enabled = false;
                RollNumberCallBack();
			}
		}
	}
	public void StartRoll(int MoveToNumber,GameEvent.OnRollNumberStop aCallback) {
        RollNumberCallBack = aCallback;
		rollingCountTarget = MoveToNumber;

		rollingCount=0;
		rollSpeed = maxRollSpeed;
		IsRolling = true;
		Icons.enabled = true;
		IconsA.enabled = true;
		
	}
}
