/*
 * Styles the UILabel on the same GameObject from a preset enum, setting its font size, color,
 * outline, shadow or gradient. When the preset is None, a simple color enum is applied instead.
 * Every entry point first offers the call to Lua through Util.LuaToTakeOver and stops there if Lua
 * handles it. In play mode, Start applies the style once and the lableType setter reapplies it. In
 * edit mode, Update compares the public fields with cached copies and reapplies when they differ.
 * The static helpers wrap text in NGUI "[rrggbb]...[-]" color markup.
 */
using UnityEngine;

[ExecuteInEditMode]

public class MLableType : MonoBehaviour
{
	
	/// <summary>
	/// Prefix for the Lua hook names, for example "mlabletype_lua.Start" or
	/// "mlabletype_lua.TypeUpdate".
	/// </summary>
	public static string ModuleName = "mlabletype_lua";
	
	public mType LableType ;
	public mColor LableColor ;
	
	/// <summary>
	/// Temp and TempColor hold the last values Update acted on; a difference from the public fields
	/// is what triggers a reapply in the editor.
	/// </summary>
	private mType Temp ;
	private mColor TempColor ;
	private UILabel MyLable ;
	
	/// <summary>
	/// This property is write-only. It stores the type, fetches the UILabel again and restyles at
	/// once, so runtime code should use it rather than the field, which Update ignores while
	/// playing.
	/// </summary>
	public mType lableType
	{
		set
		{
			LableType = value ;
			
			MyLable = GetComponent<UILabel>() ;
			
			if(MyLable != null)
			{
				TypeUpdate() ;
			}
		}
	}
	
    public enum mColor: int
    {
        None = 0,
        black = 1,
        blue= 2,
        gray= 3,
        green= 4,
        red= 5,
        white= 6,
        yellow= 7,
        Pink= 8,
		Violet= 9,
    };
	
