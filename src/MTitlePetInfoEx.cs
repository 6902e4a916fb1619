/*
 * Holds the icon, name, level and odds display references for a pet entry.
 */
using UnityEngine;

public class MTitlePetInfoEx : MonoBehaviour {
	public UITexture icon;
	public UILabel name;
	public UILabel level;
	public UILabel odds;
    
}
