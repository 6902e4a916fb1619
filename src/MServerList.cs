using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds role items and applies them in LateUpdate rather than when they are set.
/// </summary>
public class MServerList : MonoBehaviour
{
    /// <summary>
    /// 显示服务器条目
    /// </summary>
    public GameObject goTemple;

    /// <summary>
    /// 信息
    /// </summary>
    MRoleInfo[] items;

    /// <summary>
    /// 分屏，大于5个角色显示
    /// </summary>
    List<MPlayerIcon> listPlayer;

    /// <summary>
    /// 是否需要更新
    /// </summary>
    public static bool IsUpdateList = false;


    #region Film
    /// <summary>
    /// 显示页数
    /// </summary>
    int iPageNums;


    /// <summary>
    /// 当前选择页数
    /// </summary>
    int iPageCurrent;


    bool isUpdate = false;

    /// <summary>
    /// 更新列表
    /// </summary>
    /// <param name="itemsUpdate"></param>
    public void UpdateList(MRoleInfo[] itemsUpdate)
    {

        // Refreshes the grid before the new items are stored.
        MNGUITools.UpdateGrid(base.gameObject, true);
        this.items = null;
        this.items = itemsUpdate;
        // Only sets a flag, so the list is rebuilt in the next LateUpdate on the main thread.
        isUpdate = true;
    }
    /// <summary>
    /// 如果游戏客户端有本地化数据的话，用本地角色信息初始化列表
    /// </summary>
    public void InitFromLocal()
    {
        // Copies the local role list into an array, so later changes to that list do not affect
        // it.
        this.UpdateList(MRoleInfo.Paners.ToArray());
    }

    void Start()
    {
        MNGUITools.HiddenObject(goTemple);
    }

    public void OnDisable()
    {
        MNGUITools.UpdateGrid(base.gameObject, true);
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    public void UpdateRole()
    {
        if (listPlayer == null)
            return;
    }

    /// <summary>
    /// 翻页
    /// </summary>
    /// <param name="isLeft"></param>
    void PageRoll(bool isLeft)
    {
    }

    /// <summary>
    /// 更新信息
    /// </summary>
    void LateUpdate()
    {
        if (isUpdate)
        {
            // Clears the flag first, so each UpdateList call is applied at most once.
            isUpdate = false;


            MPlayerIcon mpIcon=null;
            if(listPlayer == null)
                listPlayer = new List<MPlayerIcon>(0);
        }
    }
    #endregion
}
