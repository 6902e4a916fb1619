/*
 * Payment-success dialog: SetText fills title, info and button text, with localized defaults for
 * empty values, and confirming runs confirmDelegate before the panel goes away.
 */
using Config;
using UnityEngine;

public class MUIPaySuccel : MUIPanel
{
		public UILabel labelTitle;
		public bool IsCenter
		{
			// Only true has an effect: it pins the info label's pivot to the top.
			set
			{
				if (value)
				{
					labelInfo.pivot = UIWidget.Pivot.Top;
				}
			}
		}
		public UILabel labelInfo;

		public UILabel labelConfirm;

		public NetEvent.AlertConfirmDelegate confirmDelegate;

        public UILabel lableGoldNums;

		public override void Start()
		{
				base.Start();
		}

		#region 响应事件
		public override void OnClick(UnityEngine.GameObject goClick)
		{
				if (UIFactory.IsClick(goClick, "BTConfirm"))
				{
						if (confirmDelegate != null)
						{
								confirmDelegate();
						}
						DestoryPanel();
				}
		}

		#endregion

		public void SetText(string title, string info, string sConfirm)
		{
				if (sConfirm == null || sConfirm.Length <= 0)
				{
						labelConfirm.text = Txt.GetString("Confirm");
				}
				else
				{
						labelConfirm.text = sConfirm;
				}
				if (title == null || title.Length <= 0)
				{
						labelTitle.text = Txt.GetString("AlertTitle");
				}
				else
				{
						labelTitle.text = title;
				}

				labelInfo.text = info;
                // Adds a collider to the info label, sized by NGUI to its text.
                NGUITools.AddWidgetCollider(labelInfo.gameObject);
		}

		public void Confirm()
		{
				if (confirmDelegate != null)
				{
						confirmDelegate();
				}
				// The callback is cleared so it cannot run twice; then the whole GameObject is
				// destroyed rather than going through DestoryPanel.
				confirmDelegate = null;
				GameObject.DestroyObject(gameObject);
		}
}
