/*
 * Fills one reward row from an MRewardsInfo, setting the labels, the MBTCheckIn index and the
 * button state.
 */
using UnityEngine;
public class MGetRewards : UnityEngine.MonoBehaviour 
{
    public UILabel lableName;
    public UILabel lableMoney;
    public UILabel lableShengwang;
    public UILabel lableTili;
    public UISprite spriteBG;
    public string spriteName;

	public MRewardsInfo Rewards
	{
		set
		{
			lableName.text = value.Name;

            MBTCheckIn button = GetComponent<MBTCheckIn>();
            button.Index = value.Index;

			lableMoney.text = value.Money.ToString();
			lableShengwang.text = value.ShenWang.ToString();
			lableTili.text = value.Tili.ToString();

			// A locked row loses its button and shows the server_3 sprite, while an unlocked row
			// shows anniu-9 and gets a button added on that sprite's object.
			if(value.IsLock)
            {
                MNGUITools.RemoveButton(gameObject);
                spriteBG.spriteName = "server_3";
            }
            else
            {
                spriteBG.spriteName = "anniu-9";
                MNGUITools.AddButton(gameObject, spriteBG.gameObject);
            }

		}
	}
}
