/*
 * Generates fixed game data tables as binary files and reads some of them back to log them, all
 * from one Unity MonoBehaviour. Each Write method fills records in a loop with constant values,
 * turns each record into bytes with MPacketRequest.GetProtoData and passes the bytes to
 * MFile.WriteFile. Two layouts are produced: one file per record under a db subfolder, or a single
 * bundle in db holding a short count followed by length-prefixed records. The Deal methods take
 * bundle bytes, undo that layout with MBinaryReader and MFile.ReadAsObject, and log the first
 * record, so each must be given bytes written by the matching Write method.
 */
using System.IO;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

using ProtoGameRespon;
using ProtoItem;

/// <summary>
/// Methods keep all their working data in locals, so they can be called in any order and repeated.
/// </summary>
public class TestLoadObj : MonoBehaviour
{
	private void Start () {
	
	}
	
	public GameObject uiRootTest;

	public void InitProfeb()
	{
		// Goes through the UIFactory singleton; the string is passed as given.
		UIFactory.Instance.ShowWaitBar("Test");
	}

    /// <summary>
    /// Coroutine that regenerates xiake.db 100 times, one call per frame: yield return 0 makes
    /// Unity resume the loop on the next frame, so the work is spread over about 100 frames instead
    /// of one. It does nothing unless passed to StartCoroutine.
    /// </summary>
    IEnumerator loadObject()
    {
        for (int i = 0; i < 100; i++)
        {
            WriteXiakeBase();
            yield return 0;
        }
        yield return 0;
    }

    /// <summary>
    /// Same per-frame loop as loadObject, after which the callback runs with null once all 100
    /// writes are done; a null initDelg throws only at that last step.
    /// </summary>
    IEnumerator CreatObject(NetEvent.AvartInitCompletedDelegate initDelg)
    {
        for (int i = 0; i < 100; i++)
        {
            WriteXiakeBase();
            yield return 0;
        }
        yield return 0;
		
		initDelg(null);
    }



	public void WriteData()
	{
		WriteChaptInfo();
	}

	public void WriteChaptInfo()
	{
	}

	/// <summary>
	/// Writes 500 separate level files, lv-1 through lv-500 under db/level, each holding one record
	/// with no count or length prefix. Each level carries 3 difficulty entries, each with 8
	/// enemies, each with 10 property values, so 240 values of 10000 per level.
	/// </summary>
	public void WriteLevelInfo()
	{
		for (int i = 0; i < 500; i++)
		{
			LevelInfo level = new LevelInfo();

			level.ID = i + 1;
			// Appends the constant 1, so all 500 levels share one name.
			level.Name = "关卡名字" + 1;
			level.Desc = "功夫不费有心人，这万劫谷之中一片凌乱，似乎刚刚发生过什么。";
			level.LevelNeed = 10;
			level.NumsEnterLimit = 10;

			level.PropLevel = new LevelProp[3];

			for (int il = 0; il < level.PropLevel.Length; il++)
			{
				level.PropLevel[il] = new LevelProp();
				level.PropLevel[il].GiftExpXiaKe = 9000;
				level.PropLevel[il].GiftMoney = 90000;
				level.PropLevel[il].LevelDiffic = 3;

				level.PropLevel[il].EnemyList = new LevelXiakeInfo[8];
				for (int iEnemy = 0; iEnemy < level.PropLevel[il].EnemyList.Length; iEnemy++)
				{
					level.PropLevel[il].EnemyList[iEnemy] = new LevelXiakeInfo();
					level.PropLevel[il].EnemyList[iEnemy].ID = 2;
					level.PropLevel[il].EnemyList[iEnemy].IDXiake = 101;

					level.PropLevel[il].EnemyList[iEnemy].PropValue = new int[10];
					for (int iPropXiake = 0; iPropXiake < level.PropLevel[il].EnemyList[iEnemy].PropValue.Length; iPropXiake++)
					{
						level.PropLevel[il].EnemyList[iEnemy].PropValue[iPropXiake] = 10000;
					}
				}
				
			}
			
			// Serialization happens here, once the nested arrays are all filled.
			byte[] test = MPacketRequest.GetProtoData(level);
			
			// The file name comes from the ID, for example level 7 is written as lv-7 in db/level.
			MFile.WriteFile("db/level", "lv-" + level.ID, test);
		}
	}

	#region item

