// Stand-in for PlayerControl of the Unity 2D platformer sample's scripts (which no registry serves): the player's taunt.
using System.Collections;
using UnityEngine;

/// <summary>
/// The player: Taunt (run as a coroutine when the score changes) waits tauntDelay seconds and then
/// taunts once, counted in Taunts; a taunt asked for while one is waiting is dropped.
/// </summary>
public class PlayerControl : MonoBehaviour
{
    public float tauntDelay = 1f;

    private bool isTaunting;

    public int Taunts { get; private set; }

    public IEnumerator Taunt()
    {
        if (isTaunting)
        {
            yield break;
        }
        isTaunting = true;
        yield return new WaitForSeconds(tauntDelay);
        Taunts++;
        isTaunting = false;
    }
}
