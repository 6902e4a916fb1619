/*
 * Holds one server-list entry: name, ID, status text and the role name on that server. IsLastLogin
 * marks the entry whose ID matches the server ID saved in UserConfig.
 */
using UnityEngine;

public class MServerInfo
{
    /// <summary>
    /// 角色ID
    /// </summary>
    public int RoleID;
    /// <summary>
    /// ture:最后一次登陆
    /// </summary>
    bool isLast;
    /// <summary>
    /// 服务器名字
    /// </summary>
    private string sName;
    /// <summary>
    /// 服务器ID
    /// </summary>
    private short sId;


    /// <summary>
    /// 服务器状态,繁忙，正常，高亮
    /// </summary>
    private string sState;

    /// <summary>
    /// 角色名字
    /// </summary>
    public string RoleName;
    /// <summary>
    /// 服务器信息
    /// </summary>
    /// <param name="sName">服务器名字</param>
    /// <param name="id">服务器Id</param>
    public MServerInfo(string sName,string sPlayer,string sStatus,short id)
    {
        MDebug.Log(sName+":"+sPlayer+":"+this.Status+":"+id);
        // The ID is set through the property, so its setter also logs the value.
        this.ID = id;
        this.Status = sStatus;
        this.RoleName = sPlayer;
        this.Name = sName;
       
    }
    /// <summary>
    /// 是否最后一次登陆记录
    /// </summary>
    public bool IsLastLogin
    {
        get
        {
            MDebug.Log("s:"+UserConfig.ServerID+" s1:"+this.ID);
            // A negative saved ServerID makes every entry return false; with saved ID 3, only the
            // entry whose ID is 3 returns true.
            if (UserConfig.ServerID>=0&&this.ID == UserConfig.ServerID)
                return true;
            return false;
        }
    }
    public string Name
    {
        get { return sName; }
        set { sName = value; }
    }
    public short ID
    {
        get { return sId; }
        set
        {
            MDebug.Log("ID:"+value);
            sId = value; }
    }
    /// <summary>
    /// 服务器状态,繁忙，正常，高亮
    /// </summary>
    public string Status
    {
        get { return sState; }
        set { sState = value; }
    }
    public override string ToString()
    {
        // This formats as name, colon, ID, for example "S1:3".
        return this.Name+":"+this.ID;
    }
}
