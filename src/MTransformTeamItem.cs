/*
 * Fills one team-slot list entry from its slot index, unless Lua takes over. The player's level is
 * compared with the level at which the slot opens. Below it, the slot shows locked with the level
 * it needs. At or above it, the slot shows the hero placed there, or an empty add state. The
 * result is kept in stage and decides whether the MUIDragDropItem on the same object may drag the
 * slot. The base SetItemObj runs last, after all visuals are set.
 */
using UnityEngine;

public class MTransformTeamItem : MListItem
{
    public MUITransformTeamPanel TransformTeamPanel;
	
	public ProtoGameRespon.MXiaKeInfo MyXiaKe;
	public ProtoGameRespon.MPosInfo MyPosInfo;

    public UITexture RoleIcon;
	
	public UILabel LableBig;
	public UILabel LableBase;
    public UILabel LableLevel;
    public UILabel LableAtk;
    public UILabel LableName;
    public UISprite BGSchool;
    public UISprite BGType;

    public UILabel LableNextLevel;

    public GameObject Open;
    public GameObject Add;
    public GameObject Close;
   
    /// <summary>
    /// Slot index parsed from the item object; it indexes both LevelPosOpen and the team list.
    /// </summary>
    public int Num = 0;
    /// <summary>
    /// -1 means locked, 0 means open but empty, 1 means occupied; set again on each SetItemObj
    /// call.
    /// </summary>
    public int stage = 0;

    public UISprite spriteItemBG;

    public static string ModuleName = "mtransformteamitem_lua";
    public override void SetItemObj(object obj)
    {
		if(Util.LuaToTakeOver(ModuleName + ".SetItemObj", new object[] { gameObject, obj }))
			return;

        // obj must print as an integer, for example 3 for slot 3; int.Parse throws on anything
        // else.
        Num = int.Parse(obj.ToString());

        // All three state objects are hidden first, so only the one chosen by the branch below
        // ends up visible.
        MNGUITools.SetActive(Open, false);
        MNGUITools.SetActive(Close, false);
        MNGUITools.SetActive(Add, false);

		// Example: player level 20 against LevelPosOpen[Num] of 25 takes the locked branch and
		// shows 25.
		if(MDBFactory.Instance.XiaKePlayer.Level >= MDBFactory.Instance.LvUpInfo.LevelPosOpen[Num])
		{
			if(MDBFactory.Instance.TeamList.GetPosInfo(Num) != null)//该位置存在英雄
            {
                stage = 1;
				gameObject.GetComponent<MUIDragDropItem>().enabled = true;
				MNGUITools.SetActive(Open, true); 
				MyPosInfo = MDBFactory.Instance.TeamList.GetPosInfo(Num);
				// The hero is found by the UUIDXiake stored in the slot's position info.
				MyXiaKe= MDBFactory.Instance.GetXiaKeByUID(MDBFactory.Instance.TeamList.GetPosInfo(Num).UUIDXiake);
				UIFactory.SetIconTex(TransformTeamPanel.name, MyXiaKe.IconID, RoleIcon);
				
				if(MyXiaKe.XiakeInfo.IsBigStrong)
				{
					LableBig.text = MLableType.SetBigLVColor("+" + MyXiaKe.LevelBig);
				}
				else
				{
					LableBig.text = string.Empty;
				}
				
				// The main player gets no school badge; other heroes get a sprite named from their
				// school ID.
				if(MyXiaKe.IsMainPlayer)
				{
					BGSchool.enabled = false;
				}
				else
				{BGSchool.enabled = true;
				    BGSchool.spriteName = "spr-team-" + MyXiaKe.XiakeInfo.SchoolID;
				}

                if (spriteItemBG != null)
                {
                    // Qualities 0 and 1 share the bg-ql-0 sprite, while 2 and above get their own,
                    // e.g. quality 3 gives bg-ql-3.
                    if (MyXiaKe.XiakeInfo.Quality >= 2)
                    {
                        spriteItemBG.spriteName = "bg-ql-" + MyXiaKe.XiakeInfo.Quality;
                    }
                    else
                    {
                        spriteItemBG.spriteName = "bg-ql-" + 0;
                    }
                }

				LableBase.text = MyXiaKe.XiakeInfo.LevelBase.ToString();
				LableLevel.text = MyXiaKe.Level.ToString();
				LableAtk.text = MyXiaKe.AtkNumsShow.ToString();
				LableName.text = MyXiaKe.XiakeInfo.NameQuality;
				BGType.spriteName = "spr-xktype-" + MyXiaKe.XiakeInfo.XKTypeHit;


            }
			else
			{
                stage = 0;
				// Empty and locked slots have dragging turned off, so only occupied slots can be
				// dragged.
				gameObject.GetComponent<MUIDragDropItem>().enabled = false;
			    MNGUITools.SetActive(Add, true);

			}
			
        }
        else
        {
            stage = -1;
            gameObject.GetComponent<MUIDragDropItem>().enabled = false;
			MNGUITools.SetActive(Close, true); 
			LableNextLevel.text = MDBFactory.Instance.LvUpInfo.LevelPosOpen[Num].ToString();
		}

        base.SetItemObj(obj);
    }
}
