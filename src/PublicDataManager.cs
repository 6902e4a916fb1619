using UnityEngine;

/// <summary>
/// Global resource paths and render settings shared by the role models, effects and battle screens.
/// The paths are Resources-relative prefixes: callers append the asset name and pass the matching
/// extension string to ResourcesLoader.
/// </summary>
public class PublicDataManager
{
    private static PublicDataManager mInstance;

    public static PublicDataManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new PublicDataManager();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Settings toggle "show skill effects"; UISysSet saves it as "IsShowEffect".
    /// </summary>
    public static bool openSkillEffect = true;

    //资源路径
    public string pathParticles = "Prefabs/Particles/";
    public string pathBattleMap = "Textures/BattleMap/";
    public string pathBattleUIElement = "Prefabs/BattleUI/";
    public string pathLocalVoice = "Sound/Voice/";

    //资源扩展名
    public string extension_prefab = ".prefab";
    public string extension_jpg = ".jpg";
    public string extension_anim = ".anim";
    public string extension_fbx = ".fbx";
    public string extension_xml = ".xml";

    //角色渲染
    public string roleShaderName = "Toon/Basic Outline";
    public Color[] roleMainColor = new Color[]
    {
        new Color(1f, 1f, 1f, 1f),
        new Color(0.85f, 0.85f, 0.85f, 1f),
        new Color(0.7f, 0.7f, 0.7f, 1f),
        new Color(0.55f, 0.55f, 0.55f, 1f),
        new Color(0.4f, 0.4f, 0.4f, 1f),
    };
    public Color roleOutlineColor = new Color(0f, 0f, 0f, 1f);
    public float roleViewBorderSize = 0.002f;

    //状态
    public bool banSoundPlay = false;
    public bool isEliteBattle = false;
    public int battleSampleIdx = 0;
}
