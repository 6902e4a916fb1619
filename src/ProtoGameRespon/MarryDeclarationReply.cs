/*
 * Carries a declaration's text together with the PVPPlayerInfo of its speaker and its receiver.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class MarryDeclarationReply
	{
		[ProtoMember(1)]
		public PVPPlayerInfo speakName;
		[ProtoMember(2)]
		public PVPPlayerInfo ReceiveName;
		[ProtoMember(3)]
		public string Content;
	}
}
