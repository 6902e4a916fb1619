/// <summary>
/// A debug battle sample read from JSON (MUIFloatTipBettlePanel): dbIdx is the index of the
/// sample battle to play.
/// </summary>
public class TestSkillTable
{
    public int dbIdx;
}
