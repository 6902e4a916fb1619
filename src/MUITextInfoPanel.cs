/// <summary>
/// Panel with title and description labels; setting Desc passes text through GetNextLineStr, shows
/// it and refits the collider.
/// </summary>
public class MUITextInfoPanel : MUIPanel
{
	public UILabel lableTitle;

    public UILabel lableDesc;

	private string sDesc;

    public string Desc
    {
        set
        {
            sDesc = value;

            string showstr = MNGUITools.GetNextLineStr(sDesc);

			sDesc = showstr;

			lableDesc.text = showstr;

			NGUITools.AddWidgetCollider(lableDesc.gameObject);
        }
        
    }
}