	/// <summary>
	/// Builds a bundle of 50 records with IDs 201 to 250 in memory and writes it as
	/// db/xiake-suipian.db. The bundle layout, shared by every bundle writer here, is a count
	/// written by BinaryWriter.Write(short) followed, per record, by a short length and that many
	/// record bytes; BinaryWriter writes each short as 2 little-endian bytes.
	/// </summary>
	public void WriteItemXialinSuipian()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);

		// The count is a short because the readers take it back with ReadShort; it must stay at or
		// below 32767.
		short numsItem = 50;
		bw.Write(numsItem);
		for (int i = 0; i < numsItem; i++)
		{
			ItemXiaLingInfo item = new ItemXiaLingInfo();

			// 200 + 1 + i gives 201 for i = 0 and 250 for i = 49.
			item.ID = 200 + 1 + i;
			item.Name = "侠灵碎片" + item.ID;

			byte[] dataBuff = MPacketRequest.GetProtoData(item);
			// The length is cast to short to match the reader's ReadShort, so a single record must
			// encode to at most 32767 bytes; a longer one would wrap to a negative length.
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}

		// Flush pushes any buffered bytes into the MemoryStream so that ms.Length below counts all
		// of them.
		bw.Flush();

		byte[] dataBuffBag = new byte[ms.Length];
		// Writing leaves the position at the end; without rewinding, Read would copy nothing and
		// the buffer would stay all zeros.
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();
		
		MFile.WriteFile("db", "xiake-suipian.db", dataBuffBag);

	}

	/// <summary>
	/// Same bundle layout with 300 records, IDs 601 to 900, written to db/baowu-suipian.db.
	/// </summary>
	public void WriteItemBaowuSuipian()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);

		short numsItem = 300;
		bw.Write(numsItem);
		for (int i = 0; i < numsItem; i++)
		{
			ItemBaoWuSuiPianInfo item = new ItemBaoWuSuiPianInfo();

			item.ID = 600 + 1 + i;
			item.Name = "宝物碎片" + item.ID;
			
			byte[] dataBuff = MPacketRequest.GetProtoData(item);
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}

		bw.Flush();

		byte[] dataBuffBag = new byte[ms.Length];
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();
		
		MFile.WriteFile("db", "baowu-suipian.db", dataBuffBag);

	}

	/// <summary>
	/// Same bundle layout with 50 records, IDs 401 to 450, each priced 90000, written to
	/// db/equip-suipian.db.
	/// </summary>
	public void WriteItemEquipSuipian()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);

		short numsItem = 50;
		bw.Write(numsItem);
		for (int i = 0; i < numsItem; i++)
		{
			ItemEqpSuiPianInfo item = new ItemEqpSuiPianInfo();

			item.ID = 400 + 1 + i;
			item.Name = "装备碎片" + item.ID;
			item.Price = 90000;
			
			byte[] dataBuff = MPacketRequest.GetProtoData(item);
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}

		bw.Flush();

		byte[] dataBuffBag = new byte[ms.Length];
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();
		
		MFile.WriteFile("db", "equip-suipian.db", dataBuffBag);

	}

	/// <summary>
	/// Same bundle layout with 50 records, IDs 801 to 850, written to db/item-lipin.db; every
	/// record gets the same description text and a NumsNice of 1000.
	/// </summary>
	public void WriteItemLiPin()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);

		short numsItem = 50;
		bw.Write(numsItem);
		for (int i = 0; i < numsItem; i++)
		{
			ItemLiPinInfo item = new ItemLiPinInfo();
			
			item.ID = 800 + i + 1;
			item.Name = "礼品物品" + item.ID;
			item.Desc = "一般系于腰间或肘后之下的腰带上，内装多种浓烈芳香气味的草药研制的细末，奇香无比。" +
				"增加100点大侠好感度" ;
			item.NumsNice = 1000;
			item.Price = 90000;
			
			byte[] dataBuff = MPacketRequest.GetProtoData(item);
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}
		
		bw.Flush();
		
		byte[] dataBuffBag = new byte[ms.Length];
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();
		
		MFile.WriteFile("db", "item-lipin.db", dataBuffBag);
		
	}

	/// <summary>
	/// Same bundle layout with 50 records, IDs 701 to 750, written to db/item-bag.db.
	/// </summary>
	public void WriteItemBag()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);
		
		short numsItem = 50;
		bw.Write(numsItem);
		for (int i = 0; i < numsItem; i++)
		{
			ItemBagInfo item = new ItemBagInfo();
			
			item.ID = 700 + i + 1;
			item.Name = "背包物品" + item.ID;
			item.Desc = "以黄金所铸的宝箱，打开后可随机获得绿色，蓝色，紫色装备、宝物和侠客好感礼物。";
			item.Price = 90000;
			
			byte[] dataBuff = MPacketRequest.GetProtoData(item);
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}
		
		bw.Flush();
		
		byte[] dataBuffBag = new byte[ms.Length];
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();
		
		MFile.WriteFile("db", "item-bag.db", dataBuffBag);

	}

	#endregion

	#region bowu

	/// <summary>
	/// Writes 50 per-record files named bws-501 to bws-550 under db/bw. The record gets no ID; the
	/// number in the file name, 500 + i + 1, is its only link to a baowu ID, and it covers the
	/// first 50 of the 501 to 600 IDs that WriteBaowu uses.
	/// </summary>
	public void WriteBaoStrongInfo()
	{
		for (int i = 0; i < 50; i++)
		{
			BaowuStrongInfo bweqp = new BaowuStrongInfo();

			// The arrays hold 13, 13, 10, 11 and 11 entries in turn, and within each array every
			// entry is the same string.
			bweqp.PropDescStrong = new string[13]{
				"331_191_308","331_191_308","331_191_308",
				"331_191_308","331_191_308","331_191_308",
				"331_191_308","331_191_308","331_191_308",
				"331_191_308","331_191_308","331_191_308",
				"331_191_308",
			};
			bweqp.PropDesJingLian = new string[13]{
				"331_191_308","331_191_308","331_191_308",
				"331_191_308","331_191_308","331_191_308",
				"331_191_308","331_191_308","331_191_308",
				"331_191_308","331_191_308","331_191_308",
				"331_191_308",
			};
			bweqp.MoneyNeedJingLian = new int[] {200000,200000,200000,200000,200000,
				200000,200000,200000,200000,200000
			};
			bweqp.ItemNeedJingLian = new string[11]{
				"5000041_2&5000041_2","5000041_2&5000041_2","5000041_2&5000041_2",
				"5000041_2&5000041_2","5000041_2&5000041_2","5000041_2&5000041_2",
				"5000041_2&5000041_2","5000041_2&5000041_2","5000041_2&5000041_2",
				"5000041_2&5000041_2","5000041_2&5000041_2",
			};
			bweqp.ItemBack = new string[11]{
				"5000041_2&5000041_2","5000041_2&5000041_2","5000041_2&5000041_2",
				"5000041_2&5000041_2","5000041_2&5000041_2","5000041_2&5000041_2",
				"5000041_2&5000041_2","5000041_2&5000041_2","5000041_2&5000041_2",
				"5000041_2&5000041_2","5000041_2&5000041_2",
			};

			byte[] test = MPacketRequest.GetProtoData(bweqp);
			
			MFile.WriteFile("db/bw", "bws-" +  (500 + i + 1), test);
		}
	}

	/// <summary>
	/// Writes 20 files bwsts-1 to bwsts-20 under db/bw, one per LevelBase value from 1 to 20, each
	/// with four 10-entry arrays all set to 50000.
	/// </summary>
	public void WriteBaoWuStrongNeedInfo()
	{
		for (int i = 0; i < 20; i++)
		{
			BaowuStrongSpendInfo bws = new BaowuStrongSpendInfo();
			bws.LevelBase = 1 + i;
			
			int numsNeed = 10;
			bws.MoneyNeed = new int[numsNeed];
			for (int il = 0; il < bws.MoneyNeed.Length; il++)
			{
				bws.MoneyNeed[il] = 50000;
			}
			
			bws.MoneyBack = new int[numsNeed];
			// All four arrays are sized numsNeed, so bounding these loops by MoneyNeed.Length
			// fills each one completely.
			for (int il = 0; il < bws.MoneyNeed.Length; il++)
			{
				bws.MoneyBack[il] = 50000;
			}
			
			bws.ExpNeed = new int[numsNeed];
			for (int il = 0; il < bws.MoneyNeed.Length; il++)
			{
				bws.ExpNeed[il] = 50000;
			}
			
			bws.ExpBack = new int[numsNeed];
			for (int il = 0; il < bws.MoneyNeed.Length; il++)
			{
				bws.ExpBack[il] = 50000;
			}
			
			byte[] test = MPacketRequest.GetProtoData(bws);
			
			MFile.WriteFile("db/bw", "bwsts-" + (i + 1), test);
		}
	}

	/// <summary>
	/// Bundle of 100 records, IDs 501 to 600, written to db/baowu.db; the records differ only in
	/// ID.
	/// </summary>
	public void WriteBaowu()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);
		
		short numsBw = 100;
		bw.Write(numsBw);
		for (int i = 0; i < numsBw; i++)
		{
			BaoWuInfo bw1 = new BaoWuInfo();
			
			bw1.ID = 500 + 1 + i;
			bw1.Name = "两仪护心功";
			bw1.Desc = "霸道内劲，施展起来如耀日般暴烈，使人不敢正面应对，唯有避其锋锐方可与其一较高下。！";
			bw1.BawuType = 2;
			bw1.Quality = 5;
			bw1.LevelBase = 10;
			
			bw1.IsJingLian = true;
			bw1.PropValueLock = "282_20&193_40";
			bw1.IsStrong = true;
			bw1.IsExpBack = true;
			bw1.IsDestory = true;
			bw1.MakeItemNeed = "6000153_1&6000154_1&6000155_1&6000156_1&6000157_1&6000158_1";
			bw1.StrongNeedID = 10;
			
			byte[] dataBuff = MPacketRequest.GetProtoData(bw1);
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}
		
		bw.Flush();
		
		byte[] dataBuffBag = new byte[ms.Length];
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();
		
		MFile.WriteFile("db", "baowu.db", dataBuffBag);		
	}

	/// <summary>
	/// Reverses WriteBaowu's layout: reads the count, then for each record its length and that many
	/// bytes, and turns the bytes back into a BaoWuInfo with MFile.ReadAsObject. The list lives
	/// only in this method, so the visible result is the logged count, Baowu:100 for a file from
	/// WriteBaowu.
	/// </summary>
	public void DealBaowuData(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		MBinaryReader br = new MBinaryReader(ms);

		List<BaoWuInfo> listBaowu = new List<BaoWuInfo>(0);

		// The count is the first field, so data must start at the beginning of a bundle, not at a
		// record.
		int numsdata = (int)br.ReadShort();
		MDebug.Log("Baowu:" + numsdata);
		for (int i = 0; i < numsdata; i++)
		{
			int numGetData = (int)br.ReadShort();
			byte[] item = new byte[numGetData];
			// Reading exactly numGetData bytes leaves the stream at the next record's length
			// field.
			br.Read(item, 0, numGetData);
			BaoWuInfo bw = MFile.ReadAsObject<BaoWuInfo>(item);
			listBaowu.Add(bw);
		}

		br.Close();
		ms.Close();
	}
	#endregion 
	#region skill
	/// <summary>
	/// Bundle of 100 skill records, IDs 1 to 100, all with the same name and description, written
	/// to db/skill.db.
	/// </summary>
	public void WriteSkill()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);
		
		short numsSkill = 100;
		bw.Write(numsSkill);
		for (int i = 0; i < numsSkill; i++)
		{
			SkillInfo xiake = new SkillInfo();
			
			xiake.ID = i + 1;
			xiake.Name = "生命值上限+51.8%";
			xiake.Desc = "[法术]对地方单体造成90%-100%的攻击伤害伤害并且造成一点怒气！对地方单体造成90%-100%的攻击伤害伤害并且造成一点怒气！"
				;
			
			byte[] dataBuff = MPacketRequest.GetProtoData(xiake);
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}
		
		bw.Flush();
		
		byte[] dataBuffBag = new byte[ms.Length];
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();
		
		MFile.WriteFile("db", "skill.db", dataBuffBag);		
	}
	
	/// <summary>
	/// Reads skill.db the same way DealBaowuData reads baowu.db, logging Skill: followed by the
	/// count, 100 for a file from WriteSkill.
	/// </summary>
	public void DealSkillData(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		MBinaryReader br = new MBinaryReader(ms);
		
		List<SkillInfo> listSkill = new List<SkillInfo>(0);
		
		int numsdata = (int)br.ReadShort();
		MDebug.Log("Skill:" + numsdata);
		for (int i = 0; i < numsdata; i++)
		{
			int numGetData = (int)br.ReadShort();
			byte[] item = new byte[numGetData];
			br.Read(item, 0, numGetData);
			SkillInfo xiake = MFile.ReadAsObject<SkillInfo>(item);
			listSkill.Add(xiake);
		}
		
		br.Close();
		ms.Close();
	}

	#endregion 
	#region Xiake

	/// <summary>
	/// Writes 200 per-record files xkbs-101 to xkbs-300 under db/xk; each gets five 10-entry int
	/// arrays of 50000 and one 10-entry string array repeating the same text.
	/// </summary>
	public void WriteXiakeBigStrongInfo()
	{
		for (int i = 0; i < 200; i++)
		{
			XiaKeBigStrongInfo xks = new XiaKeBigStrongInfo();
			xks.ID = 100 + 1 + i;
			int numNeed = 10;

			xks.HP = new int[numNeed];
			for (int il = 0; il < xks.HP.Length; il++)
			{
				xks.HP[il] = 50000;
			}
			
			xks.Attack = new int[numNeed];
			// HP and Attack are both sized numNeed, so the HP bound covers all of Attack.
			for (int il = 0; il < xks.HP.Length; il++)
			{
				xks.Attack[il] = 50000;
			}
			
			xks.DefNei = new int[numNeed];
			for (int il = 0; il < xks.DefNei.Length; il++)
			{
				xks.DefNei[il] = 50000;
			}
			
			xks.DefWai = new int[numNeed];
			for (int il = 0; il < xks.DefWai.Length; il++)
			{
				xks.DefWai[il] = 50000;
			}
			
			xks.MoneyNeed = new int[numNeed];
			for (int il = 0; il < xks.MoneyNeed.Length; il++)
			{
				xks.MoneyNeed[il] = 50000;
			}
			
			xks.ItemNeed = new string[numNeed];
			for (int il = 0; il < xks.ItemNeed.Length; il++)
			{
				xks.ItemNeed[il] = "7000001_100&7000002_100";
			}
			
			byte[] test = MPacketRequest.GetProtoData(xks);
			
			MFile.WriteFile("db/xk", "xkbs-" +  xks.ID, test);
		}
	}

	/// <summary>
	/// Writes 200 files xks-101 to xks-300 under db/xk with four 200-entry arrays of 50000 and no
	/// money or item arrays.
	/// </summary>
	public void WriteXiakeStrongInfo()
	{
		for (int i = 0; i < 200; i++)
		{
			XiaKeStrongInfo xks = new XiaKeStrongInfo();
			xks.ID = 100 + 1 + i;
			int numNeed = 200;
			
			xks.HP = new int[numNeed];
			for (int il = 0; il < xks.HP.Length; il++)
			{
				xks.HP[il] = 50000;
			}
			
			xks.Attack = new int[numNeed];
			for (int il = 0; il < xks.HP.Length; il++)
			{
				xks.Attack[il] = 50000;
			}
			
			xks.DefNei = new int[numNeed];
			for (int il = 0; il < xks.DefNei.Length; il++)
			{
				xks.DefNei[il] = 50000;
			}
			
			xks.DefWai = new int[numNeed];
			for (int il = 0; il < xks.DefNei.Length; il++)
			{
				xks.DefWai[il] = 50000;
			}

			byte[] test = MPacketRequest.GetProtoData(xks);
			
			MFile.WriteFile("db/xk", "xks-" +  xks.ID, test);
		}
	}

	/// <summary>
	/// Writes 20 files, xksts-1 to xksts-20 under db/xk, named by LevelBase; each holds four
	/// 200-entry arrays of 50000 as a bare record, the form DealXiaKeStrongSpendInfo reads.
	/// </summary>
	public void WriteXiakeStrongSpendInfo()
	{
		short numNeedStrong = 20;
		for (int i = 0; i < numNeedStrong; i++)
		{
			XiaKeStrongNeedInfo xks = new XiaKeStrongNeedInfo();
			xks.LevelBase = i + 1;
			int numNeed = 200;
			
			xks.MoneyNeed = new int[numNeed];
			for (int il = 0; il < xks.MoneyNeed.Length; il++)
			{
				xks.MoneyNeed[il] = 50000;
			}
			
			xks.MoneyBack = new int[numNeed];
			for (int il = 0; il < xks.MoneyNeed.Length; il++)
			{
				xks.MoneyBack[il] = 50000;
			}
			
			xks.ExpNeed = new int[numNeed];
			for (int il = 0; il < xks.MoneyNeed.Length; il++)
			{
				xks.ExpNeed[il] = 50000;
			}
			
			xks.ExpBack = new int[numNeed];
			for (int il = 0; il < xks.MoneyNeed.Length; il++)
			{
				xks.ExpBack[il] = 50000;
			}
			
			byte[] test = MPacketRequest.GetProtoData(xks);
			
			MFile.WriteFile("db/xk", "xksts-" +  xks.LevelBase, test);
		}
	}


	/// <summary>
	/// Parses one "xksts-" file as WriteXiakeStrongSpendInfo writes it: a single record, with no
	/// count or length prefix.
	/// </summary>
	public void DealXiaKeStrongSpendInfo(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		MBinaryReader br = new MBinaryReader(ms);

		List<XiaKeStrongNeedInfo> listXiaKePeiShe = new List<XiaKeStrongNeedInfo>(0);

		// The file holds exactly one record, so the loop runs once and the whole input is that
		// record.
		int numsdata = 1;

		MDebug.Log("XiaKe-Strong:" + numsdata);
		for (int i = 0; i < numsdata; i++)
		{
			// With no length prefix the record length is the whole input; a 900-byte file, for
			// example, is read as one 900-byte record.
			int numGetData = data.Length;
			byte[] item = new byte[numGetData];
			br.Read(item, 0, numGetData);
			XiaKeStrongNeedInfo xks = MFile.ReadAsObject<XiaKeStrongNeedInfo>(item);
			listXiaKePeiShe.Add(xks);
		}

		br.Close();
		ms.Close();

		// Prints the 200 MoneyNeed values of the single record; from a WriteXiakeStrongSpendInfo
		// file each one is 50000.
		UIFactory.PrintArray(listXiaKePeiShe[0].MoneyNeed);
	}




	/// <summary>
	/// Bundle of 300 records, IDs 101 to 400, written to db/xiake.db; this is the call both
	/// coroutines repeat.
	/// </summary>
	public void WriteXiakeBase()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);

		short numsXiake = 300;
		bw.Write(numsXiake);
		for (int i = 0; i < numsXiake; i++)
		{
			XiaKeBaseInfo xiake = new XiaKeBaseInfo();

			xiake.ID = 100 + 1 + i;
			xiake.Name = "侠客侠客" + xiake.ID;
			xiake.Quality = 4;
			xiake.LevelBase = 3;
			xiake.NumsBackHunYu = 1000;
			// Integer 201 joined to the string gives the text 201_10.
			xiake.MakeNumsNeed = 201 + "_10";

			xiake.SchoolID = 3;
			xiake.Desc = "木讷老实、相貌丑陋、不善词令，误打误撞习得了绝世武功。";
			xiake.SkillBaseID = 10;
			xiake.StrongNeedID = 10;
			xiake.SkillID = 10;

			byte[] dataBuff = MPacketRequest.GetProtoData(xiake);
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}

		bw.Flush();

		byte[] dataBuffBag = new byte[ms.Length];
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();

		MFile.WriteFile("db", "xiake.db", dataBuffBag);

	}

	/// <summary>
	/// Reads xiake.db's layout, logging XiaKe: and the count, 300 for a file from WriteXiakeBase.
	/// </summary>
	public void DealXiaKeBaseData(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		MBinaryReader br = new MBinaryReader(ms);

		List<XiaKeBaseInfo> listXiake = new List<XiaKeBaseInfo>(0);

		int numsdata = (int)br.ReadShort();
		MDebug.Log("XiaKe:" + numsdata);
		for (int i = 0; i < numsdata; i++)
		{
			int numGetData = (int)br.ReadShort();
			byte[] item = new byte[numGetData];
			br.Read(item, 0, numGetData);
			XiaKeBaseInfo xiake = MFile.ReadAsObject<XiaKeBaseInfo>(item);
			listXiake.Add(xiake);
		}

		br.Close();
		ms.Close();
	}
	#endregion 
	#region Equip

	/// <summary>
	/// Bundle of 100 records, IDs 301 to 400, written to db/equip.db.
	/// </summary>
	public void WriteEquip()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);

		short numsEquip = 100;
		bw.Write(numsEquip);
		for (int i = 0; i < numsEquip; i++)
		{
			EquipInfo equip = new EquipInfo();

			equip.ID = 300 + 1 + i;
			equip.Name = "兽纹护心甲";
			equip.Desc = "苍龙负图山巍峨,九十九曲水清澈,乱世慷慨有行歌,千万人中有相和。";
			equip.Quality = 4;
			equip.LevelBase = 3;
			equip.PartId = 5;
			equip.FullId = 6;

			equip.IsXiLian = true;
			equip.IsRongLian = true;
			equip.IsCanCell = true;
			equip.StrongNeedID = 10;
			equip.XiLianNeedID = 10;
			// Concatenation gives the text 4000001_5.
			equip.MakeNumsNeed = 4000001 + "_5";
			
			
			byte[] dataBuff = MPacketRequest.GetProtoData(equip);
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}
		
		bw.Flush();
		
		byte[] dataBuffBag = new byte[ms.Length];
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();
		
		MFile.WriteFile("db", "equip.db", dataBuffBag);		

	}

	/// <summary>
	/// Writes 20 files eqpsts-1 to eqpsts-20 under db/eqp, each with two 200-entry arrays of 50000;
	/// the record has no level or ID set, so only the file name numbers it.
	/// </summary>
	public void WriteEquipStrongSpendInfo()
	{
		short numNeedStrong = 20;
		for (int i = 0; i < numNeedStrong; i++)
		{
			EquipStrongNeedInfo bw = new EquipStrongNeedInfo();
			int numNeed = 200;
			bw.MoneyNeed = new int[numNeed];
			for (int il = 0; il < bw.MoneyNeed.Length; il++)
			{
				bw.MoneyNeed[il] = 50000;
			}
			
			bw.MoneyBack = new int[numNeed];
			for (int il = 0; il < bw.MoneyNeed.Length; il++)
			{
				bw.MoneyBack[il] = 50000;
			}
			
			byte[] test = MPacketRequest.GetProtoData(bw);
			
			MFile.WriteFile("db/eqp", "eqpsts-" +  (1 + i), test);
		}
	}


	/// <summary>
	/// Writes 20 files eqpbs-1 to eqpbs-20 under db/eqp with four 200-entry arrays of 50000; the
	/// later loops are bounded by AttackMax.Length, which equals numNeed like the other arrays.
	/// </summary>
	public void WriteEquipXiLianInfo()
	{
		short numNeedStrong = 20;
		for (int i = 0; i < numNeedStrong; i++)
		{
			EquipXiLianInfo bw = new EquipXiLianInfo();
			int numNeed = 200;
			bw.HPMax = new int[numNeed];
			for (int il = 0; il < bw.HPMax.Length; il++)
			{
				bw.HPMax[il] = 50000;
			}
			
			bw.AttackMax = new int[numNeed];
			for (int il = 0; il < bw.AttackMax.Length; il++)
			{
				bw.AttackMax[il] = 50000;
			}
			
			bw.DefNeiMax = new int[numNeed];
			for (int il = 0; il < bw.AttackMax.Length; il++)
			{
				bw.DefNeiMax[il] = 50000;
			}
			
			bw.DefWaiMax = new int[numNeed];
			for (int il = 0; il < bw.AttackMax.Length; il++)
			{
				bw.DefWaiMax[il] = 50000;
			}
			
			byte[] test = MPacketRequest.GetProtoData(bw);
			
			MFile.WriteFile("db/eqp", "eqpbs-" +  (1 + i), test);
		}
	}

	/// <summary>
	/// Writes 100 files eqps-301 to eqps-400 under db/eqp, one per equipment ID from WriteEquip,
	/// each with four 200-entry arrays of 50000.
	/// </summary>
	public void WriteEquipStrongInfo()
	{
		short numNeedStrong = 100;
		for (int i = 0; i < numNeedStrong; i++)
		{
			EquipStrongInfo bw = new EquipStrongInfo();
			bw.ID = 300 + 1 + i;
			int numNeed = 200;
			bw.HP = new int[numNeed];
			for (int il = 0; il < bw.HP.Length; il++)
			{
				bw.HP[il] = 50000;
			}
			
			bw.Attack = new int[numNeed];
			for (int il = 0; il < bw.HP.Length; il++)
			{
				bw.Attack[il] = 50000;
			}
			
			bw.DefNei = new int[numNeed];
			for (int il = 0; il < bw.HP.Length; il++)
			{
				bw.DefNei[il] = 50000;
			}
			
			bw.DefWai = new int[numNeed];
			for (int il = 0; il < bw.HP.Length; il++)
			{
				bw.DefWai[il] = 50000;
			}

			byte[] test = MPacketRequest.GetProtoData(bw);

			MFile.WriteFile("db/eqp", "eqps-" +  bw.ID, test);
		}
	}

	/// <summary>
	/// Reads equip.db's layout and logs the first record through PrintEquipInfo; with a count of
	/// zero, listEquip[0] throws ArgumentOutOfRangeException before the streams are closed.
	/// </summary>
	public void DealEquipData(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		MBinaryReader br = new MBinaryReader(ms);

		List<EquipInfo> listEquip = new List<EquipInfo>(0);

		int numsdata = (int)br.ReadShort();

		MDebug.Log("Equip:" + numsdata);
		for (int i = 0; i < numsdata; i++)
		{
			int numGetData = (int)br.ReadShort();
			byte[] item = new byte[numGetData];
			br.Read(item, 0, numGetData);
			EquipInfo eqp = MFile.ReadAsObject<EquipInfo>(item);
			listEquip.Add(eqp);
		}

		PrintEquipInfo(listEquip[0]);

		br.Close();
		ms.Close();
	}

	/// <summary>
	/// Nothing separates the fields after the colon, so record 301 with both flags set logs as 301
	/// and a colon, then the name, then TrueTrue.
	/// </summary>
	void PrintEquipInfo(EquipInfo epi)
	{
		MDebug.Log(epi.ID + ":" + epi.Name + epi.IsXiLian + epi.IsRongLian);
		MDebug.Log(epi.Desc);
		MDebug.Log(epi.PropStr);
	}

	/// <summary>
	/// Bundle of 10 records, IDs 1 to 10, each with four 4-entry arrays holding 2, 3, 4 and 5,
	/// written to db/equipfull.db.
	/// </summary>
	public void WriteEquipFull()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);
		
		short numsEquip = 10;
		bw.Write(numsEquip);
		for (int i = 0; i < numsEquip; i++)
		{
			EquipFullInfo equip = new EquipFullInfo();
			
			equip.ID = 1 + i;
			equip.HP = new int[4]{2,3,4,5};
			equip.Attack = new int[4]{2,3,4,5};
			equip.DefNei = new int[4]{2,3,4,5};
			equip.DefWai = new int[4]{2,3,4,5};
			
			byte[] dataBuff = MPacketRequest.GetProtoData(equip);
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}
		
		bw.Flush();
		
		byte[] dataBuffBag = new byte[ms.Length];
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();
		
		MFile.WriteFile("db", "equipfull.db", dataBuffBag);		
		
	}

	/// <summary>
	/// Reads equipfull.db's layout and logs the first record's ID and its four arrays, which from a
	/// WriteEquipFull file each hold 2, 3, 4, 5; an empty bundle throws at listEquipSuit[0].
	/// </summary>
	public void DealEquipFullData(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		MBinaryReader br = new MBinaryReader(ms);
		
		List<EquipFullInfo> listEquipSuit = new List<EquipFullInfo>(0);
		
		int numsdata = (int)br.ReadShort();
		MDebug.Log("ItemFull:" + numsdata);
		for (int i = 0; i < numsdata; i++)
		{
			int numGetData = (int)br.ReadShort();
			byte[] item = new byte[numGetData];
			br.Read(item, 0, numGetData);
			EquipFullInfo bw = MFile.ReadAsObject<EquipFullInfo>(item);
			listEquipSuit.Add(bw);
		}
		
		MDebug.Log(listEquipSuit [0].ID + ":");
		MDebug.Log("HP:");
		UIFactory.PrintArray (listEquipSuit [0].HP);
		MDebug.Log("Atk:");
		UIFactory.PrintArray (listEquipSuit [0].Attack);
		MDebug.Log("Def1:");
		UIFactory.PrintArray (listEquipSuit [0].DefNei);
		MDebug.Log("Def2:");
		UIFactory.PrintArray (listEquipSuit [0].DefWai);
		
		br.Close();
		ms.Close();
		
	}

	#endregion 
	#region PeiYuan
	
	/// <summary>
	/// Bundle of 500 records, IDs 1 to 500, written to db/peiyuan.db.
	/// </summary>
	public void WritePeiYuan()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);
		
		short numsPeiyuan = 500;
		bw.Write(numsPeiyuan);
		for (int i = 0; i < numsPeiyuan; i++)
		{
			PeiYuanInfo taleant = new PeiYuanInfo();
			
			taleant.ID = i + 1;
			// 101.ToString() through 106.ToString() give the strings 101 to 106, the first six IDs
			// that WriteXiakeBase produces.
			taleant.TargetIDActive = new string[6]{101.ToString(),102.ToString(),103.ToString(),104.ToString(),105.ToString(),106.ToString()};
			taleant.Name = "配缘配缘1";
			
			
			byte[] dataBuff = MPacketRequest.GetProtoData(taleant);
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}
		
		bw.Flush();
		
		byte[] dataBuffBag = new byte[ms.Length];
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();
		
		MFile.WriteFile("db", "peiyuan.db", dataBuffBag);		
		
	}
	
	/// <summary>
	/// Reads peiyuan.db's layout; the count is logged under the Tianfus: label, the same one
	/// DealTianFuData uses, so the log alone does not tell the two apart.
	/// </summary>
	public void DealPeiYuanData(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		MBinaryReader br = new MBinaryReader(ms);
		
		List<PeiYuanInfo> listPeiyuan = new List<PeiYuanInfo>(0);
		
		int numsdata = (int)br.ReadShort();
		MDebug.Log("Tianfus:" + numsdata);
		for (int i = 0; i < numsdata; i++)
		{
			int numGetData = (int)br.ReadShort();
			byte[] item = new byte[numGetData];
			br.Read(item, 0, numGetData);
			PeiYuanInfo bw = MFile.ReadAsObject<PeiYuanInfo>(item);
			listPeiyuan.Add(bw);
		}
		
		MDebug.Log(listPeiyuan[0].ID + ":");
		MDebug.Log(listPeiyuan[0].Name);
		UIFactory.PrintArray (listPeiyuan [0].TargetIDActive);
		br.Close();
		ms.Close();
		
	}

	#endregion PeiYuan
	#region Tianfu
	
	/// <summary>
	/// Bundle of 500 records, IDs 1 to 500, written to db/tianfu.db.
	/// </summary>
	public void WriteTianFu()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);
		
		short numsTianfu = 500;
		bw.Write(numsTianfu);
		for (int i = 0; i < numsTianfu; i++)
		{
			TianFuInfo taleant = new TianFuInfo();
			
			taleant.ID = i + 1;
			taleant.Desc = "生命值上限+51.8%生命值上限+51.8%";
			taleant.Name = "天赋1";
			
			
			byte[] dataBuff = MPacketRequest.GetProtoData(taleant);
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}
		
		bw.Flush();
		
		byte[] dataBuffBag = new byte[ms.Length];
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();
		
		MFile.WriteFile("db", "tianfu.db", dataBuffBag);		
		
	}
	
	/// <summary>
	/// Reads tianfu.db's layout and logs the first record's ID, name and description; an empty
	/// bundle throws at listTianfu[0].
	/// </summary>
	public void DealTianFuData(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		MBinaryReader br = new MBinaryReader(ms);
		
		List<TianFuInfo> listTianfu = new List<TianFuInfo>(0);
		
		int numsdata = (int)br.ReadShort();
		MDebug.Log("Tianfus:" + numsdata);
		for (int i = 0; i < numsdata; i++)
		{
			int numGetData = (int)br.ReadShort();
			byte[] item = new byte[numGetData];
			br.Read(item, 0, numGetData);
			TianFuInfo bw = MFile.ReadAsObject<TianFuInfo>(item);
			listTianfu.Add(bw);
		}
		
		MDebug.Log(listTianfu[0].ID + ":");
		MDebug.Log(listTianfu[0].Name);
		MDebug.Log(listTianfu[0].Desc);
		br.Close();
		ms.Close();
		
	}
	#endregion  Tianfu
	#region Buff
	
	/// <summary>
	/// Bundle of 1000 records, IDs 1 to 1000, written to db/buff.db; 1000 is well inside the short
	/// range the count field allows.
	/// </summary>
	public void WriteBuff()
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);
		
		short numsBuff = 1000;
		bw.Write(numsBuff);
		for (int i = 0; i < numsBuff; i++)
		{
			BuffInfo taleant = new BuffInfo();
			
			taleant.ID = i + 1;
			taleant.Name = "生命值上限+51.8%";
			
			
			byte[] dataBuff = MPacketRequest.GetProtoData(taleant);
			bw.Write((short)dataBuff.Length);
			bw.Write(dataBuff, 0, dataBuff.Length);
		}
		
		bw.Flush();
		
		byte[] dataBuffBag = new byte[ms.Length];
		ms.Position = 0;
		ms.Read(dataBuffBag, 0, dataBuffBag.Length);
		ms.Close();
		bw.Close();
		
		MFile.WriteFile("db", "buff.db", dataBuffBag);		
		
	}
	
	/// <summary>
	/// Reads buff.db's layout and logs the first record's name before its ID; an empty bundle
	/// throws at listBuff[0].
	/// </summary>
	public void DealBuffData(byte[] data)
	{
		MemoryStream ms = new MemoryStream(data);
		MBinaryReader br = new MBinaryReader(ms);
		
		List<BuffInfo> listBuff = new List<BuffInfo>(0);
		
		int numsdata = (int)br.ReadShort();
		MDebug.Log("Buffs:" + numsdata);
		for (int i = 0; i < numsdata; i++)
		{
			int numGetData = (int)br.ReadShort();
			byte[] item = new byte[numGetData];
			br.Read(item, 0, numGetData);
			BuffInfo bw = MFile.ReadAsObject<BuffInfo>(item);
			listBuff.Add(bw);
		}
		
		MDebug.Log(listBuff[0].Name);
		MDebug.Log(listBuff[0].ID + ":");
		
		br.Close();
		ms.Close();
		
	}
	#endregion Buff


	public void WriteXiaKe()
	{
	}
	
	void DealTestProto(byte[] dataBuff)
	{
	}

	/// <summary>
	/// Runs MFile.ReadFileFromStreamAsset as a coroutine for db/test.dat, with DealTestProto as the
	/// callback.
	/// </summary>
	public void ReadData()
	{
		StartCoroutine(MFile.ReadFileFromStreamAsset("db/test.dat", DealTestProto));
	}

	public void ReadDetail()
	{
	}

	// Update is called once per frame
	void Update () {
	}

	public void FloatTip()
	{
	}
}
