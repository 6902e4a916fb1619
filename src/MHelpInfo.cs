/// <summary>
/// One help entry (HelpTitle&lt;n&gt; / HelpInfo&lt;n&gt; of the string table).
/// </summary>
public class MHelpInfo
{
    public string Title;
    public string Desc;
}
