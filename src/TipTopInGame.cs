/*
 * Queues text tips and shows them one at a time by moving a label toward goTarget. AddTip appends
 * to listTips. Update takes the first tip from the queue and starts the move. MoveCompleted either
 * flags the next tip or, when the queue is empty, clears isTweening and hides goTipRoot.
 */
using UnityEngine;
using System.Collections.Generic;

public class TipTopInGame : UnityEngine.MonoBehaviour 
{
    public UILabel labelTxt;
    public GameObject goTipRoot;
    List<string> listTips;
    public GameObject goTarget;
    public GameObject labelRoot;
    bool isTweening = false;
    bool isUpdate = false;
    bool isUpdating = false;

    void Start()
    {
    }
    public void AddTip(string txt)
    {
        if (listTips == null)
        {
            listTips = new List<string>(0);
        }
        listTips.Add(txt);
        MNGUITools.ActiveObject(goTipRoot);
        // While a tip is moving, new tips wait in the queue until MoveCompleted picks them up.
        if (!isTweening && !isUpdating)
        {
            isUpdate = true;
        }
    }


    void MoveCompleted()
    {
        if (listTips.Count > 0)
        {
            isUpdate = true;
        }
        else
        {
            isTweening = false;
            MNGUITools.DeActiveObject(goTipRoot);
        }
    }

    void Update()
    {
        if (isUpdate)
        {
            isUpdating = true;
            isUpdate = false;
            string tip = listTips[0];
            listTips.RemoveAt(0);
            labelTxt.text = tip;

            labelRoot.transform.localPosition = Vector3.zero;

            float width = MNGUITools.CalculateLabelWidth(labelTxt);
            // The label width is scaled by screen height over 800, so a 150-unit label on a
            // 1600-pixel-high screen becomes 300 pixels.
            float px = (float)Screen.height / 800;
            width = px * width;

            Vector3 targetWorldPoint = goTarget.transform.position;
            Vector3 targetScreen = FactoryNGUI.GetInstance().uiCamera.WorldToScreenPoint(targetWorldPoint);
            // The target point is shifted left by the scaled width in screen space, then mapped
            // back to world space and into labelRoot's local space.
            targetScreen = new Vector3(targetScreen.x - width, targetScreen.y, targetScreen.z);
            Vector3 uiWorld = FactoryNGUI.GetInstance().uiCamera.ScreenToWorldPoint(targetScreen);

            Vector3 lableTo = labelRoot.transform.InverseTransformPoint(uiWorld);
            lableTo.z = -10;
            lableTo.y = 0;
            MNGUITools.MoveToPoint(labelRoot, lableTo, gameObject, 0, 12);
            isUpdating = false;
            isTweening = true;
        }
    }
}
