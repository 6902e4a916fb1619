/*
 * End-to-end checks that drive the game's panels and scene scripts by clicking named objects,
 * stepping frames and polling with Servers.Until until the screen or player data reaches an
 * expected state. Before each fact, the constructor starts the scene and points the game at the
 * shared Servers fixture. The server-backed facts then create a role and walk a panel flow,
 * asserting money, gold, ranks, scores and login names. The other facts build bare objects and
 * components and drive them frame by frame. The helpers Text, Row, Child and Tagged find labels
 * and list rows, or build named, parented or tagged objects.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// xUnit builds one Servers instance for the whole class and passes it to the constructor of every
/// test instance, so the servers are shared while each fact still gets a newly started scene.
/// </summary>
public class StageBattleAndSceneTests : IClassFixture<Servers>
{
    readonly Servers servers;

    public StageBattleAndSceneTests(Servers servers)
    {
        this.servers = servers;
        // The scene is started before the game is pointed at the fixture, and both happen again
        // for every fact because xUnit builds a new instance per test.
        GameScene.Start();
        servers.PointGameHere();
    }

    /// <summary>
    /// The map's building opens the open chapters and a chapter its stages; a won fight comes back to the list with the
    /// next stage open and the silver given; a difficulty not yet open is refused; a sweep of all
    /// attempts leaves none and the refresh buys them back.
    /// </summary>
    [Fact]
    public void StagesAreFoughtSweptAndRefreshedFromTheLevelList()
    {
        Servers.NewRole();
        Assert.True(Servers.Until(() => Player.FindObject("PanelChaptList") != null));
        GameScene.Click("PanelChaptList");
        MUIList chapters = ((MUIChaptListPanel)UIFactory.Instance.GetPanel("PanelChaptList")).listChapt;
        // Only active items are counted, and the null check keeps the poll from throwing while the
        // list is still being filled.
        Assert.True(Servers.Until(() => chapters.listItem != null && chapters.listItem.Count(i => i.gameObject.activeSelf) == 1)); // chapter 2 opens after 1-3
        GameScene.Click("goItem0");
        Assert.True(Servers.UntilScreen("1-1"));
        // Money is read as a baseline once the stage list shows. One win should add 100 (money +
        // 100). After the sweep the total should be money + 500, so the sweep itself adds 400.
        int money = MDBFactory.Instance.PlayerInfo.Money;

        GameScene.Click("goItem0");
        GameScene.Click("ButtonStart0");
        Assert.True(Servers.UntilScreen("1-2"));
        Assert.Equal(money + 100, MDBFactory.Instance.PlayerInfo.Money);

        GameScene.Click("goItem0");
        // Index 2 asks for a higher difficulty of the same stage, which the server refuses because
        // only the first has been won.
        GameScene.Click("ButtonStart2");
        Assert.True(Servers.UntilScreen("This difficulty is not open"));

        GameScene.Click("goItem0");
        // Unlike the direct read after the fight, the sweep's money and attempt count are polled,
        // so they may arrive over later frames.
        GameScene.Click("ButtonFinish0");
        Assert.True(Servers.Until(() => MDBFactory.Instance.PlayerInfo.Money == money + 500));
        Assert.True(Servers.Until(() => Text("goItem0/lableTimes") == "0"));
        GameScene.Click("goItem0");
        // Reopening the stage shows the same zero in the detail panel's own counter as in the row
        // label.
        Assert.Equal("0", Player.FindObject("lableNumsLevel").GetComponent<UILabel>().text);
        int gold = MDBFactory.Instance.PlayerInfo.Gold;
        // The refresh should restore five attempts for 20 gold. The gold baseline is taken just
        // before the click so only this purchase is measured.
        GameScene.Click("ButtonRfresh");
        Assert.True(Servers.Until(() => Player.FindObject("lableNumsLevel").GetComponent<UILabel>().text == "5"));
        Assert.Equal(gold - 20, MDBFactory.Instance.PlayerInfo.Gold);
    }

    /// <summary>
    /// Returns null when the object is missing instead of throwing, so poll lambdas can compare the
    /// text before the label exists.
    /// </summary>
    static string Text(string name)
    {
        GameObject go = Player.FindObject(name);
        return go != null ? go.GetComponent<UILabel>().text : null;
    }

    /// <summary>
    /// Searches every MPVPPlayerItem in the scene and skips rows whose pInfo is not yet set. It
    /// returns null when no row has that name, which lets Until poll for it.
    /// </summary>
    static MPVPPlayerItem Row(string name)
    {
        return Array.Find(Object.FindObjectsOfType<MPVPPlayerItem>(), r => r.pInfo != null && r.pInfo.PlayerName == name);
    }

    /// <summary>
    /// A battle ends by handing its result back to the map's panel that started it: the arena
    /// list, shown again, asks for the ranks and tips the new one; the race list shows the new score.
    /// </summary>
    [Fact]
    public void ABattleHandsItsResultBackToThePanelThatStartedIt()
    {
        Servers.NewRole();
        Assert.True(Servers.Until(() => Player.FindObject("PanelArenaList") != null));
        GameScene.Click("PanelArenaList");
        Assert.True(Servers.Until(() => Row("Guard 5") != null));
        // The rank is read before the fight. A win against the listed guard should raise it by one
        // (for example 7 becomes 6), both in the tip text and in lableIndex.
        int rank = int.Parse(Text("lableIndex"));
        UICamera.Click(Row("Guard 5").StartOption[0].gameObject);
        // The tip is expected to end with the new rank after the colon, and the list, shown again,
        // should carry the same value.
        Assert.True(Servers.UntilScreen("PVPArena6[-]:" + (rank - 1)));
        Assert.Equal((rank - 1).ToString(), Text("lableIndex"));

        GameScene.Click("PanelRaceList");
        Assert.True(Servers.Until(() => Row("Challenger 3") != null));
        // The row is chosen by sending OnClick straight to it. The start button is then clicked,
        // and the score label should reach 1030.
        Row("Challenger 3").SendMessage("OnClick");
        GameScene.Click("StartArenaNew");
        Assert.True(Servers.Until(() => Text("lableScore") == "1030"));
    }

    /// <summary>
    /// With the default channel, every connector's calls run on the inert Android bridge; no buy
    /// pays; a refused login message does nothing, and the OPPO and vivo SDKs' login messages log
    /// in through the account server as the channel's users.
    /// </summary>
    [Fact]
    public void ChannelLoginMessagesLogInThroughTheAccountServerAndNoConnectorPays()
    {
        // Precondition: the build uses the default channel. The assertions that no connector pays
        // depend on this.
        Assert.Equal(UIPropties.VersionChannel.SELDERIOANDROID, SelmelinUI.BVersion);
        MDBFactory.Instance.PlayerInfo = new ProtoGameRespon.MPlayerInfo();
        // Reflection collects every type whose name begins with SdkConector and takes its public
        // static methods declared on the type itself. Property and event accessors are skipped, as
        // are methods with any parameter that is neither a string nor a primitive.
        foreach (MethodInfo m in typeof(SdkConectorOppo).Assembly.GetTypes().Where(t => t.Name.StartsWith("SdkConector"))
            .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
            .Where(m => !m.IsSpecialName && m.GetParameters().All(p => p.ParameterType == typeof(string) || p.ParameterType.IsPrimitive)))
        {
            // Strings receive "6" and primitives receive 6 converted by Convert.ChangeType, so an
            // int gets 6, a double 6.0 and a bool true. An exception inside any call comes back as
            // TargetInvocationException and fails the fact.
            m.Invoke(null, m.GetParameters().Select(p => p.ParameterType == typeof(string) ? (object)"6" : Convert.ChangeType(6, p.ParameterType)).ToArray());
        }
        string paid = null;
        bool iapPaid = false;
        // The callback only records its result. After five frames the purchase is expected to
        // report "0", and the IAP callback never to run.
        PublicSdkManager.Instance.BuyNow("o1", "p1", "Gold", "6", "6", 1, "", "n1", "", "", "", "", r => paid = r);
        IAPScript.Instance.BuyNow("p1", 1, 6, r => iapPaid = true);
        GameScene.Frames(5);
        Assert.Equal("0", paid);
        Assert.False(iapPaid);

        UIFactory.Instance.InitPanel("PanelAccount");
        try
        {
            oppoCallbackMessage oppo = new GameObject("oppoSDKObserver").AddComponent<oppoCallbackMessage>();
            // A login message with code 0 is sent to this observer. Thirty frames later the user
            // name must still differ from the one a login would produce.
            oppo.OnOppoSdkCallback("{\"callbackType\":\"Login\",\"code\":0,\"data0\":\"u1\",\"data1\":\"t1\",\"data2\":\"s1\"}");
            GameScene.Frames(30);
            Assert.NotEqual("OPPO_t1", UserConfig.UserName);
            // With code 1 the same message logs in. The user name is built from data1 (t1 gives
            // OPPO_t1), and a server id above zero shows the account server answered.
            oppo.OnOppoSdkCallback("{\"callbackType\":\"Login\",\"code\":1,\"data0\":\"u1\",\"data1\":\"t1\",\"data2\":\"s1\"}");
            Assert.True(Servers.Until(() => UserConfig.UserName == "OPPO_t1" && UserConfig.ServerID > 0));

            new GameObject("vivoSDKObserver").AddComponent<VivoCallbackMessage>()
                .OnVivoGameSdkCallback("{\"callbackType\":\"Login\",\"code\":0,\"data0\":\"v7\",\"data1\":\"tok\"}");
            Assert.True(Servers.Until(() => UserConfig.UserName == "VIVO_v7"));
        }
        finally
        {
            // The channel is set back to the default whatever happened, so later facts that assert
            // the default still hold.
            SelmelinUI.BVersion = UIPropties.VersionChannel.SELDERIOANDROID;
        }
    }

    /// <summary>
    /// The new object is made at the origin and parented under the given object, which gives each
    /// script the named child references it expects.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// The scene scripts on the frame loop: the city pans with one finger and zooms with a pinch
    /// within its limits; a follower keeps its offset from the player; a touch drag, a drag and a
    /// slider turn their models; the tower view rises with a drag; a particle takes its layer.
    /// </summary>
    [Fact]
    public void SceneScriptsFollowTouchesDragsAndTheFrameLoop()
    {
        GameObject city = new GameObject("City");
        LKCity lk = city.AddComponent<LKCity>();
        lk.GoMove = Child(city, "GoMove");
        lk.GoMoveCopy = Child(city, "GoMoveCopy");
        lk.GoMoveTarget = Child(city, "GoMoveTarget");
        lk.GoZoom = Child(city, "Camera").AddComponent<Camera>();
        lk.InitRotation = new Vector3(10, 0, 0);
        // The first frame lets the city's start-up code run before any touch arrives.
        GameScene.Frames();
        UICamera.SetTouches(lk.GoZoom, new Vector2(0, 0));
        // Two single-finger positions 66 pixels apart along x make a one-finger drag. It is
        // expected to leave the move target at (10, 0, 2).
        UICamera.SetTouches(lk.GoZoom, new Vector2(66, 0));
        GameScene.Frames();
        // Calling SetTouches with no positions releases the fingers, which ends the gesture.
        UICamera.SetTouches(lk.GoZoom);
        Assert.Equal(new Vector3(10, 0, 2), lk.GoMoveTarget.transform.localPosition);
        if (Time.frameCount % 2 == 1) GameScene.Frames(); // the pinch starts on an odd frame and is read on the even one
        UICamera.SetTouches(lk.GoZoom, new Vector2(0, 0), new Vector2(100, 0));
        GameScene.Frames();
        // The fingers spread from 100 to 140 pixels apart. That 40-pixel pinch should set the zoom
        // target to 48.
        UICamera.SetTouches(lk.GoZoom, new Vector2(0, 0), new Vector2(140, 0));
        GameScene.Frames();
        UICamera.SetTouches(lk.GoZoom);
        Assert.Equal(48f, lk.GoZoomTarget, 3);
        // Ninety frames let the copy and the camera ease toward their targets: z reaches 2 and the
        // field of view reaches 48.
        GameScene.Frames(90);
        Assert.Equal(2f, lk.GoMoveCopy.transform.localPosition.z, 1);
        Assert.Equal(48f, lk.GoZoom.fieldOfView, 1);
        // Forty vertical drags of 660 pixels each push far past the limit, so the target's x must
        // stop exactly at MoveMinX.
        for (int i = 0; i < 40; i++) { UICamera.SetTouches(lk.GoZoom, new Vector2(0, 0)); UICamera.SetTouches(lk.GoZoom, new Vector2(0, 660)); GameScene.Frames(); }
        UICamera.SetTouches(lk.GoZoom);
        Assert.Equal(lk.MoveMinX, lk.GoMoveTarget.transform.localPosition.x);

        // The follower finds the player by this tag. (3, 0, 4) plus the offset (0, 5, -2) gives
        // the expected (3, 5, 2).
        GameObject player = new GameObject("Hero") { tag = "Player" };
        player.transform.position = new Vector3(3, 0, 4);
        GameObject follower = new GameObject("Camera");
        follower.AddComponent<FollowPlayer>().offset = new Vector3(0, 5, -2);
        GameScene.Frames();
        Assert.Equal(new Vector3(3, 5, 2), follower.transform.position);

        GameObject model = new GameObject("Model");
        model.AddComponent<DragRotateObj>();
        Input.SetAxis("Mouse X", 1.5f);
        // A moved touch together with a Mouse X axis of 1.5 drives the rotation for three frames.
        // The result is -30 degrees, which Unity reports as 330.
        Input.SetTouches(new Touch { phase = TouchPhase.Moved });
        GameScene.Frames(3);
        Input.SetTouches();
        Assert.Equal(360f - 30f, model.transform.localEulerAngles.y, 1);

        GameObject role = new GameObject("Role");
        RoleRote rote = role.AddComponent<RoleRote>();
        rote.slider = Child(role, "Slider").AddComponent<UISlider>();
        // A slider value of 0.75 is three quarters of a full turn, so OnSliderChange should set y
        // to 270.
        rote.slider.value = 0.75f;
        rote.OnSliderChange();
        Assert.Equal(270f, role.transform.localEulerAngles.y, 1);

        GameObject view = new GameObject("RoleView");
        view.AddComponent<MRoleModelView>();
        GameObject shown = Child(view, "Shown");
        // The child is added after the view component. A 30-pixel drag to the right should turn it
        // to 330, that is -30 degrees.
        UICamera.Drag(view, new Vector2(30, 0));
        Assert.Equal(330f, shown.transform.localEulerAngles.y, 1);

        GameObject tower = new GameObject("Tower");
        MZhuanShan zs = tower.AddComponent<MZhuanShan>();
        zs.target = Child(tower, "Target").transform;
        zs.Move = Child(tower, "Move").transform;
        zs.Move1 = Child(tower, "Move1").transform;
        // One frame runs the tower script's start-up before the drag.
        GameScene.Frames();
        // The drag is far larger than any range, so the target's height is clamped at 20. Sixty
        // more frames let Move follow it there.
        UICamera.Drag(tower, new Vector2(-10000, 0));
        Assert.Equal(20f, zs.target.localPosition.y, 2);
        GameScene.Frames(60);
        Assert.Equal(20f, zs.Move.localPosition.y, 0);

        GameObject particle = new GameObject("Effect");
        particle.AddComponent<ParticleSystem>();
        particle.AddComponent<Renderer>();
        // The layer is applied on the next frame, not when the component is added.
        particle.AddComponent<SetParticleSortingLayer>().sortingLayerName = "UI";
        GameScene.Frames();
        Assert.Equal("UI", particle.renderer.sortingLayerName);
    }

    static GameObject Tagged(string name, string tag, Vector3 pos)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = pos;
        return go;
    }

    /// <summary>
    /// The 2D mini-game: the spawner spawns on its timer; rockets hurt and then kill an enemy and
    /// explode; a rocket sets off a bomb, which hurts the enemies near it; the score and its shadow
    /// show the points and the player taunts; the kill zone removes the player and reloads the level.
    /// </summary>
    [Fact]
    public void TheMiniGameSpawnsHurtsScoresAndReloads()
    {
        GameObject player = Tagged("Player", "Player", Vector3.zero);
        PlayerControl control = player.AddComponent<PlayerControl>();
        Tagged("Main Camera", "MainCamera", Vector3.zero).AddComponent<CameraFollow>();
        Tagged("HealthBar", "HealthBar", Vector3.zero);
        GameObject explosion = new GameObject("explosion");
        // The prefab is itself an Enemy placed far away at x = 1000. It is counted in every
        // FindObjectsOfType result, and it is out of the bomb's reach.
        GameObject enemyPrefab = Tagged("enemy", "Enemy", new Vector3(1000, 0, 0));
        enemyPrefab.AddComponent<Enemy>();
        enemyPrefab.AddComponent<BoxCollider2D>();
        Spawner spawner = Tagged("Spawner", "Untagged", new Vector3(5, 0, 0)).AddComponent<Spawner>();
        spawner.enemies = new[] { enemyPrefab };
        GameScene.Frames(85); // 2.8 s
        // At about 2.8 s only the prefab exists. Ten frames later the first spawn appears, and 150
        // frames after that a second one does.
        Assert.Single(Object.FindObjectsOfType<Enemy>());
        GameScene.Frames(10);
        Assert.Equal(2, Object.FindObjectsOfType<Enemy>().Length);
        GameScene.Frames(150);
        Enemy enemy = Object.FindObjectsOfType<Enemy>().First(e => e.gameObject != enemyPrefab);
        Assert.Equal(3, Object.FindObjectsOfType<Enemy>().Length);
        // Spawns appear at the spawner's position.
        Assert.Equal(new Vector3(5, 0, 0), enemy.transform.position);

        for (int i = 0; i < 2; i++)
        {
            Rocket rocket = new GameObject("rocket").AddComponent<Rocket>();
            rocket.explosion = explosion;
            // SendMessage calls the trigger handler directly with the enemy's collider, with no
            // physics step needed.
            rocket.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
            GameScene.Frames();
            // Unity's overloaded equality treats a destroyed object as null, so this checks that
            // the rocket removed itself after one frame.
            Assert.True(rocket == null);
        }
        Assert.True(enemy == null);
        // The first rocket only hurts the enemy and the second kills it. Each rocket leaves one
        // explosion clone, so there are two.
        Assert.Equal(2, Object.FindObjectsOfType<GameObject>().Count(g => g.name == "explosion(Clone)"));

        // The bomb sits on the spawner's position, so every spawned enemy is within its reach,
        // while the distant prefab is not.
        GameObject bomb = Tagged("bomb", "BombPickup", new Vector3(5, 0, 0));
        bomb.AddComponent<Bomb>();
        Rocket bombRocket = new GameObject("rocket").AddComponent<Rocket>();
        bombRocket.SendMessage("OnTriggerEnter2D", bomb.AddComponent<CircleCollider2D>());
        GameScene.Frames();
        Assert.True(bomb == null);
        // Each spawned enemy left after the blast should be down to 1 HP.
        Assert.All(Object.FindObjectsOfType<Enemy>().Where(e => e.gameObject != enemyPrefab), e => Assert.Equal(1, e.HP));

        Score score = new GameObject("Score").AddComponent<GUIText>().gameObject.AddComponent<Score>();
        GameObject shadow = new GameObject("ScoreShadow");
        shadow.AddComponent<GUIText>();
        // The shadow copies its text from the score's object.
        shadow.AddComponent<ScoreShadow>().guiCopy = score.gameObject;
        score.score += 100;
        // Forty frames give the shadow time to show "Score: 100", and the player should have
        // taunted once for the points.
        GameScene.Frames(40);
        Assert.Equal("Score: 100", shadow.guiText.text);
        Assert.Equal(1, control.Taunts);

        Remover remover = new GameObject("Remover").AddComponent<Remover>();
        remover.splash = explosion;
        // The player's collider enters the kill zone. After 61 frames the player is gone, the
        // camera has stopped following, and level "0" has been requested.
        remover.SendMessage("OnTriggerEnter2D", player.AddComponent<BoxCollider2D>());
        GameScene.Frames(61);
        Assert.True(player == null);
        Assert.False(GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollow>().enabled);
        Assert.Contains("0", Application.loadLevelRequests);
    }

    class RoleSink : MonoBehaviour
    {
        public GameObject Role;
        /// <summary>
        /// Receives the built role through the message name that is passed to CreateRole.
        /// </summary>
        void OnRole(GameObject role) { Role = role; }
    }

    /// <summary>
    /// A role is built from its placeholder body and armour (an armour part that has no model is
    /// hidden, a loaded one is reused), plays idle, is shown and turned in a view and returns to
    /// idle when enabled again; the edit dialog shows its message and closes; effects remove themselves; music and sounds follow the switches.
    /// </summary>
    [Fact]
    public void AnAvatarIsBuiltFromItsPartsShownAndTurnedAndTheAudioFollowsItsSwitches()
    {
        RoleSink sink = new GameObject("Panel").AddComponent<RoleSink>();
        Game.Instance.CreateRole(1000101, sink.gameObject, "OnRole", "PanelTest");
        // Two frames let the role finish building before the sink's reference is read.
        GameScene.Frames(2);
        Avatar avatar = sink.Role.GetComponent<Avatar>();
        Transform body = avatar.roleObj.transform;
        // The head and weapons have armour models and are shown. The face has none and stays
        // hidden.
        Assert.True(body.Find("head").renderer.enabled && body.Find("weapons").renderer.enabled);
        Assert.False(body.Find("face").renderer.enabled);
        Assert.Equal("Toon/Basic Outline", body.Find("clothes").renderer.material.shader.name);
        Assert.Equal(new[] { "clothes-m-2-1(Clone)", "head-m-2-1(Clone)", "weapons-m-2-2(Clone)" },
            avatar.armorRoot.transform.Cast<Transform>().Select(t => t.name).OrderBy(n => n));
        Assert.True(PublicAnimationPlayer.IsPlaying(body, "idle"));
        // Building another character must reuse the armour already loaded, so the armour root
        // still holds three children.
        Game.Instance.CreateBoss(1000102, "PanelTest");
        GameScene.Frames(2);
        Assert.Equal(3, avatar.armorRoot.transform.childCount);

        GameObject view = new GameObject("View");
        MUIObjectView objectView = view.AddComponent<MUIObjectView>();
        sink.Role.AddComponent<OnEnablePlayIdle>();
        // Showing the role in the view switches it to attack2. A 45-pixel drag should then leave
        // its y rotation at 135.
        objectView.ShowObj(sink.Role, false);
        Assert.True(PublicAnimationPlayer.IsPlaying(body, "attack2"));
        UICamera.Drag(view, new Vector2(45, 0));
        Assert.Equal(135f, sink.Role.transform.localEulerAngles.y, 1);
        sink.Role.SetActive(false);
        // Toggling the object runs OnEnablePlayIdle, which brings back idle and stops attack2.
        sink.Role.SetActive(true);
        Assert.True(PublicAnimationPlayer.IsPlaying(body, "idle") && !PublicAnimationPlayer.IsPlaying(body, "attack2"));

        GameObject dialog = new GameObject("AvatarEditMsg");
        // The dialog starts inactive, so the activeSelf check after ShowMsg proves that the call
        // opened it.
        dialog.SetActive(false);
        AvatarEditMagDlg msg = dialog.AddComponent<AvatarEditMagDlg>();
        msg.labelMsg = Child(dialog, "labelMsg").AddComponent<UILabel>();
        msg.buttonClose = Child(dialog, "buttonClose");
        msg.ShowMsg("saved");
        Assert.True(dialog.activeSelf);
        Assert.Equal("saved", msg.labelMsg.text);
        UICamera.Click(msg.buttonClose);
        Assert.False(dialog.activeSelf);

        GameObject effect = new GameObject("Effect");
        effect.AddComponent<DY_DelayAndDestroy>().destroyTime = 0.5f;
        GameObject self = new GameObject("Self");
        self.AddComponent<DestroySelf>().delayTime = 1f;
        // At roughly 1/30 s per frame, 20 frames is about 0.67 s. That is past the effect's 0.5 s
        // but short of the 1 s delay, which passes after 15 more frames.
        GameScene.Frames(20);
        Assert.True(effect == null && self != null);
        GameScene.Frames(15);
        Assert.True(self == null);

        try
        {
            PublicAudioPlayer.PlayMusic(3);
            PublicAudioPlayer.PlayDefaultSound(MPropties.DefaultSoundID.success);
            Assert.True(AudioController.IsPlaying("music_3") && AudioController.IsPlaying("ButtonSuccess"));
            PublicAudioPlayer.CloseMusic();
            PublicAudioPlayer.CloseSound();
            // With both switches closed, music 4 does not start and PlaySound returns null.
            PublicAudioPlayer.PlayMusic(4);
            Assert.Null(PublicAudioPlayer.PlaySound("ButtonFaild"));
            Assert.False(AudioController.IsPlaying("music_3") || AudioController.IsPlaying("music_4"));
            // Reopening resumes music 3, the last track played before closing, not the track
            // requested while closed.
            PublicAudioPlayer.OpenMusicAndPlay();
            Assert.True(AudioController.IsPlaying("music_3"));
        }
        finally
        {
            // Both switches are reopened whatever happened, so audio works in later facts.
            PublicAudioPlayer.OpenSound();
            PublicAudioPlayer.OpenMusic();
        }
    }

    /// <summary>
    /// Developer tools: BTTest's download button fetches a zip pack from the server's static files
    /// and extracts it; TeamTest shows a streaming-assets base that reaches the shipped tables;
    /// LKListTest fills its list with 100 rows; CmTest1 combines its child meshes into one;
    /// MUIMonitor fills its memory labels every 31st frame; MLayer relayers the active tree.
    /// </summary>
    [Fact]
    public void DeveloperToolsDoWhatTheirCodeSetsOut()
    {
        // A unique name keeps packs from different runs from clashing in the server's static
        // folder.
        string pack = "i12-pack-" + Guid.NewGuid().ToString("N") + ".zip";
        // The pack holds one entry, db/packed.txt, with the text "packed". It is written into the
        // server's www root so it can be fetched over HTTP.
        using (ZipArchive zip = ZipFile.Open(Path.Combine(servers.Server.WwwRoot, pack), ZipArchiveMode.Create))
        using (StreamWriter w = new StreamWriter(zip.CreateEntry("db/packed.txt").Open()))
            w.Write("packed");
        string url = BTTest.MyUrl;
        try
        {
            // The button's URL is pointed at the fixture's HTTP port and restored afterwards, so
            // the static field does not leak into other facts.
            BTTest.MyUrl = "http://127.0.0.1:" + servers.Server.HttpPort + "/" + pack;
            UICamera.Click(new GameObject("BTDown").AddComponent<BTTest>().gameObject);
            // The entry should be extracted under the writable path, inside a folder named asdf,
            // keeping its db/packed.txt path.
            string extracted = Path.Combine(MABundleManager.CanWritePath, "asdf", "db", "packed.txt");
            Assert.True(Servers.Until(() => File.Exists(extracted)));
            Assert.Equal("packed", File.ReadAllText(extracted));
        }
        finally
        {
            BTTest.MyUrl = url;
            // The pack file is deleted even if the download fails.
            File.Delete(Path.Combine(servers.Server.WwwRoot, pack));
        }

        TeamTest team = new GameObject("TeamTest").AddComponent<TeamTest>();
        team.Txt = Child(team.gameObject, "Txt").AddComponent<UILabel>();
        UICamera.Click(team.gameObject);
        // The label holds a URI base. Appending db/level/lvlist-1 must give a file URI whose local
        // path exists.
        Assert.True(File.Exists(new Uri(team.Txt.text + "db/level/lvlist-1").LocalPath));

        GameObject listGo = new GameObject("LKListTest");
        // The object is kept inactive while it is wired. Unity delays Awake on inactive objects,
        // so LKListTest only starts once MyList is set.
        listGo.SetActive(false);
        MUIList list = Child(listGo, "List").AddComponent<MUIList>();
        list.goItem = Child(list.gameObject, "goItem");
        list.goItem.AddComponent<MListItem>();
        list.grid = Child(list.gameObject, "grid").AddComponent<UIGrid>();
        listGo.AddComponent<LKListTest>().MyList = list;
        listGo.SetActive(true);
        GameScene.Frames();
        Assert.Equal(100, list.listItem.Count);

        GameObject combined = new GameObject("Combined");
        for (int i = 0; i < 2; i++)
        {
            // Each part is a single triangle with three vertices, so combining the two gives six.
            Mesh mesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.up, Vector3.right }, triangles = new[] { 0, 1, 2 } };
            Child(combined, "Part" + i).AddComponent<MeshFilter>().sharedMesh = mesh;
        }
        combined.AddComponent<CmTest1>();
        GameScene.Frames();
        Assert.Equal(6, combined.GetComponent<MeshFilter>().mesh.vertexCount);
        // After combining, the first part is switched off.
        Assert.False(combined.transform.GetChild(0).gameObject.activeSelf);

        MUIMonitor monitor = new GameObject("Monitor").AddComponent<MUIMonitor>();
        monitor.lable = Enumerable.Range(0, 7).Select(i => Child(monitor.gameObject, "lable" + i).AddComponent<UILabel>()).ToArray();
        GameScene.Frames(30);
        // After 30 frames the label is still empty; a null text counts as empty. The next frame,
        // the 31st, fills all seven labels.
        Assert.Equal(string.Empty, monitor.lable[0].text ?? string.Empty);
        GameScene.Frames();
        Assert.StartsWith("TotalAllocatedMem:", monitor.lable[0].text);
        Assert.StartsWith("UIFacoty:", monitor.lable[6].text);

        GameObject tree = new GameObject("Tree");
        GameObject hidden = Child(tree, "Hidden");
        hidden.SetActive(false);
        // The active root moves to layer 5, while the inactive child keeps the default layer 0.
        MLayer.SetLayerRecursively(tree, 5);
        Assert.Equal(5, tree.layer);
        Assert.Equal(0, hidden.layer);
    }
}
