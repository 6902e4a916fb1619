// Stand-in for the game's servers: friends (1063 list, 1064 operations, 1065 gifts) and chat (1066 list, 1067 send).
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        public const int ChannelWorld = 0, ChannelMap = 1, ChannelPrivate = 2, ChannelGang = 3;
        public const int FriendAdd = 1, FriendDelete = 2, FriendGift = 3, FriendGiftAll = 4;

        #region friends

        /// <summary>
        /// 1063: TypeList 1 = my friends (paged, FriendListRespon), 2 = suggestions: players of my
        /// server who are not my friends (FriendListPushRespon), 3 = gifts waiting for me (paged,
        /// FriendGiftsListRespon). NameSearch filters by a part of the name. Pages count from 1.
        /// </summary>
        private void FriendsList(PlayerState p, FriendsListRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed friends request"); return; }
            int per = req.Nums > 0 ? req.Nums : 10;
            string search = string.IsNullOrWhiteSpace(req.NameSearch) ? null : req.NameSearch.Trim();
            switch (req.TypeList)
            {
                case 1:
                {
                    List<PlayerState> friends = p.Friends.Select(state.FindPlayer).Where(f => f != null && Matches(f, search))
                        .OrderByDescending(f => f.Online).ThenBy(f => f.Name, StringComparer.Ordinal).ToList();
                    int pageMax, page = Page(req.CurrentPageIndex, friends.Count, per, out pageMax);
                    r.FriendListRespon = new FriendsListInfo
                    {
                        CurrentPageIndex = page, PageMax = pageMax, NumsCurrent = p.Friends.Count, NumsMax = ServerState.FriendsMax,
                        ListFriends = friends.Skip((page - 1) * per).Take(per).Select(f => FriendOf(p, f)).ToArray(),
                    };
                    break;
                }
                case 2:
                {
                    List<PlayerState> others = state.Players.Values
                        .Where(o => o.ServerId == p.ServerId && o != p && !p.Friends.Contains(o.PlayerId) && Matches(o, search))
                        .OrderByDescending(o => o.Online).ThenBy(o => Math.Abs(o.Level - p.Level)).ThenBy(o => o.PlayerId).Take(per).ToList();
                    r.FriendListPushRespon = new FriendsListPushInfo { ListFriends = others.Select(o => FriendOf(p, o)).ToArray() };
                    break;
                }
                case 3:
                    r.FriendGiftsListRespon = GiftsPage(p, req.CurrentPageIndex, per);
                    break;
                default:
                    Error(r, "Unknown friends list type " + req.TypeList);
                    break;
            }
        }

        private static bool Matches(PlayerState p, string search)
        {
            return search == null || p.Name.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static int Page(int requested, int count, int per, out int pageMax)
        {
            pageMax = Math.Max(1, (count + per - 1) / per);
            return Math.Min(Math.Max(requested, 1), pageMax);
        }

        private FriendsGiftsListInfo GiftsPage(PlayerState p, int requested, int per)
        {
            int pageMax, page = Page(requested, p.GiftsReceived.Count, per, out pageMax);
            return new FriendsGiftsListInfo
            {
                CurrentPageIndex = page, PageMax = pageMax, TimesGetLeft = p.GiftTakesLeft,
                ListFriends = p.GiftsReceived.Skip((page - 1) * per).Take(per).Select(g =>
                {
                    PlayerState from = state.FindPlayer(g.FromPlayerId);
                    return new PlayerFriendsGifts
                    {
                        UIDGifts = g.Uid, NamePlayer = from != null ? from.Name : "?", IDXiake = from != null ? from.Avatar : 0,
                        Level = from != null ? from.Level : 0, LevelVip = from != null ? from.VipLevel : 0, AtkNums = from != null ? from.AtkNums : 0,
                    };
                }).ToArray(),
            };
        }

        /// <summary>1064: 1 add (by id, else by name; both sides become friends), 2 delete, 3 send a gift, 4 gift every friend.</summary>
        private void FriendsOperation(PlayerState p, FriendsOperationRequest req, ProtoRespon r)
        {
            if (req == null) { Error(r, "Malformed friends request"); return; }
            if (req.ActionFriends == FriendGiftAll)
            {
                List<PlayerState> targets = p.Friends.Where(id => !p.GiftSentToday.Contains(id)).Select(state.FindPlayer).Where(f => f != null).ToList();
                if (p.Friends.Count == 0) { Error(r, "You have no friends yet"); return; }
                if (targets.Count == 0) { Error(r, "You already sent a gift to every friend today"); return; }
                foreach (PlayerState f in targets) SendGift(p, f);
                Notice(r, "Sent a gift to " + targets.Count + " friend(s)");
                return;
            }
            PlayerState target = req.IDPlayer > 0 ? state.FindPlayer(req.IDPlayer) : state.FindPlayerByName(p.ServerId, req.NamePlayer);
            if (target == null || target.ServerId != p.ServerId) { Error(r, "No player '" + (req.NamePlayer ?? req.IDPlayer.ToString()) + "' on this server"); return; }
            switch (req.ActionFriends)
            {
                case FriendAdd:
                    if (target == p) { Error(r, "You cannot add yourself"); return; }
                    if (p.Friends.Contains(target.PlayerId)) { Error(r, target.Name + " is already your friend"); return; }
                    if (p.Friends.Count >= ServerState.FriendsMax) { Error(r, "Your friends list is full"); return; }
                    if (target.Friends.Count >= ServerState.FriendsMax) { Error(r, target.Name + "'s friends list is full"); return; }
                    p.Friends.Add(target.PlayerId);
                    target.Friends.Add(p.PlayerId);
                    Notice(r, target.Name + " is now your friend");
                    break;
                case FriendDelete:
                    if (!p.Friends.Remove(target.PlayerId)) { Error(r, target.Name + " is not your friend"); return; }
                    target.Friends.Remove(p.PlayerId);
                    Notice(r, target.Name + " was removed from your friends");
                    break;
                case FriendGift:
                    if (!p.Friends.Contains(target.PlayerId)) { Error(r, target.Name + " is not your friend"); return; }
                    if (p.GiftSentToday.Contains(target.PlayerId)) { Error(r, "You already sent " + target.Name + " a gift today"); return; }
                    SendGift(p, target);
                    Notice(r, "Gift sent to " + target.Name);
                    break;
                default:
                    Error(r, "Unknown friends operation " + req.ActionFriends);
                    break;
            }
        }

        private void SendGift(PlayerState from, PlayerState to)
        {
            from.GiftSentToday.Add(to.PlayerId);
            to.GiftsReceived.Add(new FriendGift { Uid = state.NewGiftUid(), FromPlayerId = from.PlayerId, Sent = DateTime.UtcNow });
        }

        /// <summary>
        /// 1065: collects one gift (UIDGifts) or, with "0", as many as the day allows. Each gift gives
        /// ServerState.GiftTili energy. Replies with the player info and the remaining gift list.
        /// </summary>
        private void FriendsTakeGifts(PlayerState p, FriendsGetGiftsRequest req, ProtoRespon r)
        {
            string uid = req != null ? req.UIDGifts : null;
            List<FriendGift> take;
            if (string.IsNullOrEmpty(uid) || uid == "0") take = p.GiftsReceived.Take(p.GiftTakesLeft).ToList();
            else
            {
                FriendGift g = p.GiftsReceived.FirstOrDefault(x => x.Uid == uid);
                if (g == null) { Error(r, "No such gift"); return; }
                take = new List<FriendGift> { g };
            }
            if (p.GiftTakesLeft <= 0) { Error(r, "No gift collections left today"); return; }
            if (take.Count == 0) { Error(r, "No gifts to collect"); return; }
            foreach (FriendGift g in take) p.GiftsReceived.Remove(g);
            p.GiftTakesLeft -= take.Count;
            p.Tili += take.Count * ServerState.GiftTili;
            r.PlayerInfo = PlayerInfoOf(p);
            r.FriendGiftsListRespon = GiftsPage(p, 1, 10);
            Notice(r, "Collected " + take.Count + " gift(s): energy +" + take.Count * ServerState.GiftTili);
        }

        #endregion

        #region chat

        /// <summary>
        /// 1067: stores the message stamped with the sender (name, avatar, level, VIP). Channel 2
        /// needs ReceiverName to be a player of this server; channel 3 needs a gang. Channels 4 and
        /// up (system, notice, GM) are not open to players.
        /// </summary>
        private void ChatSend(Session s, PlayerState p, ChatSendRequest req, ProtoRespon r)
        {
            ChatInfo sent = req != null ? req.chatSend : null;
            if (sent == null || string.IsNullOrWhiteSpace(sent.Content)) { Error(r, "The message is empty"); return; }
            if (sent.Content.Length > 500) { Error(r, "The message is too long"); return; }
            if (sent.Channel < ChannelWorld || sent.Channel > ChannelGang) { Error(r, "You cannot write to this channel"); return; }
            long receiverId = 0;
            if (sent.Channel == ChannelPrivate)
            {
                PlayerState to = state.FindPlayerByName(p.ServerId, sent.ReceiverName);
                if (to == null) { Error(r, "No player '" + sent.ReceiverName + "' on this server"); return; }
                if (to == p) { Error(r, "You cannot write to yourself"); return; }
                receiverId = to.PlayerId;
            }
            if (sent.Channel == ChannelGang && p.GangID <= 0) { Error(r, "You are not in a gang"); return; }
            ChatInfo info = new ChatInfo
            {
                Channel = sent.Channel, Content = sent.Content, ContentType = sent.ContentType,
                ReceiverName = sent.Channel == ChannelPrivate ? sent.ReceiverName.Trim() : sent.ReceiverName,
                SenderID = p.PlayerId, SenderName = p.Name, SenderIDXiake = p.Avatar, SenderLeve = p.Level, SenderLevelVIP = p.VipLevel,
                GangName = p.GangName, Attach = sent.Attach, IconInfo = IconOf(p), BanquetID = sent.BanquetID,
            };
            ChatMessage m = new ChatMessage
            {
                Id = state.NewChatId(), ServerId = p.ServerId, Channel = sent.Channel, SenderId = p.PlayerId,
                ReceiverId = receiverId, GangId = p.GangID, Info = info,
            };
            state.AddChat(m);
            s.ChatDelivered.Add(m.Id); // the client appends its own message locally
        }

        /// <summary>
        /// 1066: the channel's messages this connection does not have yet (the client appends what it
        /// gets), at most ChatListMax, oldest first. Channel 2 holds the private messages to or from
        /// the player; channel 3 the player's gang.
        /// </summary>
        private void ChatList(Session s, PlayerState p, ChatListRequest req, ProtoRespon r)
        {
            int channel = req != null ? req.Channel : ChannelWorld;
            List<ChatMessage> list = state.Chat.Where(m => m.ServerId == p.ServerId && m.Channel == channel && Visible(p, m) && !s.ChatDelivered.Contains(m.Id)).ToList();
            if (list.Count > ServerState.ChatListMax) list = list.Skip(list.Count - ServerState.ChatListMax).ToList();
            foreach (ChatMessage m in list) s.ChatDelivered.Add(m.Id);
            r.ChatListRespon = new ChatListInfo { ChatList = list.Select(m => m.Info).ToArray() };
        }

        private static bool Visible(PlayerState p, ChatMessage m)
        {
            switch (m.Channel)
            {
                case ChannelPrivate: return m.SenderId == p.PlayerId || m.ReceiverId == p.PlayerId;
                case ChannelGang: return p.GangID > 0 && m.GangId == p.GangID;
                default: return true;
            }
        }

        #endregion
    }
}
