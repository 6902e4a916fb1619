using System.IO;
using UnityEngine;

/// <summary>
/// A fresh scene for a test: the engine reset, a new writable folder, the UI root and the boot
/// object, which creates the game's system objects (UIFactory, MUserService, MSocketService, Game).
/// </summary>
public static class GameScene
{
    public static void Start()
    {
        EngineHost.Reset();
        Application.persistentDataPath = Directory.CreateTempSubdirectory("game").FullName;
        GameObject root = new GameObject("UI Root");
        root.AddComponent<UIRoot>();
        root.AddComponent<MUIRoot>().CameraUINormal = NGUITools.AddChild(root).AddComponent<Camera>();
        new GameObject("UIStartApp").AddComponent<UIStartApp>();
        EngineHost.Step();
    }

    public static void Frames(int n = 1)
    {
        EngineHost.Run(n);
    }

    /// <summary>
    /// A click as a player makes it: on a screen that has had its first frame.
    /// </summary>
    public static void Click(string name)
    {
        EngineHost.Step();
        GameObject go = Player.FindObject(name);
        Xunit.Assert.True(go != null, "no active object " + name);
        Xunit.Assert.True(UICamera.Click(go), "not clickable: " + name);
        EngineHost.Step();
    }
}
