/*
 * Activity state from the server: description text, Tili added, times left, and a long
 * TimeStartLeft.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class HDChiBZInfo
	{
		[ProtoMember(1)]
		public string Desc;
		[ProtoMember(2)]
		public int TiliAddValue;
		[ProtoMember(3)]
		public int TimesLeft;
		[ProtoMember(4)]
		public long TimeStartLeft;
	}
}
