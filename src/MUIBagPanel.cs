/*
 * Declares a bag panel type that adds nothing to MUIPanel.
 */
using UnityEngine;


using ProtoGameRespon;
using ProtoGameRequest;

public class MUIBagPanel : MUIPanel
{

}
