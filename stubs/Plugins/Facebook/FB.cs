// Stand-in for the Facebook Unity SDK 6 (FB, FBResult, Facebook delegates): inert, nobody is ever signed in.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
    public delegate void FacebookDelegate(FBResult result);
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
}

/// <summary>The answer handed to a FacebookDelegate.</summary>
public class FBResult
{
    public FBResult(string text, string error = null)
    {
        Text = text;
        Error = error;
    }

    public string Error { get; private set; }
    public string Text { get; private set; }
    public Texture2D Texture { get; private set; }
}

public sealed class FB
{
    internal const string NotAvailable = "The Facebook SDK is not available here.";

    public static bool IsInitialized { get; private set; }
    public static bool IsLoggedIn { get { return false; } }
    public static string UserId { get { return ""; } }
    public static string AccessToken { get { return ""; } }
    public static string AppId { get; private set; } = "";

    /// <summary>Marks the SDK initialised and calls onInitComplete at once.</summary>
    public static void Init(Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity = null, string authResponse = null)
    {
        IsInitialized = true;
        if (onInitComplete != null) onInitComplete();
    }

    /// <summary>Never signs in: the callback gets an FBResult whose Error says why.</summary>
    public static void Login(string scope = "", Facebook.FacebookDelegate callback = null)
    {
        Fail(callback);
    }

    public static void Logout() { }

    public static void ActivateApp() { }

    public static void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null,
        int? maxRecipients = null, string data = "", string title = "", Facebook.FacebookDelegate callback = null)
    {
        Fail(callback);
    }

    public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "",
        string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "",
        string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null,
        Facebook.FacebookDelegate callback = null)
    {
        Fail(callback);
    }

    private static void Fail(Facebook.FacebookDelegate callback)
    {
        if (callback != null) callback(new FBResult("", NotAvailable));
    }
}
