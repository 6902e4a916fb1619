/*
 * Attachment reference for a chat message: an integer attachment type and its UUID string.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class AttachInfo
	{
		[ProtoMember(1)]
		public int AttachType;
		[ProtoMember(2)]
		public string AttachUUID;
	}
}
