/*
 * Fills one hero row from an MXiaKeInfo: quality-based background sprites, the in-use marker, the
 * big-strong level badge, attack, levels, name, school sprite and icon. It then calls the base
 * SetItemObj. Lua may take over the whole call first.
 */
using UnityEngine;
using ProtoBuf;
using ProtoGameRespon;


public class MMyRoleItem : MListItem
{
	
	public static string ModuleName = "mmyroleitem_lua";
	
	public MUIMainRoleListPanel RoleListPanel ;
	public ProtoGameRespon.MXiaKeInfo xiaKeInfo ;
	public MMyXiaKeTab MyMyXiaKeTab ;
	
	public UILabel TxtLevel ;
	public UILabel TxtLevelBig ;
	public UILabel TxtLevelBase ;
	public UILabel TxtName ;
	public UISprite BGSchool ;
	public UITexture RoleIcon ;
	public UILabel YSZ ;
	public UILabel TxtAtk ;
	
	public GameObject BTStr ;
	public GameObject BTBig ;
	
	public UISprite spriteItemBG ;
	public UISprite spriteItemBG1 ;
	
	public override void SetItemObj(object obj) {
		
		if (Util.LuaToTakeOver(ModuleName + ".SetItemObj", this.gameObject,obj)) {
			return;
		}

		// obj must be an MXiaKeInfo; for any other type the cast yields null.
		xiaKeInfo = obj as ProtoGameRespon.MXiaKeInfo;
		
		if(spriteItemBG != null)
		{
			// Qualities of 2 and up pick numbered sprites, for example 5 gives "bg-ql-5" and
			// "kuang-di-5"; lower qualities use the "-0" sprites. Only spriteItemBG is
			// null-checked, so spriteItemBG1 must be set whenever it is.
			if(xiaKeInfo.XiakeInfo.Quality >=2 )
			{
				spriteItemBG.spriteName = "bg-ql-" + xiaKeInfo.XiakeInfo.Quality ;
				spriteItemBG1.spriteName = "kuang-di-" + xiaKeInfo.XiakeInfo.Quality ;
			}
			else
			{
				spriteItemBG.spriteName = "bg-ql-0" ;
				spriteItemBG1.spriteName = "kuang-di-0" ;
			}
		}
		
		if(xiaKeInfo.IsUsed)
		{
			MNGUITools.SetActive(YSZ.gameObject , true) ;
		}
		else
		{
			MNGUITools.SetActive(YSZ.gameObject , false) ;
		}
		
		if(xiaKeInfo.XiakeInfo.IsBigStrong)
		{
			MNGUITools.SetActive(BTBig , true) ;
			TxtLevelBig.text = "+" + xiaKeInfo.LevelBig ;
		}
		else
		{
			MNGUITools.SetActive(BTBig , false) ;
			TxtLevelBig.text = "";
		}

		TxtAtk.text = xiaKeInfo.AtkNumsShow.ToString() ;
		TxtLevel.text = xiaKeInfo.Level + "" ;
		TxtLevelBase.text = xiaKeInfo.XiakeInfo.LevelBase.ToString() ;
		TxtName.text = xiaKeInfo.XiakeInfo.NameQuality ;
		
		// For the main player, the school sprite and the BTStr button are hidden; every other hero
		// shows both, with the sprite chosen by SchoolID.
		if(xiaKeInfo.IsMainPlayer)
		{
			BGSchool.enabled = false ;
			MNGUITools.SetActive(BTStr , false) ;
		}
		else
		{
			MNGUITools.SetActive(BTStr , true) ;
			BGSchool.enabled = true ;
			BGSchool.spriteName = "txt-sc-" + xiaKeInfo.XiakeInfo.SchoolID ;
		}
		
		
		// The icon texture is requested under the panel's GameObject name.
		UIFactory.SetIconTex(RoleListPanel.name,xiaKeInfo.IconID,RoleIcon);

        // The base call runs only after all fields are filled.
        base.SetItemObj(obj);
    }
		
}
