/*
 * Declares the two parameterless, void-returning delegate types that talk events use.
 */
using UnityEngine;

namespace TalkEvent
{
	public delegate void DlgTalkEnd();
	public delegate void DlgTalkNext();
	
}
