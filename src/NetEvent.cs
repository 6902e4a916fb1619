using UnityEngine;

/// <summary>
/// Callbacks of the network layer and of the UI dialogs.
/// </summary>
namespace NetEvent
{
    /// <summary>Reply of a game-server request.</summary>
    public delegate void DealProtoRespon(MPacketRespon res);

    /// <summary>Error reply of a game-server request.</summary>
    public delegate void DealProtoErrorRespon(MPacketRespon res);

    /// <summary>Reply of an HTTP request.</summary>
    public delegate void HttpDealDelegate(MBinaryReader br);

    public delegate void WWWReadDelegate(byte[] data);

    public delegate void TimeUpDeleget(GameObject go);

    public delegate void AvartInitCompletedDelegate(object obj);

    public delegate void AlertConfirmDelegate();

    public delegate void AlertMenuDelegate();

    public delegate void AlertInputDelegate(string text);

    public delegate void CloseTeamInfoDelegate();

    public delegate void LoadPanelHiddenDelegate();

    public delegate void LoadBarDoneDelegate();

    public delegate void LoginCompletedDelegate();

    public delegate void BagMaxAddDelegate();

    public delegate void OpenListCompleted();

    public delegate void TipArrowDelegate();

    public delegate void UIEventDelegate();
}
