// Stand-in for the ClockStone Audio Toolkit's AudioController and AudioObject: keeps what plays and the category volumes, plays no sound.
using System.Collections.Generic;
using UnityEngine;

/// <summary>One playing sound or music track, as AudioController.Play returns it.</summary>
public class AudioObject
{
    public string audioID { get; internal set; }
    public string category { get; internal set; }
    public bool isMusic { get; internal set; }
    public float volume { get; set; } = 1f;
    public float startTime { get; internal set; }
    public bool IsPlaying() { return AudioController.IsPlaying(this); }
    public void Stop() { AudioController.Stop(this); }
}

public class AudioController : MonoBehaviour
{
    public const string SoundCategory = "Sound";
    public const string MusicCategory = "Music";

    private static readonly object sync = new object();
    private static readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();
    private static readonly List<AudioObject> playing = new List<AudioObject>();
    private static AudioObject currentMusic;

    /// <summary>The controller object loaded from "Prefabs/Audio/AudioController", once one exists.</summary>
    public static AudioController Instance { get; private set; }

    public virtual void Awake() { if (Instance == null) Instance = this; }

    public virtual void OnDestroy() { if (Instance == this) Instance = null; }

    public static AudioObject Play(string audioID)
    {
        return Begin(audioID, SoundCategory, false);
    }

    /// <summary>Replaces the current music track.</summary>
    public static AudioObject PlayMusic(string audioID)
    {
        lock (sync)
        {
            if (currentMusic != null) playing.Remove(currentMusic);
            currentMusic = Begin(audioID, MusicCategory, true);
            return currentMusic;
        }
    }

    /// <summary>Stops the music; the fade has no sound to fade here, so it stops at once.</summary>
    public static bool StopMusic(float fadeOut = 0f)
    {
        lock (sync)
        {
            if (currentMusic == null) return false;
            playing.Remove(currentMusic);
            currentMusic = null;
            return true;
        }
    }

    public static bool Stop(string audioID, float fadeOut = 0f)
    {
        lock (sync)
        {
            int n = playing.RemoveAll(a => a.audioID == audioID);
            if (currentMusic != null && currentMusic.audioID == audioID) currentMusic = null;
            return n > 0;
        }
    }

    public static void StopAll(float fadeOut = 0f)
    {
        lock (sync) { playing.Clear(); currentMusic = null; }
    }

    public static bool IsPlaying(string audioID)
    {
        lock (sync) return playing.Exists(a => a.audioID == audioID);
    }

    public static void SetCategoryVolume(string name, float volume)
    {
        lock (sync)
        {
            categoryVolumes[name] = volume;
            foreach (var a in playing) if (a.category == name) a.volume = volume;
        }
    }

    /// <summary>1 for a category never set.</summary>
    public static float GetCategoryVolume(string name)
    {
        lock (sync) return categoryVolumes.TryGetValue(name, out float v) ? v : 1f;
    }

    /// <summary>What is playing now, oldest first (for tests and the host).</summary>
    public static List<AudioObject> GetPlayingAudioObjects()
    {
        lock (sync) return new List<AudioObject>(playing);
    }

    public static AudioObject CurrentMusic { get { lock (sync) return currentMusic; } }

    internal static bool IsPlaying(AudioObject a) { lock (sync) return playing.Contains(a); }

    internal static void Stop(AudioObject a)
    {
        lock (sync) { playing.Remove(a); if (currentMusic == a) currentMusic = null; }
    }

    private static AudioObject Begin(string audioID, string category, bool music)
    {
        lock (sync)
        {
            // A sound started again replaces its earlier play, so the list stays bounded by the ids.
            if (!music) playing.RemoveAll(a => a.audioID == audioID && !a.isMusic);
            var a = new AudioObject
            {
                audioID = audioID, category = category, isMusic = music,
                volume = GetCategoryVolume(category), startTime = Time.time
            };
            playing.Add(a);
            return a;
        }
    }
}
