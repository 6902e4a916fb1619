/*
 * After spawnDelay seconds, and then every spawnTime seconds, clones a random prefab from enemies
 * at this object's position and rotation and restarts every particle system among its children.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
	public GameObject[] enemies;
	public float spawnTime = 5;		// 每次刷新时间
	public float spawnDelay = 3;	// 等待多长时间（秒）再刷怪

	void Start ()
	{
		// Refers to Spawn by name, so renaming that method stops spawning without a compile error.
		InvokeRepeating("Spawn", spawnDelay, spawnTime);  //循环执行Spawn函数
	}

	void Spawn ()
	{
		// The int overload of Random.Range excludes the upper bound, so with 3 enemies the index
		// is 0, 1 or 2.
		int enemyIndex = Random.Range (0, enemies.Length);
		Instantiate (enemies[enemyIndex], transform.position, transform.rotation);
		ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem system in systems)
		{
			system.Play();
		}
	}
}
