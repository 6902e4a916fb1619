using ProtoGameRespon;
using ProtoItem;

/// <summary>
/// What the battle scene is handed: the level (or the PVP target), the battle data the server
/// computed, the result to show at the end and how the battle is presented.
/// </summary>
public class MStageBettleInfo
{
    public enum BattleType
    {
        Normal = 0,
        BossExp = 1,
        BossMoney = 2,
    }

    public int ChaptID;
    public LevelInfo Level;
    public int LevelDiffIndex;
    public BattleType TypeBattle = BattleType.Normal;

    public string TargetPlayerName;
    public BattleData BattleDataInfo;
    public LevelUpTipInfo LevelUpTip;

    public PveStageResult ResultServer;
    public PVPAreanResult ResultPVPArena;
    public PVPRaceResult ResultPVPRace;

    //剧情战斗
    public bool IsStory;
    //只播放不结算
    public bool IsOnlyShow;
    public bool IsWin;

    public MStageBettleInfo()
    {
    }

    /// <summary>
    /// Binds the battle to a level and the difficulty index that was chosen for it.
    /// </summary>
    public void Init(LevelInfo level, int diffIndex)
    {
        Level = level;
        LevelDiffIndex = diffIndex;
    }
}
