/*
 * Adds nothing to MListItem; the equipment row classes derive from it.
 */
using UnityEngine;

public class MEquipItemPar : MListItem
{
	public MEquipItemPar ()
	{
	}
}
