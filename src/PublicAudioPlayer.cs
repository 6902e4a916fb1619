/*
 * Static front end over AudioController for sounds and music. The first call to Init or Instance
 * creates a GameObject named PublicAudioPlayer holding this component, and its Awake instantiates
 * the AudioController prefab as a child. For this reason the play and stop methods call Init
 * before using AudioController. The static isPlaySound and isPlayMusic switches gate playback, and
 * backMusicName remembers the last requested track so it can be resumed.
 */
using UnityEngine;
using ProtoTable;

public class PublicAudioPlayer : MonoBehaviour
{
    public static float soundVolume = 1.0f;
    public static float musicVolume = 0.7f;

    /// <summary>
    /// 播放声音的总开关
    /// </summary>
    public static bool isPlaySound = true;
    /// <summary>
    /// 播放音乐的总开关
    /// </summary>
    public static bool isPlayMusic = true;
    public static string backMusicName = string.Empty;


    public void OnApplicationQuit()
    {
        MDebug.Log(name + "-----OnApplicationQuit:");

        // Once the object is destroyed, _instance compares equal to null, so a later Instance
        // access builds a new one.
        Destroy(gameObject);
    }
    private static PublicAudioPlayer _instance;
    public static PublicAudioPlayer Instance
    {
        get
        {
            if (_instance == null)
            {

                container = new GameObject();
                container.name = "PublicAudioPlayer";
                _instance = container.AddComponent<PublicAudioPlayer>();
            }
            return _instance;
        }
    }
    static GameObject container;

    public void Awake()
    {
        // Runs during AddComponent in Instance, so the AudioController child exists before
        // Instance returns.
        GameObject tempGo = (GameObject)MResFactory.loadRes("Prefabs/Audio/AudioController", gameObject.name, MResFactory.AssetExt.prefab);

        GameObject tmepObj = Instantiate(tempGo) as GameObject;

        MNGUITools.AddChild(gameObject, tmepObj);
    }

    public static PublicAudioPlayer Init()
    {

        PublicAudioPlayer pap = Instance;

        return pap;
    }

    public static AudioObject PlaySound(string name)
    {
        // The ban is checked before Init, so a banned call returns null without creating the
        // player.
        if (PublicDataManager.Instance.banSoundPlay)
            return null;
        Init();
        if (isPlaySound == false)
        {
            return null;
        }
        // The category volume is reapplied on every play, so a change to soundVolume takes effect
        // on the next sound.
        AudioController.SetCategoryVolume("Sound", soundVolume);

        return AudioController.Play(name);
    }
    public static void PlaySkill(int skillID, int stageIndex)
    {
        // skillID 12 and stageIndex 3 give the sound name Skill12-3.
        string name = "Skill" + skillID + "-" + stageIndex;
        PlaySound(name);
    }
    public static void PlayDefaultSound(MPropties.DefaultSoundID id)
    {
        string tag = string.Empty;

        switch (id)
        {
            case MPropties.DefaultSoundID.success:
                tag = "ButtonSuccess";
                break;
            case MPropties.DefaultSoundID.faild:
                tag = "ButtonFaild";
                break;
        }
        PlaySound(tag);
    }
    public static void PlayMusic(int id)
    {
        Init();
        if (!isPlayMusic)
        {
            return;
        }

        AudioController.SetCategoryVolume("Music", musicVolume);
        // A track that is already playing is not restarted; id 3 names music_3.
        if (!AudioController.IsPlaying("music_" + id))
        {
            AudioController.PlayMusic("music_" + id);
        }
        // Recorded only when music is enabled, because the early return skips it.
        backMusicName = "music_" + id;
    }
    public static void PlayMusic(string name)
    {
        Init();
        if (!isPlayMusic)
        {
            return;
        }

        AudioController.SetCategoryVolume("Music", musicVolume);
        if (!AudioController.IsPlaying(name))
        {
            AudioController.PlayMusic(name);
        }
        backMusicName = name;
    }
    public static void StopSound(string name)
    {
        Init();
        AudioController.Stop(name);
    }

    public static void StopMusic()
    {
        Init();
        AudioController.StopMusic(0.3f);
    }

    public static void StopAll()
    {
        Init();
        AudioController.StopAll();
    }

    /// <summary>
    /// 关闭背景音乐
    /// </summary>
    public static void CloseMusic()
    {
        Init();
        // Stops the current track before clearing the switch; CloseSound only clears its own
        // switch and leaves playing sounds alone.
        StopMusic();
        isPlayMusic = false;
    }
    /// <summary>
    /// 关闭音效
    /// </summary>
    public static void CloseSound()
    {
        Init();
        isPlaySound = false;
    }
    /// <summary>
    /// 开启背景音乐
    /// </summary>
    public static void OpenMusic()
    {
        Init();
        // Only re-enables music; nothing plays until a later PlayMusic call, unlike
        // OpenMusicAndPlay, which restarts backMusicName.
        isPlayMusic = true;
    }
    /// <summary>
    /// 开启背景音乐
    /// </summary>
    public static void OpenMusicAndPlay()
    {
        Init();
        isPlayMusic = true;
        PlayMusic(backMusicName);
    }
    /// <summary>
    /// 开启音效
    /// </summary>
    public static void OpenSound()
    {
        Init();
        isPlaySound = true;
    }
}
