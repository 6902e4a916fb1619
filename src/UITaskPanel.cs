/*
 * Declares an MNetBehaviour subclass whose only member of its own is an empty constructor.
 */
using UnityEngine;

public class UITaskPanel : MNetBehaviour 
{
	public UITaskPanel()
	{
	}
}
