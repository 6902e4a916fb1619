using UnityEngine;

/// <summary>
/// Plays the legacy Animation clips of a role model (idle, run, attack2, flyin, dazuo ...). The
/// Animation sits on the model's root or, failing that, on a child.
/// </summary>
public static class PublicAnimationPlayer
{
    /// <summary>
    /// Plays clip from its start at normal speed.
    /// </summary>
    public static void PlayAnimation(Transform role, string clip)
    {
        PlayAnimation(role, clip, 1, 1f);
    }

    /// <summary>
    /// Plays clip at speed: iPlayMode 1 starts it at once from its beginning, 0 blends over from
    /// what is playing.
    /// </summary>
    public static void PlayAnimation(Transform role, string clip, int iPlayMode, float speed)
    {
        Animation ani = GetAnimation(role);
        if (ani == null || string.IsNullOrEmpty(clip))
        {
            return;
        }
        AnimationState state = ani[clip];
        if (state != null)
        {
            state.speed = speed;
        }
        if (iPlayMode == 0)
        {
            ani.CrossFade(clip);
        }
        else
        {
            ani.Stop();
            ani.Play(clip);
        }
    }

    /// <summary>
    /// Length of clip in seconds at its speed; 0 when the model has no such clip.
    /// </summary>
    public static float GetLength(Transform role, string clip)
    {
        Animation ani = GetAnimation(role);
        if (ani == null || string.IsNullOrEmpty(clip) || ani.GetClip(clip) == null)
        {
            return 0f;
        }
        AnimationState state = ani[clip];
        float speed = Mathf.Abs(state.speed);
        return speed > 0f ? state.length / speed : state.length;
    }

    public static bool IsPlaying(Transform role, string clip)
    {
        Animation ani = GetAnimation(role);
        return ani != null && !string.IsNullOrEmpty(clip) && ani.IsPlaying(clip);
    }

    private static Animation GetAnimation(Transform role)
    {
        if (role == null)
        {
            return null;
        }
        Animation ani = role.GetComponent<Animation>();
        if (ani == null)
        {
            ani = role.GetComponentInChildren<Animation>();
        }
        return ani;
    }
}