	public enum mType: int
	{
		None = 0,
		Title_Main = 1,//主抬头
		Title_T1 = 2,//子抬头
		Title_T2 = 3,//子子抬头-重要
		Tab = 4,//标签名
		Button_level1 = 5,//标签按钮字-重要提示
		Button_level2 = 6,//标签按钮字-重要
		Button_level3 = 7,//标签按钮字-按钮ICON无底
		Button_level4 = 8,//标签按钮字-按钮ICON有底
		Modular_Title = 9,//模块标签
		Prop_Title = 10,//属性名称
		Prop_Value = 11,//属性
		Des_Info = 12,//描述
		Superscript = 13,//基本属性加成-等级
		Superscript_Level = 14,//野蛮生长-等级
		ItemName = 15,//道具名字
		ItemNameList = 16,//道具列表展示名字
		BaseLV_Title_Info = 17,//基本等级-客栈属性标签
		BaseLV_Value_Info = 18,//基本等级-等级-客栈属性标签
		BaseLV_Title_List = 19,//基本等级-客栈列表标签
		BaseLV_Value_List = 20,//基本等级-等级-客栈列表标签
		Prop_ValueAdd = 21,//属性增加
		Des_Info_Alert = 22,//描述-提示
		Des_Info_Error = 23,//描述-错误
		Des_Info_Tip = 24,//描述-意思意思
		Battle_Modular_Title = 25,//界面类字体-01
		Battle_Prop_valueAdd = 26,//加血数字
		Battle_Icon_Name = 27,//武将名字
		Battle_Prop_valueSub = 28,//减血数字
		BtGet = 29,//满足条件
		NoReach = 30,//不满足条件
		ItemNums = 31,//道具数量
		ListTitle = 32,//通用列表名字
		MapName = 33,//地图名字(不一定只有地图名字)
	}
	// Use this for initialization
	void Start () {
		
		// If Lua takes over, neither the cache nor the label is touched.
		if(Util.LuaToTakeOver(ModuleName + ".Start", this.gameObject)){
			return;
		}
		
		Temp = LableType ;
		TempColor = LableColor ;
		
		MyLable = GetComponent<UILabel>() ;
		
		// Styling here happens only while playing. In the editor the cache is already equal to the
		// fields, so nothing is applied until one of them changes.
		if(MyLable != null && Application.isPlaying)
		{
			TypeUpdate() ;
			
			MyLable.fontSize = MyLable.fontSize ;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		// While playing, this block does nothing, so direct edits to LableType or LableColor at
		// runtime are not reapplied.
		if(Temp != LableType || TempColor != LableColor )
		{
			if(!Application.isPlaying)
			{
				Temp = LableType ;
				TempColor = LableColor ;
				
				MyLable = GetComponent<UILabel>() ;
				
				if(MyLable != null)
				{
					TypeUpdate() ;
				}
			}
		}
	}
	
	void TypeUpdate()
	{
		if(Util.LuaToTakeOver(ModuleName + ".TypeUpdate", this.gameObject)){
			return;
		}
		
		// With no preset, the current font size is written back unchanged and the color enum in
		// the else branch decides the color.
		if(LableType == mType.None)
		{
			SetFontSize(MyLable.fontSize) ;
		}
		
		if(LableType != mType.None)
		{
			// Clearing the effect and gradient first means presets that set neither end up plain.
			// The color enum is forced to None, so it has no effect while a preset is active. In
			// the editor this makes TempColor differ on the next frame, which triggers one extra,
			// identical reapply.
			SetEffectOff() ;
			LableColor = mColor.None ;
		
			switch(LableType)
			{
			// Colors are 0-255 components; SetColor and the effect setters divide them by 255.
			case mType.Title_Main:
				SetFontSize(26) ;
				SetColor(246,236,201);
				SetOutline(0,0,0) ;
			break ;
			case mType.Title_T1:
				SetFontSize(24) ;
				SetColor(246,236,201);
				SetOutline(0,0,0) ;
			break ;
			case mType.Title_T2:
				SetFontSize(22) ;
				SetColor(246,236,201);
				SetOutline(0,0,0) ;
			break ;
			case mType.Tab:
				SetFontSize(20) ;
				SetColor(246,236,201);
				SetShadow(0,0,0) ;
			break ;
			case mType.Button_level1:
				SetFontSize(22) ;
				SetColor(246,236,201);
				SetOutline(0,0,0) ;
			break ;
			case mType.Button_level2:
				SetFontSize(20) ;
				SetColor(246,236,201);
				SetOutline(0,0,0) ;
			break ;
			case mType.Button_level3:
				SetFontSize(20) ;
				SetColor(255,249,227);
				SetOutline(36,1,1) ;
			break ;
			case mType.Button_level4:
				SetFontSize(18) ;
				SetColor(255,249,227);
				SetShadow(36,1,1) ;
			break ;
			case mType.Modular_Title:
				SetFontSize(18) ;
				SetColor(254,248,231);
				SetOutline(122,103,62) ;
			break ;
			case mType.Prop_Title:
				SetFontSize(16) ;
				SetColor(101,86,72);
			break ;
			case mType.Prop_Value:
				SetFontSize(16) ;
				SetColor(101,86,72);
			break ;
			case mType.Prop_ValueAdd:
				SetFontSize(16) ;
				SetColor(18,129,0);
			break ;
			case mType.Des_Info:
				SetFontSize(16) ;
				SetColor(101,86,72);
			break ;
			case mType.Des_Info_Alert:
				SetFontSize(20) ;
				SetColor(54,54,54);
			break ;
			case mType.Des_Info_Error:
				SetFontSize(18) ;
				SetColor(178,35,10);
			break ;
			case mType.Des_Info_Tip:
				SetFontSize(20) ;
				SetColor(54,54,54);
			break ;
			case mType.Superscript:
				SetFontSize(15) ;
				SetColor(254,248,231);
				SetOutline(112,0,0) ;
			break;
			case mType.Superscript_Level:
				SetFontSize(15) ;
				SetColor(255,255,255);
			break;
			case mType.ItemName:
				SetFontSize(15) ;
				SetColor(43,29,0);
			break;
			case mType.ItemNameList:
				SetFontSize(16) ;
				SetColor(79,61,44);
			break ;
			case mType.BaseLV_Title_Info:
				SetFontSize(20) ;
				SetColor(253, 253, 252);
				// SetOutline leaves applyGradient alone, so this preset keeps both the gradient
				// and the outline; SetShadow would have cleared the gradient.
				SetGradient(247, 236, 192, 215, 70, 8) ;
				SetOutline(0, 0, 0) ;
			break ;
			case mType.BaseLV_Value_Info:
				SetFontSize(18) ;
				SetColor(255,255,132);
				SetOutline(54, 45, 25) ;
			break ;
			case mType.BaseLV_Title_List:
				SetFontSize(20) ;
				SetColor(66, 22, 0);
			break ;
			case mType.BaseLV_Value_List:
				SetFontSize(20) ;
				SetColor(66, 22, 0);
			break ;
			case mType.Battle_Modular_Title:
				SetFontSize(18) ;
				SetColor(250,209,62);
				SetOutline(107,80,2) ;
			break;
			case mType.Battle_Prop_valueAdd:
				SetFontSize(18) ;
				SetColor(107,255,0);
				SetShadow(45,45,45) ;
			break;
			case mType.Battle_Icon_Name:
				SetFontSize(15) ;
				SetColor(107,255,0);
				SetShadow(45,45,45) ;
			break;
			case mType.Battle_Prop_valueSub:
				SetFontSize(18) ;
				SetColor(255,20,20);
				SetShadow(45,45,45) ;
			break;
			case mType.BtGet:
				SetFontSize(20) ;
				SetColor(0,255,0);
				SetOutline(0,0,0) ;
			break;
			case mType.NoReach:
				SetFontSize(20) ;
				SetColor(255,0,0);
				SetOutline(0,0,0) ;
			break;
			case mType.ItemNums:
				SetFontSize(18) ;
				SetColor(255,255,255);
				SetShadow(45,45,45) ;
			break;
			case mType.ListTitle:
				SetFontSize(20) ;
				SetColor(255,255,255);
				SetOutline(0,0,0) ;
			break;
			case mType.MapName:
				SetFontSize(20) ;
				SetColor(246,236,201);
				SetOutline(0,0,0) ;
			break;
			}
		}
		else
		{
			// Only reached when LableType is None. mColor.None and any unlisted value leave the
			// label's current color untouched.
			switch(LableColor)
			{
			case mColor.None:
			break ;
			case mColor.white:
				SetColor(255,255,255);
			break ;	
			case mColor.black:
				SetColor(0,0,0);
			break ;
			case mColor.blue:
				SetColor(0,0,255);
			break ;
			case mColor.gray:
				SetColor(99,99,99);
			break ;
			case mColor.green:
				SetColor(42,188,19);
			break ;
			case mColor.red:
				SetColor(255,0,0);
			break ;
			case mColor.yellow:
				SetColor(255,153,51);
			break ;
			case mColor.Pink:
				SetColor(188,51,197);
			break ;
			case mColor.Violet:
				SetColor(209,0,255);
			break;
			}
			
		}
	}
	
	void SetFontSize(int mSize)
	{
		MyLable.fontSize = mSize ;
	}
	/// <summary>
	/// Example: SetColor(246,236,201) gives roughly (0.965, 0.925, 0.788). Alpha is 1 because the
	/// three-argument Color constructor is used.
	/// </summary>
	void SetColor(float r , float g , float b)
	{
		MyLable.color = new Color(r/255f,g/255f,b/255f) ;
	}
	void SetEffectOff()
	{
		// The effect color is reset to white alongside the effect being turned off.
		MyLable.effectStyle = UILabel.Effect.None ;
		MyLable.effectColor = new Color(1,1,1);
		MyLable.applyGradient = false ;
	}
	void SetShadow(float r , float g , float b)
	{
		// A shadow always turns the gradient off; an outline does not.
		MyLable.applyGradient = false ;
		
		MyLable.effectStyle = UILabel.Effect.Shadow ;
		MyLable.effectColor = new Color(r/255f,g/255f,b/255f) ;
	}
	void SetOutline(float r , float g , float b)
	{		
		MyLable.effectStyle = UILabel.Effect.Outline ;
		MyLable.effectColor = new Color(r/255f,g/255f,b/255f) ;
	}
	void SetGradient(float Topr , float Topg , float Topb, float Bottomr , float Bottomg , float Bottomb)
	{
		MyLable.applyGradient = true ;
		MyLable.gradientTop = new Color(Topr/255f,Topg/255f,Topb/255f) ;
		MyLable.gradientBottom = new Color(Bottomr/255f,Bottomg/255f,Bottomb/255f) ;
	}
	
	
	
	/// <summary>
	/// A Lua override must return the result string in objs[0]. Otherwise the text is wrapped in
	/// one of two fixed color codes, depending on IsOpen.
	/// </summary>
	public static string SetOpenColor(string str, bool IsOpen)
	{
		object[] objs = null;
		if(Util.LuaToTakeOverRet(ModuleName + ".SetOpenColor", ref objs, str, IsOpen))
		{
			return (string)objs[0];
		}
		return IsOpen ? "[2abc13]" + str + "[-]" : "[705a4a]" + str + "[-]";
	}
	
	/// <summary>
	/// The fallback is identical to SetOpenColor; only the Lua hook name differs.
	/// </summary>
	public static string SetLineUpOpenColor(string str, bool IsOpen)
	{
		object[] objs = null;
		if(Util.LuaToTakeOverRet(ModuleName + ".SetLineUpOpenColor", ref objs, str, IsOpen))
		{
			return (string)objs[0];
		}
		return IsOpen ? "[2abc13]" + str + "[-]" : "[705a4a]" + str + "[-]";
	}
	
	public static string SetBigLVColor(string str)
	{
		object[] objs = null;
		if(Util.LuaToTakeOverRet(ModuleName + ".SetBigLVColor", ref objs, str))
		{
			return (string)objs[0];
		}
		return "[2abc13]" + str + "[-]";
	}
	
	/// <summary>
	/// Qualities 2 to 7 each map to a fixed color code; any other value returns str unmarked.
	/// Example: quality 4 with "Sword" gives "[3a92ff]Sword[-]".
	/// </summary>
	public static string GetQualityColor(int quality, string str)
	{
		object[] objs = null;
		if(Util.LuaToTakeOverRet(ModuleName + ".GetQualityColor", ref objs, quality, str))
		{
			return (string)objs[0];
		}
		switch(quality)
		{
		case 7:
			return "[ff0000]" + str + "[-]";
		case 6:
			return "[ff8c00]" + str + "[-]";
		case 5:
			return "[bc33c5]" + str + "[-]";
		case 4:
			return "[3a92ff]" + str + "[-]";
		case 3:
			return "[128100]" + str + "[-]";
		case 2:
			return "[999999]" + str + "[-]";
		default:
			return str;
		}
	}

}
