/*
 * Delegate types for SDK and game callbacks, grouped in one namespace; UnityEngine supplies the
 * GameObject parameter of AvatarRoleObjOk.
 */
using UnityEngine;

/// <summary>
/// Callbacks of the SDKs and of game events.
/// </summary>
namespace GameEvent
{
    public delegate void OnSdkInitSuccess();

    public delegate void OnSdkLoginSuccess(UIPropties.VersionChannel channel, LoginInfo info);

    public delegate void OnSdkBuyNowCallback(string msg);

    public delegate void OnReadTxtOver(string text);

    public delegate void AvatarRoleObjOk(GameObject roleObj);

    public delegate void ContinueRecruit();

    public delegate void OnRollNumberStop();

    /// <summary>
    /// Game clears its demoCloseCallback before invoking it, so each demo battle close calls the
    /// handler once.
    /// </summary>
    public delegate void OnDemoBattleClose();
}
