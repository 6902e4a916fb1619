/*
 * Shows a couple's shared panel. On enable it hides the info area and loads two level tables in
 * turn, with ReadDataA's callback starting ReadDataB. It then asks the server for the couple's
 * data, and LoveHouseRespon stores that in cpInfo, fills the labels through UpdatePanel and
 * reveals the info area. The three kiss buttons each open a confirm dialog whose OK sends a
 * ClickLoveButtonRequest with LoveType 1, 2 or 3; KissRespon then re-requests the couple data so
 * the panel redraws. Each method first offers itself to a hook keyed by ModuleName plus its own
 * name and returns at once when that hook reports true.
 */
using System;
using UnityEngine;

public class MUILoveKisPanel : MUIPanel
{
	
	public MUIIconBase wifeIcon;
	
	public MUIIconBase husbandIcon;
	
	public UILabel wifeName;
	
	public UILabel husbandName;
	
	public UILabel heartStoneNum;
	
	public UILabel attackDefPct;
	
	public UILabel FateName;
    
	public UILabel attackAdd;
	
	public UILabel defenseAdd;
	
	public UILabel ringName;
	
	public UILabel kissCount;
	
	public UILabel yuanFenValue;
	
	public UILabel yuanFenLevel;
	
	public UILabel kissGold1;
	
	public UILabel kissGold2;
	
	public UISlider slider;
	
	public UISprite ringFrame;
	
	public GameObject showInfo;
	
	public String kissHint;
	
	/// <summary>
	/// Level table loaded by ReadDataA; CheckFateLevel scans its rows in order and treats each
	/// row's FateValue as the threshold for that row's level.
	/// </summary>
	public ProtoItem.XiaLvLevelList MXiaLvLevelList;
	
	/// <summary>
	/// Ring table loaded by ReadDataB and indexed by LoveRingLevel - 1, so ring level 1 maps to row
	/// 0.
	/// </summary>
	public ProtoItem.XinWuLevelList MXinWuLevelList;
	
	/// <summary>
	/// Set only in LoveHouseRespon; UpdatePanel, CheckFateLevel, CheckXinWuProp and the click
	/// handlers all read it, so they depend on a server reply having arrived.
	/// </summary>
	public ProtoGameRespon.coupleInfo cpInfo;
	
	/// <summary>
	/// Created once in Start and reused by all three SendLoveType methods, each of which overwrites
	/// LoveType, partner id, partner name and command before sending.
	/// </summary>
	public ProtoGameRequest.ClickLoveButtonRequest clickLoveButtonRequest;
	
	public static string ModuleName = "muilovekispanel_lua";
	
	public override void Start()
	{
		// If the hook handles Start, kissHint and clickLoveButtonRequest stay unset for the C#
		// paths that read them later.
		if (Util.LuaToTakeOver(MUILoveKisPanel.ModuleName + ".Start", new object[]
		{
			base.gameObject
		}))
		{
			return;
		}
		this.kissHint = Txt.GetString("LoveHouse38");
		this.clickLoveButtonRequest = new ProtoGameRequest.ClickLoveButtonRequest();
	}
	
	public void OnEnable()
	{
		if (Util.LuaToTakeOver(MUILoveKisPanel.ModuleName + ".OnEnable", new object[]
		{
			base.gameObject
		}))
		{
			return;
		}
		// Keeps the info area hidden until LoveHouseRespon has filled the labels and shows it
		// again.
		this.showInfo.SetActive(false);
		// Starts a chain: this read's callback ReadDataA loads the ring table, and that callback
		// sends the server request, so both tables exist before UpdatePanel runs.
		MDBFactory.Instance.ReadFileObj(new NetEvent.WWWReadDelegate(this.ReadDataA), "db/xialvlevel.db");
	}
	
	public void ReadDataA(byte[] data)
	{
		if (Util.LuaToTakeOver(MUILoveKisPanel.ModuleName + ".ReadDataA", new object[]
		{
			base.gameObject,
			data
		}))
		{
			return;
		}
		this.MXiaLvLevelList = MFile.ReadAsObject<ProtoItem.XiaLvLevelList>(data);
		MDBFactory.Instance.ReadFileObj(new NetEvent.WWWReadDelegate(this.ReadDataB), "db/xinwulevel.db");
	}
	
