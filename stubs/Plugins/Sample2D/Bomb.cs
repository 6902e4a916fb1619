// Stand-in for Bomb of the Unity 2D platformer sample's scripts (which no registry serves): a bomb pickup that explodes.
using UnityEngine;

/// <summary>
/// Explode hurts every living enemy within bombRadius of the bomb and leaves the explosion effect,
/// if one is set. It explodes once.
/// </summary>
public class Bomb : MonoBehaviour
{
    public float bombRadius = 10f;
    public GameObject explosion;

    private bool exploded;

    public bool IsExploded => exploded;

    public void Explode()
    {
        if (exploded)
        {
            return;
        }
        exploded = true;
        Vector3 pos = transform.position;
        foreach (Enemy enemy in FindObjectsOfType<Enemy>())
        {
            if (!enemy.IsDead && Vector3.Distance(enemy.transform.position, pos) <= bombRadius)
            {
                enemy.Hurt();
            }
        }
        if (explosion != null)
        {
            Instantiate(explosion, pos, Quaternion.identity);
        }
    }
}
