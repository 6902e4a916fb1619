/*
 * Steps through a list of MDialogInfo entries one speaker at a time, and each click either
 * finishes the current typewriter text, moves to the next entry, or closes the dialog.
 * InitDialog(list) shows the role panel and resets index to -1, so NextDialog's increment lands on
 * entry 0. On the last entry, closing goes through FactoryNGUI.FadeOut, which later calls
 * FadeOutCompelted, unless UserConfig.IsNeedCG is true; then DialogEnd is called straight away.
 * With no IDialog set, the role panel is only hidden.
 */
using UnityEngine;
using System.Collections.Generic;
public class DialogNext : MonoBehaviour,IFadeOut
{
	public IDialog iDialog;
    public UIRoleDialog uDialogRole;
    public UILabel uLablelText;
	public UILabel uLablelName;
	public MWriter mWriter;
	private List<MDialogInfo> listDialog;
	private int index;

	private void InitDialogText(MDialogInfo mdi)
	{
		uLablelText.text = mdi.Msg;
        if (mdi.isMainPlayer)//对掌门人本人显示为黄色，剩余白色
            uLablelText.color = Color.yellow;
        else
            uLablelText.color = Color.white;
		// OnClick checks this new writer's isDone to decide whether a click completes the text or
		// advances.
		mWriter = uLablelText.gameObject.AddComponent<MWriter>();
		if(uLablelName!= null)
		{
			uLablelName.text = mdi.Name + ":";
		}
        //显示角色
        if (mdi.Speaker != null)
            uDialogRole.InitRole(mdi.Speaker);
        else
		    uDialogRole.InitRole(mdi);
	}

	public void InitDialog(IDialog goNext)
	{
		iDialog = goNext;
	}

	public void InitDialog(List<MDialogInfo> list)
	{
        MNGUITools.ActiveObject(uDialogRole.gameObject);
		listDialog = list;
		// The list needs at least one entry, because NextDialog reads listDialog[0] at once.
		index = -1;
		NextDialog();
	}

	#region IFadeOut implementation

	public void FadeOutCompelted()
	{
        MNGUITools.DeActiveObject(uDialogRole.gameObject);
        iDialog.DialogEnd();
	}

	#endregion

	void OnClick()
	{
		// While text is still being written, a click only completes it and index stays where it
		// is.
		if(mWriter != null && !mWriter.isDone)
		{
			mWriter.Done();
		}
		else if(index >= listDialog.Count-1)
		{
            UIRoleDialog.DestroyRes();
			if(iDialog != null)
			{
                if (UserConfig.IsNeedCG == false)
                    FactoryNGUI.FadeOut(this);
                else
                {
                    MNGUITools.DeActiveObject(uDialogRole.gameObject);
				    iDialog.DialogEnd();
                }
			}
			else
			{
                MNGUITools.DeActiveObject(uDialogRole.gameObject);
			}
		}
		else
		{
            
			 NextDialog();
		}
	}

	private void NextDialog()
	{
		index ++;
		InitDialogText(listDialog[index]);
	}
}
