using System.Collections.Generic;

using UnityEngine;
using System.Collections;

/// <summary>
/// Simple drag and drop functionality. Attaching this script to an object will make it draggable,
/// and by using the raycast on a drag drop container it will can then be dropped into one of them,
/// or it will return back to its original parent if there is no drag drop container under it.
/// </summary>

public class MUIDragDropItem : MonoBehaviour
{
    /// <summary>
    /// Notified after every release, so this must be assigned.
    /// </summary>
    public MUITransformTeamPanel MyMUITransformTeamPanel;

	public enum Restriction
	{
		None,
		Horizontal,
		Vertical,
		PressAndHold,
	}


	/// <summary>
	/// Restriction on the dragging.
	/// </summary>

	public Restriction restriction = Restriction.None;

	/// <summary>
	/// Whether a clone of the object will be made on drag content.
	/// </summary>

	public bool cloneOnDrag = false;

	/// <summary>
	/// How long to hold before press-and-hold restriction kicks in and dragging begins.
	/// </summary>
	[HideInInspector]
	public float pressAndHoldDelay = 1f;

	// Cached variables
	protected Transform mTrans;
	protected Transform mParent;
	protected Collider mCollider;
	protected Collider2D mCollider2D;
	protected UIButton mButton;
	protected UIRoot mRoot;
	protected UIGrid mGrid;
	protected UITable mTable;
	protected float mPressTime = 0f;
	/// <summary>
	/// int.MinValue means no touch owns a drag.
	/// </summary>
	protected int mTouchID = int.MinValue;
	protected UIDragScrollView mDragScrollView;

	/// <summary>
	/// Cache the transform and the components it uses.
	/// </summary>

	protected virtual void Start()
	{
        MDebug.Log("Start");
        mTrans = transform;
		mCollider = GetComponent<Collider>();
		mCollider2D = GetComponent<Collider2D>();
		mButton = GetComponent<UIButton>();
		mDragScrollView = GetComponent<UIDragScrollView>();
	}

	/// <summary>
	/// Remember when the press started, for the press-and-hold restriction.
	/// </summary>

	void OnPress (bool isPressed)
	{
		if (isPressed) mPressTime = RealTime.time;
	}

	/// <summary>
	/// Begin the dragging process.
	/// </summary>

	void OnDragStart ()
	{
        MDebug.Log("OnDragStart");
		// Only single-finger drags start, and a second drag is refused while a touch still owns
		// this item.
		if (UICamera.touchCount != 1) return;
		if (!enabled || mTouchID != int.MinValue) return;

		// Is there any restriction on the drag operation?
		if (restriction != Restriction.None)
		{
			if (restriction == Restriction.Horizontal)
			{
				Vector2 totalDelta = UICamera.currentTouch.totalDelta;
				if (Mathf.Abs(totalDelta.x) < Mathf.Abs(totalDelta.y))
					return;
			}
			else if (restriction == Restriction.Vertical)
			{
				Vector2 totalDelta = UICamera.currentTouch.totalDelta;
				if (Mathf.Abs(totalDelta.x) > Mathf.Abs(totalDelta.y))
					return;
			}
			else if (restriction == Restriction.PressAndHold)
			{
				// Dragging begins only after pressAndHoldDelay seconds have passed since OnPress
				// recorded the press.
				if (mPressTime + pressAndHoldDelay > RealTime.time)
					return;
			}
		}

		if (cloneOnDrag)
		{
			// new copy
			GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
			// The clone copies the local pose, so it appears exactly over the original.
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;

			// color copy
			UIButtonColor cbc = clone.GetComponent<UIButtonColor>();
			if (cbc != null)
				cbc.defaultColor = GetComponent<UIButtonColor>().defaultColor;

			// following new copy
			UICamera.currentTouch.dragged = clone;
			MUIDragDropItem d = clone.GetComponent<MUIDragDropItem>();
			// A clone made this frame has not run Start yet. It is called directly so mTrans and
			// the colliders are cached before OnDragDropStart uses them.
			d.Start();
			d.OnDragDropStart();
		}
		else
		{
			OnDragDropStart();
		}
	}

	/// <summary>
	/// Drag the object along the plane.
	/// </summary>

	void OnDrag (Vector2 delta)
	{
        MDebug.Log("OnDrag");
		if (!enabled || mTouchID != UICamera.currentTouchID ) return;
		// mRoot is set in OnDragDropStart. Scaling by pixelSizeAdjustment turns screen pixels into
		// UI units, so with an adjustment of 2 a 10-pixel move shifts the item 20 units.
		OnDragDropMove(delta * mRoot.pixelSizeAdjustment);
	}

