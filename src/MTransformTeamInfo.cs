/*
 * Holds the display data for one role slot: an icon, an ID, a number, a slot state and six text
 * labels. The constructor copies its arguments into the properties. Each property is a plain
 * get/set over its backing field, with no checks.
 */
using UnityEngine;

public class MTransformTeamInfo
{

    public enum State
    {
        Open, Add, Close,
    }

    State sState;

    public State RoleState
    {
        get
        {
            return sState;
        }
        set
        {
            sState = value;
        }
    }

    Texture sRoleIcon;

    public Texture RoleIcon
    {
        get
        {
            return sRoleIcon;
        }
        set
        {
            sRoleIcon = value;
        }
    }

    short sID;

    public short ID
    {
        get
        {
            return sID;
        }
        set
        {
            sID = value;
        }
    }

    short sNumber;

    public short Number
    {
        get
        {
            return sNumber;
        }
        set
        {
            sNumber = value;
        }
    }
    /// <summary>
    /// The label properties below keep whatever string they are given, null included.
    /// </summary>
    string sLableAdvanced;

    public string LableAdvanced
    {
        get
        {
            return sLableAdvanced;
        }
        set
        {
            sLableAdvanced = value;
        }
    }
    string sLableFactions;

    public string LableFactions
    {
        get
        {
            return sLableFactions;
        }
        set
        {
            sLableFactions = value;
        }
    }
    string sLableGrade;

    public string LableGrade
    {
        get
        {
            return sLableGrade;
        }
        set
        {
            sLableGrade = value;
        }
    }
    string sLableName;

    public string LableName
    {
        get
        {
            return sLableName;
        }
        set
        {
            sLableName = value;
        }
    }
    string sLablePower;

    public string LablePower
    {
        get
        {
            return sLablePower;
        }
        set
        {
            sLablePower = value;
        }
    }
    string sLableQuality;

    public string LableQuality
    {
        get
        {
            return sLableQuality;
        }
        set
        {
            sLableQuality = value;
        }
    }





    /// <summary>
    /// The labels are optional, but the other four values are always stored.
    /// </summary>
    public MTransformTeamInfo(Texture roleIcon, short id, short number, string[] info, State roleState)
    {
        ID = id;
        RoleIcon = roleIcon;
        RoleState = roleState;
        // The labels are filled only when exactly six strings arrive, in the order quality,
        // factions, grade, advanced, name, power. A null array or one of any other length leaves
        // every label null, while ID, icon, state and number are still set.
        if (info != null && info.Length == 6)
        {
            LableQuality = info[0];
            LableFactions = info[1];
            LableGrade = info[2];
            LableAdvanced = info[3];
            LableName = info[4];
            LablePower = info[5];
        }
        Number = number;
    }
}
