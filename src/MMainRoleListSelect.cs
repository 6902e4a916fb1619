/*
 * Animates selection for a list item. Over 0.2 seconds it fades the selected sprite and the
 * inherited spriteBG in opposite directions, then records the now-visible one in goButtonBG,
 * unless Lua handles the call.
 */
using UnityEngine;

public class MMainRoleListSelect : MSelectItem
{
	
	public static string ModuleName = "mmainrolelistselect_lua";
	
	public UISprite spriteSelected;
	
	public override void DoSelected(bool isSelectd) {
		
		if (Util.LuaToTakeOver(ModuleName + ".DoSelected", this.gameObject, isSelectd)) {
            return;
        }
		
		if(isSelectd)
		{
			TweenAlpha.Begin(spriteSelected.gameObject, 0.2f, 1.0f) ;
			TweenAlpha.Begin(spriteBG.gameObject, 0.2f, 0f) ;
			goButtonBG = spriteSelected.gameObject ;
		}
		else
		{
			TweenAlpha.Begin(spriteSelected.gameObject, 0.2f, 0f) ;
			TweenAlpha.Begin(spriteBG.gameObject, 0.2f, 1.0f) ;
			goButtonBG = spriteBG.gameObject ;
		}
		
		
	}
}
