/*
 * Holds one Xiake's serialized state: ids, levels, experience, position and current property
 * values. XiakeInfo repeats the MDBFactory lookup on every read. IconID falls back to IDXiake when
 * IDAvartar is zero or negative. IsUsed is true only for a positive PosID.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MXiaKeInfo
	{
		[ProtoMember(1)]
		public long UUID;
		[ProtoMember(2)]
		public int IDXiake;
		[ProtoMember(3)]
		public int IDAvartar;
		[ProtoMember(4)]
		public int Level;
		[ProtoMember(5)]
		public int LevelBig;
		[ProtoMember(6)]
		public int Exp;
		[ProtoMember(7)]
		public int ExpMax;
		[ProtoMember(8)]
		public int AtkNumsShow;
		[ProtoMember(9)]
		public int PosID;
		[ProtoMember(10)]
		public int[] PropValueCurrent;

		public ProtoItem.XiaKeBaseInfo XiakeInfo => MDBFactory.Instance.GetXiakeBaseInfo(IDXiake);

		public int IconID => IDAvartar > 0 ? IDAvartar : IDXiake;

		public bool IsMainPlayer => ProtoItem.XiaKeBaseInfo.IsMainPlayer(IDXiake);

		public bool IsUsed => PosID > 0;
	}
}
