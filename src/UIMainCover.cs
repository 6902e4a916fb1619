/*
 * When disabled, destroys every child of root and then asks MNGUITools to release unused
 * resources.
 */
using UnityEngine;

/// <summary>
/// 特效存放
/// </summary>
public class UIMainCover : MonoBehaviour
{


    public GameObject root;
    void OnEnable()
    {
    }
   
    void OnDisable()
    {
        MNGUITools.DestroyChildren(root);
        MNGUITools.ReleaseUnUseRes();
    }

}
