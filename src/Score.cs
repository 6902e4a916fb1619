/*
 * Shows the score every frame and starts the player's taunt coroutine whenever the score differs
 * from the previous frame's value.
 */
using UnityEngine;

public class Score : MonoBehaviour {

	public int score;//分数
	PlayerControl playerControl;
	int previousScore;

	void Awake () {
		playerControl = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerControl> ();
	}

	void Update () {
		guiText.text = "Score: " + score;//分数的变换

		// previousScore starts at 0, so a nonzero starting score also causes a taunt on the first
		// frame.
		if(previousScore != score) {//上一个分数，如果上一个和当前分数不一样
			playerControl.StartCoroutine(playerControl.Taunt());//主角取消角色的挑衅（比上一个分数高１，分数就会加１）
		}

		previousScore = score;//再赋值
	}
}
