// Stand-in for Enemy of the Unity 2D platformer sample's scripts (which no registry serves): an enemy that a rocket hurts.
using UnityEngine;

/// <summary>
/// An enemy with HP hit points: each Hurt takes one, and at 0 it dies (its object is removed).
/// </summary>
public class Enemy : MonoBehaviour
{
    public int HP = 2;

    private bool dead;

    public bool IsDead => dead;

    public void Hurt()
    {
        if (dead)
        {
            return;
        }
        HP--;
        if (HP <= 0)
        {
            Death();
        }
    }

    void Death()
    {
        dead = true;
        HP = 0;
        Destroy(gameObject);
    }
}
