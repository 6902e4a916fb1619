using ProtoGameRespon;

/// <summary>
/// What the main-city map shows on its building buttons (MUIMapButton.UpdateInfo).
/// </summary>
public class UIMapInfo
{
    /// <summary>
    /// One building: its level ("Lv" label, hidden below 0), its name, its state (0 free, 1
    /// locked, 2 marked, 3 under attack) and, for a gang building, the building's data and who
    /// holds it. OnClick runs the building's own action, if it has one, after the map's.
    /// </summary>
    public class UIBuildInfo
    {
        public int Level = -1;
        public string Name;
        public int StatusBuild;
        public GangBuildData GangBaseData;
        public GangBuildPVPInfo gStatusInfo;
        public NetEvent.UIEventDelegate clickEvent;

        public void OnClick()
        {
            if (clickEvent != null)
            {
                clickEvent();
            }
        }
    }

    /// <summary>
    /// A gang building on the map: its name and the rewards its holder gets (the button shows the
    /// first item of the first reward).
    /// </summary>
    public class GangBuildData
    {
        public string Name;
        public GangBuildRewards[] RewardsList;
    }

    public class GangBuildRewards
    {
        public ItemGiftsInfo[] ItemList;
    }
}
