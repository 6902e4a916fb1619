/*
 * A MUIPanel subclass with no members of its own, so all its behaviour is inherited.
 */
using ProtoErrorCode;
using ProtoGameRequest;
using ProtoGameRespon;
using ProtoItem;
using UnityEngine;

public class MUIFriendsPanel : MUIPanel
{
}
