/*
 * Requests login notices over HTTP and lists them; a timeout, network error or failure activates
 * root instead.
 */
using System.Collections.Generic;

using UnityEngine;

public class UINoticeLogin : MUIRequestPanel
{
	public GameObject root;

	public BottonBack closeButton;

	public MNoticeLoginList noticeList;

    public override void TimeOut()
    {
		DealFail();
    }

	public override void NetError(System.Exception e)
	{
		DealFail();
	}

	public override void NetFail(string msg)
	{
		DealFail();
    }

	private void DealFail()
	{
		MNGUITools.ActiveObject(root);
	}

	public override void Request()
	{
		MHttpInfo.SendGameHttpInfo(this, EnumHttpCmd.eGet_Notice_Login, true);
	}

	public override void DealStream(MBinaryReader br)
	{
		// The count is one byte, so there are at most 255 notices, each read as a title string
		// followed by a description string.
		byte totalNums = br.ReadByte();

		List<MNoticeLoginInfo> datas = new List<MNoticeLoginInfo>(0);

		for (int ii = 0; ii < totalNums; ii++)
		{
			string noticeTitle = br.ReadMUTF();

			string noticeDesc = br.ReadMUTF();

			MNoticeLoginInfo tempInfo = new MNoticeLoginInfo();

			tempInfo.Title = noticeTitle;

			tempInfo.Desc = noticeDesc;

			datas.Add(tempInfo);
		}

		DealFinish(br);

		// With no notices, closeButton's click is triggered instead of showing an empty list.
		if (totalNums <= 0)
		{
			closeButton.OnClick();
		}
		else
		{
			noticeList.UpdateList(datas);
		}

    
	}
}
