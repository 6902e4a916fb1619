/// <summary>
/// Game button whose click runs the base handler and returns true.
/// </summary>
public class ShowTaskPanel : MGameButton 
{
    public UITaskPanel taskInfoPanel;

	public override bool OnClick()
	{
        base.OnClick();
		return true;
	}
}
