/// <summary>
/// Common fields of the old binary-protocol records (roles, goods).
/// </summary>
public class MBaseItem
{
    public int ID;
    public string sName;
    public string Desc;
    public short Icon;
    public int Nums;
    public int NumsUser;
    public int Price;

    public string Name
    {
        get { return sName; }
        set { sName = value; }
    }
}
