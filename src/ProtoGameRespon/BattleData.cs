using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class BattleData
	{
		[ProtoMember(1)]
		public int timeCDSkip;
		[ProtoMember(2)]
		public int[] RoleIDList;

		// Battle data recorded with the default hero ids shows the player's own hero instead.
		public void UpdateMainRoleID()
		{
			if (RoleIDList == null || MDBFactory.Instance.XiaKePlayer == null) return;
			int idPlayer = MDBFactory.Instance.XiaKePlayer.IDAvartar;
			if (idPlayer <= 0) return;
			for (int i = 0; i < RoleIDList.Length; i++)
			{
				if (RoleIDList[i] == ProtoItem.XiaKeBaseInfo.IDPlayer0 || RoleIDList[i] == ProtoItem.XiaKeBaseInfo.IDPlayer1)
				{
					RoleIDList[i] = idPlayer;
				}
			}
		}
	}
}
