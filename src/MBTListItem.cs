/*
 * List button carrying an untyped payload; MBagItem stores itself there.
 */
using UnityEngine;

public class MBTListItem : MUIButton 
{
	public object ObjInfo;
}
