/*
 * Checks the game's data side without servers. Replies are serialized with protobuf-net and parsed
 * back through MPacketRespon, so DoUpdate fills MDBFactory. Tables written by TestLoadObj are read
 * back by the game's readers, and an error notice is both reported and shown. GameScene.Start runs
 * before each test.
 */
using System.IO;
using System.Linq;
using ProtoGameRespon;
using UnityEngine;
using Xunit;

public class StoreTests
{
    public StoreTests()
    {
        GameScene.Start();
    }

    /// <summary>
    /// Serializes the reply to bytes and passes them through the game's own packet parser, so the
    /// test data takes the same decoding path.
    /// </summary>
    static MPacketRespon ReadBack(ProtoRespon respon)
    {
        MemoryStream ms = new MemoryStream();
        ProtoBuf.Serializer.Serialize(ms, respon);
        byte[] data = ms.ToArray();
        return MPacketRespon.CreatResponInfo(data, data.Length);
    }

    [Fact]
    public void AReplyWithABagAndPlayerInfoLandsInTheStoreAndTheBagListShowsIt()
    {
        ProtoRespon respon = new ProtoRespon { SerialID = 3, ProtoCMD = 1005 };
        respon.PlayerInfo = new MPlayerInfo { Gold = 120, Money = 3400 };
        respon.BagItem = new MBagItemTools
        {
            ItemList = new[] { new MItemToolsInfo { IDItem = 702, Nums = 2 }, new MItemToolsInfo { IDItem = 701, Nums = 5 } }
        };

        // DoUpdate writes the reply into MDBFactory first, because the bag panel opened next fills
        // itself from that store.
        ReadBack(respon).DoUpdate();
        MUIBagToolsList bag = UIFactory.Instance.InitPanel("PanelBagToolsList").GetComponent<MUIBagToolsList>();

        Assert.Equal(120, MDBFactory.Instance.PlayerInfo.Gold);
        Assert.Equal(2, bag.ListBag.listItem.Count);
        Assert.Equal("2", bag.lableBagNums.text);
    }

    [Fact]
    public void ATableWrittenByTestLoadObjIsReadBackByItsReader()
    {
        TestLoadObj writer = new GameObject("TestLoadObj").AddComponent<TestLoadObj>();
        writer.WriteItemBag();

        // Where a resource update puts a table, the reader takes it before the shipped one.
        string update = Path.Combine(Application.persistentDataPath, "assetbundle_resources", "db");
        Directory.CreateDirectory(update);
        File.Copy(Path.Combine(Application.persistentDataPath, "db", "item-bag.db"), Path.Combine(update, "item-bag.db"));
        bool read = false;
        // InitPlayerData reports through its callback, and RunUntil steps the engine until the
        // callback fires.
        MDBFactory.Instance.InitPlayerData(() => read = true);
        Assert.True(EngineHost.RunUntil(() => read));

        Assert.Equal("背包物品750", MDBFactory.Instance.GetItemBase(750).Name);
    }

    [Fact]
    public void AStrengthenCostFileWrittenByTestLoadObjIsReadBackByItsReader()
    {
        TestLoadObj writer = new GameObject("TestLoadObj").AddComponent<TestLoadObj>();
        writer.WriteXiakeStrongSpendInfo();

        byte[] data = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "db", "xk", "xksts-1"));
        // The test passes as long as parsing the written bytes throws nothing.
        Assert.Null(Record.Exception(() => writer.DealXiaKeStrongSpendInfo(data)));
    }

    [Fact]
    public void AnErrorNoticeIsReportedAndShown()
    {
        ProtoRespon respon = ReadBack(new ProtoRespon
        {
            SysNotify = new[] { new SystemNotify { Content = "Not enough gold", IsErrorRet = true } }
        }).ProtoRespon;

        // For a notice flagged IsErrorRet, PrintSysNotify returns false and IsRetError is true.
        Assert.False(respon.PrintSysNotify());
        Assert.True(respon.IsRetError);
        Assert.True(EngineHost.RunUntil(() => Player.Screen().Contains("Not enough gold"), 2f)); // the float tip panel shows it
    }
}
