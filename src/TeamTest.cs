/*
 * When clicked, shows in its label the platform-specific form of the streaming-assets path.
 */
using UnityEngine;

public class TeamTest : MonoBehaviour
{
    public UILabel Txt;

    public TeamTest()
    {

    }
    void OnClick() {
        Txt.text = GetPath();
    }
    private string GetPath()
    {
        string _path;
        switch (Application.platform)
        {
            // Android reads from inside the package through a jar:file URL, iOS uses the Raw
            // folder with no scheme, and other platforms use a file URL to streamingAssetsPath.
            case RuntimePlatform.Android:
                _path = "jar:file://" + Application.dataPath + "!/assets/";
                break;
            case RuntimePlatform.IPhonePlayer:
                _path = Application.dataPath + "/Raw/";
                break;
            default:
                _path = "file://" + Application.streamingAssetsPath + "/";
                break;
        }
        return _path;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.frameCount % 5 == 0)
        {
           
        }
    }
}
