using UnityEngine;

public class Rocket : MonoBehaviour {

	public GameObject explosion;//爆炸

	// Use this for initialization
	void Start () {
		// Lifetime cap: a rocket that hits nothing is removed after 2 seconds.
		Destroy(gameObject,2);//火箭飞2秒就销毁了
	}

	void OnExplode () {
		Quaternion randomRotation = Quaternion.Euler(0,0,Random.Range(0f,360f));//quaternion 四维数
		Instantiate(explosion,transform.position,randomRotation);//爆炸
	}

	void OnTriggerEnter2D (Collider2D col) {//新的碰撞检测
		if(col.tag == "Enemy") {//敌人
			col.gameObject.GetComponent<Enemy>().Hurt();//让他受到伤害
			OnExplode();//火箭爆炸
			Destroy(gameObject);//销毁消毁
		}
		else if(col.tag == "BombPickup") {//如果碰到了炸弹，那炸弹会爆炸
			col.gameObject.GetComponent<Bomb>().Explode();//爆炸
			// The whole bomb hierarchy from its root is removed, not just the collider's object.
			Destroy(col.transform.root.gameObject);//炸弹销毁，从跟对象开始算起
			Destroy(gameObject);//火箭销毁
		}
		else if(col.gameObject.tag != "Player") {//如果被其他碰到了，爆炸另外处理
			OnExplode();
			Destroy(gameObject);
		}
	}

}
