/*
 * Holds a batch of chat messages from the server, plus a history the client keeps per channel.
 * Single messages and whole batches both go through UpdateList(ChatInfo), which appends a message
 * and then drops the oldest past MaxPerChannel.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace ProtoGameRespon
{
	[ProtoContract]
	public class ChatListInfo
	{
		[ProtoMember(1)]
		public ChatInfo[] ChatList;

		// Kept on the client only: the messages received so far, oldest first, at most MaxPerChannel
		// per channel.
		public const int MaxPerChannel = 50;
		/// <summary>
		/// Has no ProtoMember tag, so it is never serialized, and it holds the full history across
		/// every batch passed in.
		/// </summary>
		private readonly Dictionary<int, List<object>> dicChannel = new Dictionary<int, List<object>>();

		private List<object> GetChannel(int channel)
		{
			List<object> list;
			if (!dicChannel.TryGetValue(channel, out list))
			{
				list = new List<object>();
				dicChannel[channel] = list;
			}
			return list;
		}

		public void UpdateList(ChatInfo info)
		{
			if (info == null) return;
			List<object> list = GetChannel(info.Channel);
			list.Add(info);
			if (list.Count > MaxPerChannel)
			{
				// With 51 entries this calls RemoveRange(0, 1), so the 50 newest remain.
				list.RemoveRange(0, list.Count - MaxPerChannel);
			}
		}

		public void UpdateList(ChatListInfo listInfo)
		{
			if (listInfo == null || listInfo.ChatList == null) return;
			foreach (ChatInfo info in listInfo.ChatList)
			{
				UpdateList(info);
			}
		}

		public void UpdateSystemInfo(ChatListInfo listInfo)
		{
			UpdateList(listInfo);
		}

		/// <summary>
		/// Returns a copy, so callers can sort or trim the copy without changing the stored
		/// history.
		/// </summary>
		public List<object> GetChatList(int channel)
		{
			return new List<object>(GetChannel(channel));
		}
	}
}