	public void ReadDataB(byte[] data)
	{
		if (Util.LuaToTakeOver(MUILoveKisPanel.ModuleName + ".ReadDataB", new object[]
		{
			base.gameObject,
			data
		}))
		{
			return;
		}
		this.MXinWuLevelList = MFile.ReadAsObject<ProtoItem.XinWuLevelList>(data);
		// The couple data is requested only after both tables are parsed, because its reply goes
		// straight into UpdatePanel.
		MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.EnterLoveHouseRequest, new NetEvent.DealProtoRespon(this.LoveHouseRespon));
	}
	
	public void LoveHouseRespon(MPacketRespon pInfo)
	{
		if (Util.LuaToTakeOver(MUILoveKisPanel.ModuleName + ".LoveHouseRespon", new object[]
		{
			base.gameObject,
			pInfo
		}))
		{
			return;
		}
		UIFactory.Instance.HiddenWaitBar();
		// UpdatePanel must run after this assignment, since it reads nearly every field from
		// cpInfo.
		this.cpInfo = pInfo.ProtoRespon.coupleInfoRespon;
		this.UpdatePanel();
		this.showInfo.SetActive(true);
	}
	
	public void UpdateRing()
	{
		if (Util.LuaToTakeOver(MUILoveKisPanel.ModuleName + ".UpdateRing", new object[]
		{
			base.gameObject
		}))
		{
			return;
		}
		// Refreshes through the same reply handler as the opening chain, without reloading either
		// table.
		MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.EnterLoveHouseRequest, new NetEvent.DealProtoRespon(this.LoveHouseRespon));
	}
	
	public int CheckFateLevel()
	{
		object[] results = null;
		if (Util.LuaToTakeOverRet(MUILoveKisPanel.ModuleName + ".CheckFateLevel", ref results, new object[]
		{
			base.gameObject
		}))
		{
			return (int)results[0];
		}
		// Returns 0 when the table has not loaded or has no rows.
		if (this.MXiaLvLevelList != null)
		{
			for (int i = 0; i < this.MXiaLvLevelList.XiaLvLevel.Length; i++)
			{
				// With thresholds 0, 100 and 300, a value of 150 passes rows 0 and 1, stops at row
				// 2 (150 < 300) and returns row 1's Level.
				if (this.cpInfo.FateValue < this.MXiaLvLevelList.XiaLvLevel[i].FateValue)
				{
					return this.MXiaLvLevelList.XiaLvLevel[i - 1].Level;
				}
				// A zero value gives level 1 on the first row whose threshold it does not fall
				// below, for example a row 0 threshold of 0.
				if (this.cpInfo.FateValue == 0)
				{
					return 1;
				}
				// A value at or above the last row's threshold gives the row count as the level, which
				// assumes levels run 1..Length.
				if (this.cpInfo.FateValue >= this.MXiaLvLevelList.XiaLvLevel[this.MXiaLvLevelList.XiaLvLevel.Length - 1].FateValue)
				{
					return this.MXiaLvLevelList.XiaLvLevel.Length;
				}
			}
		}
		return 0;
	}
	
	public string CheckXinWuProp()
	{
		object[] results = null;
		if (Util.LuaToTakeOverRet(MUILoveKisPanel.ModuleName + ".CheckXinWuProp", ref results, new object[]
		{
			base.gameObject
		}))
		{
			return (string)results[0];
		}
		// Needs LoveRingLevel of at least 1; UpdatePanel splits the returned string into attack
		// and defense parts.
		return this.MXinWuLevelList.XinWuLevel[this.cpInfo.LoveRingLevel - 1].PropAdd;
	}
	
	public override void HandleClick(GameObject go)
	{
		if (Util.LuaToTakeOver(MUILoveKisPanel.ModuleName + ".HandleClick", new object[]
		{
			base.gameObject,
			go
		}))
		{
			return;
		}
		String text = String.Empty;
		base.HandleClick(go);
		// Opens the level list panel with the table this panel already loaded.
		if (UIFactory.IsClick(go, "ButtonMiddle"))
		{
			MUIMarryXiaLvLevelPanel.ShowUI(this.MXiaLvLevelList);
		}
		if (UIFactory.IsClick(go, "ButtonDown1"))
		{
			// When the current count equals the limit, only a floating notice appears and no
			// dialog opens.
			if (this.cpInfo.CurrLoveTime == this.cpInfo.LoveTimeLimit)
			{
				UIFactory.Instance.FloatTweenTxt(Txt.GetString("LoveHouse33"));
			}
			else
			{
				// The dialog text joins localized strings with figures written as literals here;
				// none are read from cpInfo or the tables.
				text = string.Concat(new string[]
				{
					Txt.GetString("Shop7"),
					Txt.GetString("LoveHouse22"),
					Txt.GetString("LoveHouse25"),
					"0",
					Txt.GetString("LoveHouse29"),
					"\n",
					Txt.GetString("LoveHouse26"),
					"50\n",
					Txt.GetString("LoveHouse27"),
					"25\n",
					Txt.GetString("LoveHouse35"),
					Txt.GetString("Item8888"),
					"+3000\n",
					Txt.GetString("LoveHouse34"),
					Txt.GetString("Item8888"),
					"+3000\n",
					Txt.GetRedTxt(this.kissHint)
				});
				// Only OK is wired to SendLoveType1; the cancel callback is null.
				UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIPayListPanel14"), text, Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), new NetEvent.AlertConfirmDelegate(this.SendLoveType1), null);
			}
		}
		// Same pattern as ButtonDown1, with other strings and figures, and OK goes to
		// SendLoveType2.
		if (UIFactory.IsClick(go, "ButtonDown2"))
		{
			if (this.cpInfo.CurrLoveTime == this.cpInfo.LoveTimeLimit)
			{
				UIFactory.Instance.FloatTweenTxt(Txt.GetString("LoveHouse33"));
			}
			else
			{
				text = string.Concat(new string[]
				{
					Txt.GetString("Shop7"),
					Txt.GetString("LoveHouse23"),
					Txt.GetString("LoveHouse25"),
					"20",
					Txt.GetString("LoveHouse29"),
					"\n",
					Txt.GetString("LoveHouse26"),
					"120\n",
					Txt.GetString("LoveHouse27"),
					"50\n",
					Txt.GetString("LoveHouse35"),
					Txt.GetString("Item8888"),
					"+10500\n",
					Txt.GetString("LoveHouse34"),
					Txt.GetString("Item8888"),
					"+10500\n",
					Txt.GetRedTxt(this.kissHint)
				});
				UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIPayListPanel14"), text, Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), new NetEvent.AlertConfirmDelegate(this.SendLoveType2), null);
			}
		}
		// Same pattern again, with OK going to SendLoveType3.
		if (UIFactory.IsClick(go, "ButtonDown3"))
		{
			if (this.cpInfo.CurrLoveTime == this.cpInfo.LoveTimeLimit)
			{
				UIFactory.Instance.FloatTweenTxt(Txt.GetString("LoveHouse33"));
			}
			else
			{
				text = string.Concat(new string[]
				{
					Txt.GetString("Shop7"),
					Txt.GetString("LoveHouse24"),
					Txt.GetString("LoveHouse25"),
					"100",
					Txt.GetString("LoveHouse29"),
					"\n",
					Txt.GetString("LoveHouse26"),
					"300\n",
					Txt.GetString("LoveHouse27"),
					"95\n",
					Txt.GetString("LoveHouse35"),
					Txt.GetString("Item8888"),
					"+22000\n",
					Txt.GetString("LoveHouse34"),
					Txt.GetString("Item8888"),
					"+22000\n",
					Txt.GetRedTxt(this.kissHint)
				});
				UIFactory.Instance.AlertConfirmInfo(Txt.GetString("MUIPayListPanel14"), text, Txt.GetString("IsOKBTOK"), Txt.GetString("IsOKBTClose"), new NetEvent.AlertConfirmDelegate(this.SendLoveType3), null);
			}
		}
		if (UIFactory.IsClick(go, "ButtonMake"))
		{
			// Opens the ring panel with the ring table and the current ring level.
			MUIHJSJPanel.ShowUI(this.MXinWuLevelList, this.cpInfo.LoveRingLevel);
		}
	}
	
	public void SendLoveType1()
	{
		if (Util.LuaToTakeOver(MUILoveKisPanel.ModuleName + ".SendLoveType1", new object[]
		{
			base.gameObject
		}))
		{
			return;
		}
		this.clickLoveButtonRequest.LoveType = 1;
		// The target is the partner shown in cpInfo.OtherHeadInfo.
		this.clickLoveButtonRequest.PlayerID = this.cpInfo.OtherHeadInfo.PlayerID;
		this.clickLoveButtonRequest.PlayerName = this.cpInfo.OtherHeadInfo.Name;
		this.clickLoveButtonRequest.ProtoCMD = ProtoGameRequest.CommandID.ClickLoveButtonRequest;
		// The reply goes to KissRespon, which refreshes the whole panel.
		MSocketService.Instance.SendProBuf(this.clickLoveButtonRequest, new NetEvent.DealProtoRespon(this.KissRespon));
		SdkConectorDataEye.TrackOnEvent(Txt.GetString("Statistics6"));
	}
	
	public void KissRespon(MPacketRespon pInfo)
	{
		if (Util.LuaToTakeOver(MUILoveKisPanel.ModuleName + ".KissRespon", new object[]
		{
			base.gameObject,
			pInfo
		}))
		{
			return;
		}
		// Ignores the reply's content and fetches fresh couple data; LoveHouseRespon then redraws
		// everything.
		MSocketService.Instance.SendCMCRequest(ProtoGameRequest.CommandID.EnterLoveHouseRequest, new NetEvent.DealProtoRespon(this.LoveHouseRespon));
	}
	
	public void SendLoveType2()
	{
		if (Util.LuaToTakeOver(MUILoveKisPanel.ModuleName + ".SendLoveType2", new object[]
		{
			base.gameObject
		}))
		{
			return;
		}
		this.clickLoveButtonRequest.LoveType = 2;
		this.clickLoveButtonRequest.PlayerID = this.cpInfo.OtherHeadInfo.PlayerID;
		this.clickLoveButtonRequest.PlayerName = this.cpInfo.OtherHeadInfo.Name;
		this.clickLoveButtonRequest.ProtoCMD = ProtoGameRequest.CommandID.ClickLoveButtonRequest;
		MSocketService.Instance.SendProBuf(this.clickLoveButtonRequest, new NetEvent.DealProtoRespon(this.KissRespon));
		SdkConectorDataEye.TrackOnEvent(Txt.GetString("Statistics7"));
	}
	
	public void SendLoveType3()
	{
		if (Util.LuaToTakeOver(MUILoveKisPanel.ModuleName + ".SendLoveType3", new object[]
		{
			base.gameObject
		}))
		{
			return;
		}
		this.clickLoveButtonRequest.LoveType = 3;
		this.clickLoveButtonRequest.PlayerID = this.cpInfo.OtherHeadInfo.PlayerID;
		this.clickLoveButtonRequest.PlayerName = this.cpInfo.OtherHeadInfo.Name;
		this.clickLoveButtonRequest.ProtoCMD = ProtoGameRequest.CommandID.ClickLoveButtonRequest;
		MSocketService.Instance.SendProBuf(this.clickLoveButtonRequest, new NetEvent.DealProtoRespon(this.KissRespon));
		SdkConectorDataEye.TrackOnEvent(Txt.GetString("Statistics8"));
	}
	
	public void UpdatePanel()
	{
		if (Util.LuaToTakeOver(MUILoveKisPanel.ModuleName + ".UpdatePanel", new object[]
		{
			base.gameObject
		}))
		{
			return;
		}
		this.wifeIcon.GetComponent<MUIIconBase>().SetIcon(MDBFactory.Instance.mMerryPlayerDetail.IconInfo);
		this.husbandIcon.GetComponent<MUIIconBase>().SetIcon(this.cpInfo.OtherHeadInfo);
		this.heartStoneNum.text = this.cpInfo.LoveStoneNumber.ToString();
		// Above level 12 the denominator is the current level's own threshold (row level - 1);
		// otherwise it is the following row (row level). With thresholds 0, 100, 300 and 600,
		// level 3 and a value of 350 show "350/600" and set the slider to about 0.58.
		if (this.CheckFateLevel() > 12)
		{
			this.yuanFenValue.text = string.Concat(new object[]
			{
				this.cpInfo.FateValue,
				"/",
				this.MXiaLvLevelList.XiaLvLevel[this.CheckFateLevel() - 1].FateValue
			});
			this.slider.value = (float)this.cpInfo.FateValue / (float)this.MXiaLvLevelList.XiaLvLevel[this.CheckFateLevel() - 1].FateValue;
		}
		else
		{
			this.yuanFenValue.text = string.Concat(new object[]
			{
				this.cpInfo.FateValue,
				"/",
				this.MXiaLvLevelList.XiaLvLevel[this.CheckFateLevel()].FateValue
			});
			this.slider.value = (float)this.cpInfo.FateValue / (float)this.MXiaLvLevelList.XiaLvLevel[this.CheckFateLevel()].FateValue;
		}
		// CheckFateLevel is recomputed for each use; it only reads fields, so every call here
		// gives the same result.
		this.yuanFenLevel.text = this.CheckFateLevel().ToString();
        // The level name and the attribute text come from row level - 1, the current level's own
        // row.
        this.FateName.text = this.MXiaLvLevelList.XiaLvLevel[this.CheckFateLevel() - 1].Name;
		this.kissCount.text = string.Concat(new object[]
		{
			this.cpInfo.CurrLoveTime,
			"/",
			this.cpInfo.LoveTimeLimit
		});
		this.attackDefPct.text = this.MXiaLvLevelList.XiaLvLevel[this.CheckFateLevel() - 1].AttributeAdd;
		// Only indices 1 and 2 of LoveKissGold are shown.
		this.kissGold1.text = this.cpInfo.LoveKissGold[1].ToString();
		this.kissGold2.text = this.cpInfo.LoveKissGold[2].ToString();
		this.ringName.text = this.MXinWuLevelList.XinWuLevel[this.cpInfo.LoveRingLevel - 1].RingName;
		this.ringFrame.spriteName = "bg-ql0-" + this.MXinWuLevelList.XinWuLevel[this.cpInfo.LoveRingLevel - 1].RingQuality;
		// Prefix and suffix strings depend on Sex 1 or 2; any other value leaves the label's
		// previous text in place.
		if (MDBFactory.Instance.mMerryPlayerDetail.IconInfo.Sex == 1)
		{
			this.wifeName.text = Txt.GetString("LoveHouse34") + MDBFactory.Instance.mMerryPlayerDetail.IconInfo.Name + Txt.GetString("LoveHouse36");
		}
		else if (MDBFactory.Instance.mMerryPlayerDetail.IconInfo.Sex == 2)
		{
			this.wifeName.text = Txt.GetString("LoveHouse34") + MDBFactory.Instance.mMerryPlayerDetail.IconInfo.Name + Txt.GetString("LoveHouse37");
		}
		if (this.cpInfo.OtherHeadInfo.Sex == 1)
		{
			this.husbandName.text = Txt.GetString("LoveHouse35") + this.cpInfo.OtherHeadInfo.Name + Txt.GetString("LoveHouse36");
		}
		else if (this.cpInfo.OtherHeadInfo.Sex == 2)
		{
			this.husbandName.text = Txt.GetString("LoveHouse35") + this.cpInfo.OtherHeadInfo.Name + Txt.GetString("LoveHouse37");
		}
		// PropAdd is split on "&" and each part on '_'. Field 2 of the first part goes to
		// attackAdd and field 2 of the second part to defenseAdd, so "a_b_30&c_d_15" shows 30 and
		// 15. Fewer parts or fields throw an index exception.
		string[] array = MNGUITools.SplitString(this.CheckXinWuProp(), "&");
		string[] array2 = array[0].Split(new char[]
		{
			'_'
		});
		string[] array3 = array[1].Split(new char[]
		{
			'_'
		});
		this.attackAdd.text = array2[2];
		this.defenseAdd.text = array3[2];
	}
}
