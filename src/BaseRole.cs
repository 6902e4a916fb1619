using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds role data only and has no behaviour of its own.
/// </summary>
public class BaseRole : MonoBehaviour
{
    /// <summary>
    /// This field hides the inherited Object.name. Through a BaseRole reference it reads this
    /// string, not the GameObject's name.
    /// </summary>
    public string name;//角色名称
    public int posId;//角色位置ID
    public int defPosId;//默认原始位置Id
    public int sex;//性别
    public int hp;//生命值
    public int hpMax;//最大生命值
    public long mercenaryId;//英雄id
    public int power;//战斗力
    public bool isBoss;//是否boss
    public int curRage;//当前怒气值

    public float lookSpeed = 1f;//视角旋转速度（每秒转动的度数）
    public float moveSpeed = 0.8f;//走动速度

    public RoleMoveDirection moveDirection;//行动方向
    public long normalSkillID;//技能ID
    public long rageSkillID;//怒气技能ID
    public string rageName;//怒气技能名称
    public int roleType;//角色类型
    public string hitSoundID = "0";	//10000 打击音效

    public List<int> att1KeyFrame = new List<int>();//第一攻击方法
    public List<int> att2KeyFrame = new List<int>();//第二攻击方法

    private int tempDamage;

    public int TempDamage
    {
        get { return tempDamage; }
        set { tempDamage = value; }
    }
}