	/// <summary>
	/// Drag and drop item is no longer being dragged.
	/// </summary>

	void OnDragEnd () 
	{
        MDebug.Log("OnDragEnd");
		// Only the touch that began the drag can end it.
		if (!enabled || mTouchID != UICamera.currentTouchID) return;
		OnDragDropRelease(UICamera.hoveredObject);
	}

	/// <summary>
	/// Drag and drop operation has started.
	/// </summary>

	protected virtual void OnDragDropStart ()
	{
        MDebug.Log("OnDragDropStart");
        if (UICamera.touchCount != 1) return;

		// Disable the drag scroll view
		if (mDragScrollView != null) mDragScrollView.enabled = false;

		// Disable the collider so that it doesn't intercept events
		if (mButton != null) mButton.isEnabled = false;
		else if (mCollider != null) mCollider.enabled = false;
		else if (mCollider2D != null) mCollider2D.enabled = false;
		
		// OnDrag and OnDragEnd ignore every touch other than the one recorded here.
		mTouchID = UICamera.currentTouchID;

		// Remember the parent and root objects
		mParent = mTrans.parent;
		// These are looked up from the old parent, before the item is moved under the drag root.
		mRoot = NGUITools.FindInParents<UIRoot>(mParent);
		mGrid = NGUITools.FindInParents<UIGrid>(mParent);
		mTable = NGUITools.FindInParents<UITable>(mParent);

		// Move the item under the drag and drop root
		if (UIDragDropRoot.root != null)
			mTrans.parent = UIDragDropRoot.root;

		Vector3 pos = mTrans.localPosition;
		// Resetting z keeps the item in the UI plane after reparenting.
		pos.z = 0f;
		mTrans.localPosition = pos;
		
		TweenPosition tp = GetComponent<TweenPosition>();
		// A running tween or spring would pull the item away from the finger.
		if (tp != null) tp.enabled = false;

		SpringPosition sp = GetComponent<SpringPosition>();
		if (sp != null) sp.enabled = false;

		// Widgets recompute which panel draws them after the parent change.
		NGUITools.MarkParentAsChanged(gameObject);
	}

	/// <summary>
	/// Drag and drop operation is in progress (object has been picked up and is being moved).
	/// </summary>

	protected virtual void OnDragDropMove (Vector3 delta)
	{
        MDebug.Log("OnDragDropMove");
        mTrans.localPosition += delta;
	}

	/// <summary>
	/// Check to see if there is a droppable surface beneath the item, and if there is,
	/// then drop the item into it.
	/// </summary>

	protected virtual void OnDragDropRelease (GameObject surface)
	{
        MDebug.Log("OnDragDropRelease");
        if (!cloneOnDrag)
		{
			// Frees the item, so a new drag can start.
			mTouchID = int.MinValue;

			// Re-enable the collider
			if (mButton != null) mButton.isEnabled = true;
			else if (mCollider != null) mCollider.enabled = true;
			else if (mCollider2D != null) mCollider2D.enabled = true;

			// Is there a droppable container?
			UIDragDropContainer container = surface ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;

			if (container != null)
			{
				// Droppable container found -- parent this object to the container
				mTrans.parent = (container.reparentTarget != null) ? container.reparentTarget : container.transform;
				Vector3 pos = mTrans.localPosition;
				pos.z = 0f;
				mTrans.localPosition = pos;
			}
			else
			{
				// No valid surface under the mouse -- revert to the original parent
				mTrans.parent = mParent;
			}

			// Re-enable the drag scroll view script
			if (mDragScrollView != null) StartCoroutine(EnableDragScrollView());
		}
		else
		{
			// This object is a clone -- delete it
			NGUITools.Destroy(gameObject);
		}
        // This runs for both the original and a clone, and it needs an MTransformTeamItem on this
        // object.
        MyMUITransformTeamPanel.MyDragEnd(gameObject.GetComponent<MTransformTeamItem>());
	}

	/// <summary>
	/// Re-enable the drag scroll view during the next frame.
	/// </summary>

	protected IEnumerator EnableDragScrollView ()
	{
        MDebug.Log("EnableDragScrollView");
        // The scroll view comes back only at the end of the frame, after the release has been
        // handled.
        yield return new WaitForEndOfFrame();
		if (mDragScrollView != null) mDragScrollView.enabled = true;
	}
}
