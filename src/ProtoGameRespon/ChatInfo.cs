/*
 * One chat message in protobuf form: channel, text, content type and receiver, plus sender
 * details, attachment, head icon and banquet id. Each field has a fixed tag, and changing a tag
 * breaks reading data from the other side.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class ChatInfo
	{
		[ProtoMember(1)]
		public int Channel;
		[ProtoMember(2)]
		public string Content;
		[ProtoMember(3)]
		public int ContentType;
		[ProtoMember(4)]
		public string ReceiverName;
		[ProtoMember(5)]
		public long SenderID;
		[ProtoMember(6)]
		public string SenderName;
		[ProtoMember(7)]
		public int SenderIDXiake;
		[ProtoMember(8)]
		public int SenderLeve;
		[ProtoMember(9)]
		public int SenderLevelVIP;
		[ProtoMember(10)]
		public string GangName;
		[ProtoMember(11)]
		public bool IsGM;
		[ProtoMember(12)]
		public bool IsSysMsg;
		[ProtoMember(13)]
		public AttachInfo Attach;
		[ProtoMember(14)]
		public HeadIconInfo IconInfo;
		[ProtoMember(15)]
		public long BanquetID;

		/// <summary>
		/// Fills in only what a sender chooses. Every sender, flag, attachment and banquet field
		/// keeps its default of zero, null or false.
		/// </summary>
		public static ChatInfo CreatInfo(int channel, string content, int contentType, string receiverName)
		{
			ChatInfo info = new ChatInfo();
			info.Channel = channel;
			info.Content = content;
			info.ContentType = contentType;
			info.ReceiverName = receiverName;
			return info;
		}
	}
}
