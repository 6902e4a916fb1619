/*
 * Logs a marker on start, then lists the files directly in MABundleManager.CanWritePath and logs
 * each path whose text after its last dot occurs within ".txt", such as "save.txt".
 */
using UnityEngine;

public class LKTest : MonoBehaviour
{
    public float MoveXS = 1;

    public float SFXS = 25;

    private Vector3 deltaPosition;
    private Vector3 rotation;

    private bool newPivot;

    public Shader[] MyShader;
    void Start()
    {
        MDebug.Log("12222");
        string[] files = System.IO.Directory.GetFiles(MABundleManager.CanWritePath);

        foreach (string path in files)
        {
            string extension = path.Substring(path.LastIndexOf(".") + 1);
            if (".txt".IndexOf(path.Substring(path.LastIndexOf(".") + 1)) > -1)
            {
                MDebug.Log(path);
            }
        }
    }
}
