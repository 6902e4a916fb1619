/// <summary>
/// Click handler that calls chengjiuUI.Request with the linked MChengJiu's Info.ID.
/// </summary>
public class MGetCJRewards : UnityEngine.MonoBehaviour
{
    public UIChengJiu chengjiuUI;
    public MChengJiu chengjiu;

    void OnClick()
    {
        chengjiuUI.Request(chengjiu.Info.ID);
    }
}
