/*
 * Selection behaviour for a team slot. A click reports ItemName to the selector, or the GameObject
 * name when ItemName is blank. OnSelected swaps which button and background sprite the slot shows.
 * Lua can take over either call.
 */
using System;

using UnityEngine;

public class MTransformTeamSelect : MSelectItem
{
	public GameObject BTSelectRole;
	public GameObject BTSelectPos;

    public UISprite myBG;

    public static string ModuleName = "mtransformteamselect_lua";
    public override void OnClick()
	{
		if(Util.LuaToTakeOver(ModuleName+".OnClick", new object[]{gameObject}))
            return;

        if (selected != null)
		{
			if(ItemName == null || ItemName.Trim().Length <= 0)
			{
				selected.Selected(name);
			}else{
				selected.Selected(ItemName);
			}
		}
	}
	
    public override void OnSelected(bool isSelectd)
	{

        if(Util.LuaToTakeOver(ModuleName+".OnSelected", new object[]{gameObject, isSelectd}))
            return;

        if(isSelectd)//false表示不在选择范围
        {
            spriteBG.enabled = true;
		    MNGUITools.SetActive(BTSelectPos,false);
		    // Reads MyXiaKe from the MTransformTeamItem on the same object, so a selected slot
		    // needs a hero set. The main player never gets the role button.
		    if(!gameObject.GetComponent<MTransformTeamItem>().MyXiaKe.IsMainPlayer)
			{
			    MNGUITools.SetActive(BTSelectRole,true);
			}
            myBG.spriteName = "bg-txt-16";
        }
        else
        {
            spriteBG.enabled = false;
            MNGUITools.SetActive(BTSelectPos,true);
		    MNGUITools.SetActive(BTSelectRole,false);
            myBG.spriteName = "bg-txt-5";
        }
	}
}
