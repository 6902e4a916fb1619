using UnityEngine;

/// <summary>
/// 提示框
/// </summary>
public class MUIAlertInputPanel : MUIPanel
{
    /// <summary>
    /// 标题
    /// </summary>
    public UILabel lableTitle;
    /// <summary>
    /// 按纽名称文本
    /// </summary>
    public UILabel lableButton;
    /// <summary>
    /// 说明文字
    /// </summary>
    public UILabel lableDesc;
    /// <summary>
    /// 回调函数
    /// </summary>
    public NetEvent.AlertInputDelegate InputDeleg;
    /// <summary>
    /// 暂时只支持一行消息输入
    /// </summary>
    public UIInput inputTxt;

    public override void HandleClick(GameObject go)
    {
        if (UIFactory.IsClick(go, "BTOperation"))
        {
            // Empty input keeps the panel open. The callback gets only non-empty text, and the
            // panel closes after it.
            if (UIFactory.CheckInputIsNull(inputTxt))
                return;
            InputDeleg(inputTxt.text);
            DestoryPanel();
        }
    }
}
