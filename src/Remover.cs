/*
 * A kill-zone trigger that spawns a splash effect on anything entering it and destroys that
 * object. When the player enters, it also stops the camera follow, hides the health bar and
 * reloads the scene.
 */
using UnityEngine;
using System.Collections;

public class Remover : MonoBehaviour {

	public GameObject splash;

	void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.tag == "Player") {
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollow>().enabled = false;
            if (GameObject.FindGameObjectWithTag("HealthBar").activeSelf)
            {
                GameObject.FindGameObjectWithTag("HealthBar").SetActive(false);
            }
			Instantiate(splash,col.transform.position,transform.rotation);//主角补死亡特效
			Destroy(col.gameObject);//删除这对象，主角
			// The coroutine runs on this object, not on the destroyed player, so the two-second
			// wait still finishes and then reloads the current level.
			StartCoroutine("ReloadGame");
		}
		else {
			Instantiate(splash,col.transform.position,transform.rotation);
			Destroy(col.gameObject);
		}
	}

	IEnumerator ReloadGame () {
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel(Application.loadedLevel);
	}

}
