// Stand-in for the game's servers: gang members (1083, 1089), join requests (1087, 1090), disbanding (1088), gang-battle lists (1101, 1102).
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoGameRequest;
using ProtoGameRespon;

namespace GameServer
{
    public sealed partial class GameCommands
    {
        public const int TitleLeader = 1, TitleVice = 2, TitleMember = 3;

        private Gang GangOf(PlayerState p, ProtoRespon r)
        {
            Gang g = state.FindGang(p.GangID);
            if (g == null || !g.Titles.ContainsKey(p.PlayerId)) Error(r, "You are not in a gang");
            return g != null && g.Titles.ContainsKey(p.PlayerId) ? g : null;
        }

        private MGangBaseInfo GangInfoOf(Gang g)
        {
            return new MGangBaseInfo { Name = g.Name, Level = g.Level, NumsMember = g.Titles.Count };
        }

        private GangMemberList MembersOf(Gang g)
        {
            return new GangMemberList
            {
                MemberList = g.Titles.Select(kv => state.FindPlayer(kv.Key)).Where(m => m != null).Select(m => new GangMemberInfo
                {
                    PlayerID = m.PlayerId, Name = m.Name, Level = m.Level, AtkValue = m.AtkNums, GangTitleID = g.Titles[m.PlayerId],
                    GongXianValueSum = g.GongXian[m.PlayerId], TimeOffline = m.Online ? 0 : 1, IconShow = m.Avatar,
                }).ToArray(),
            };
        }

        /// <summary>1083: the members of my gang, with the gang's base info.</summary>
        private void GangMembers(PlayerState p, ProtoRespon r)
        {
            Gang g = GangOf(p, r);
            if (g == null) return;
            r.GangInfoRespon = GangInfoOf(g);
            r.GangMemberListRespon = MembersOf(g);
        }

        /// <summary>
        /// 1089: 1 kick (a lower title), 2 make vice leader, 3 hand the lead over, 4 quit (not the
        /// leader), 5 make a vice leader a member again; 2, 3 and 5 are the leader's. Replies with the members.
        /// </summary>
        private void GangMemberOperation(PlayerState p, GangMemberOperationRequest req, ProtoRespon r)
        {
            Gang g = GangOf(p, r);
            if (g == null || req == null) return;
            int mine = g.Titles[p.PlayerId];
            if (req.ActionID == 4)
            {
                if (mine == TitleLeader) { Error(r, "The leader cannot quit: hand the lead over or disband the gang"); return; }
                state.LeaveGang(g, p);
                r.PlayerInfo = PlayerInfoOf(p);
                Notice(r, "You left " + g.Name);
                return;
            }
            PlayerState target = state.FindPlayer(req.PlayerID);
            int title;
            if (target == null || target == p || !g.Titles.TryGetValue(target.PlayerId, out title)) { Error(r, "No such member"); return; }
            switch (req.ActionID)
            {
                case 1:
                    if (mine >= title) { Error(r, "You cannot kick " + target.Name); return; }
                    state.LeaveGang(g, target);
                    Notice(r, target.Name + " was kicked out");
                    break;
                case 2:
                case 5:
                    if (mine != TitleLeader) { Error(r, "Only the leader can do this"); return; }
                    if (title != (req.ActionID == 2 ? TitleMember : TitleVice)) { Error(r, target.Name + " has another title"); return; }
                    g.Titles[target.PlayerId] = req.ActionID == 2 ? TitleVice : TitleMember;
                    Notice(r, target.Name + (req.ActionID == 2 ? " is now vice leader" : " is now a member"));
                    break;
                case 3:
                    if (mine != TitleLeader) { Error(r, "Only the leader can do this"); return; }
                    g.Titles[target.PlayerId] = TitleLeader;
                    g.Titles[p.PlayerId] = TitleMember;
                    Notice(r, target.Name + " now leads the gang");
                    break;
                default:
                    Error(r, "Unknown gang operation " + req.ActionID);
                    return;
            }
            r.GangInfoRespon = GangInfoOf(g);
            r.GangMemberListRespon = MembersOf(g);
        }

        /// <summary>1088: ActionID 2 disbands the gang (the leader's); the only edit the client sends.</summary>
        private void GangEdit(PlayerState p, GangEditRequest req, ProtoRespon r)
        {
            Gang g = GangOf(p, r);
            if (g == null || req == null) return;
            if (req.ActionID != 2) { Error(r, "Unknown gang edit " + req.ActionID); return; }
            if (g.Titles[p.PlayerId] != TitleLeader) { Error(r, "Only the leader can disband the gang"); return; }
            foreach (long id in g.Titles.Keys.ToList()) state.LeaveGang(g, state.FindPlayer(id));
            state.Gangs.Remove(g.Id);
            r.PlayerInfo = PlayerInfoOf(p);
            Notice(r, g.Name + " was disbanded");
        }

        /// <summary>1087: the players asking to join my gang (seen by the leader and vice leaders).</summary>
        private void GangWaitList(PlayerState p, ProtoRespon r)
        {
            Gang g = GangOf(p, r);
            if (g == null) return;
            if (g.Titles[p.PlayerId] > TitleVice) { Error(r, "Only the leader and vice leaders see the join requests"); return; }
            r.GangInfoRespon = GangInfoOf(g);
            r.GangMemberWaitListRespon = WaitListOf(g);
        }

        private GangMemberWaitList WaitListOf(Gang g)
        {
            GangMemberWaitInfo[] list = g.Applicants.Select(state.FindPlayer).Where(a => a != null).Select(a => new GangMemberWaitInfo
            {
                PlayerID = a.PlayerId, Name = a.Name, Level = a.Level, AtkValue = a.AtkNums, IconShow = a.Avatar,
            }).ToArray();
            return new GangMemberWaitList { MemberList = list.Length > 0 ? list : null, NumsAll = list.Length };
        }

        /// <summary>1090: ActionID 1 takes the player in (while the gang has room), 2 refuses him; player 0 refuses everyone.</summary>
        private void GangWaitOperation(PlayerState p, GangMemberWaitOperationRequest req, ProtoRespon r)
        {
            Gang g = GangOf(p, r);
            if (g == null || req == null) return;
            if (g.Titles[p.PlayerId] > TitleVice) { Error(r, "Only the leader and vice leaders answer join requests"); return; }
            if (req.PlayerID == 0)
            {
                Notice(r, "Refused " + g.Applicants.Count + " request(s)");
                g.Applicants.Clear();
            }
            else
            {
                PlayerState a = state.FindPlayer(req.PlayerID);
                if (a == null || !g.Applicants.Contains(a.PlayerId)) { Error(r, "No such join request"); return; }
                g.Applicants.Remove(a.PlayerId);
                if (req.ActionID == 1)
                {
                    if (a.GangID > 0 && state.FindGang(a.GangID) != null) { Error(r, a.Name + " is already in a gang"); return; }
                    if (g.Titles.Count >= ServerState.GangMemberMax[Math.Min(g.Level, ServerState.GangMemberMax.Length) - 1]) { Error(r, "The gang is full"); return; }
                    state.JoinGang(g, a, TitleMember);
                    Notice(r, a.Name + " joined the gang");
                }
                else Notice(r, "Refused " + a.Name);
            }
            r.GangInfoRespon = GangInfoOf(g);
            r.GangMemberWaitListRespon = WaitListOf(g);
        }

        /// <summary>1101: the gangs of my server signed up for the building's battle.</summary>
        private void GangSignList(PlayerState p, GangPVPSignListRequest req, ProtoRespon r)
        {
            int build = req != null ? req.BuildID : 0;
            List<Gang> signed = state.Gangs.Values.Where(g => g.ServerId == p.ServerId && g.SignedBuilds.Contains(build)).ToList();
            r.GangPVPSignListRespon = new GangPVPSignList { ListInfo = signed.Select((g, i) => GangListOf(g, i + 1)).ToArray() };
        }

        /// <summary>1102: the gangs of my server by battle score, then wins.</summary>
        private void GangRankList(PlayerState p, GangPVPRankListRequest req, ProtoRespon r)
        {
            List<Gang> ranked = state.Gangs.Values.Where(g => g.ServerId == p.ServerId).OrderByDescending(g => g.Score).ThenByDescending(g => g.NumsWin).ThenBy(g => g.Id).ToList();
            r.GangPVPRankListRespon = new GangPVPRankList
            {
                ListInfo = ranked.Select((g, i) => new GangPVPRankInfo { BaseInfo = GangInfoOf(g), NumsFight = g.NumsFight, NumsWin = g.NumsWin, ScoreSum = g.Score, Index = i + 1 }).ToArray(),
                RankTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
            };
        }

        private GangListInfo GangListOf(Gang g, int index)
        {
            PlayerState leader = state.FindPlayer(g.Titles.FirstOrDefault(kv => kv.Value == TitleLeader).Key);
            return new GangListInfo
            {
                ID = g.Id, Name = g.Name, Level = g.Level, MemberNums = g.Titles.Count, Index = index,
                LeaderName = leader != null ? leader.Name : string.Empty, LeaderID = leader != null ? leader.PlayerId : 0, LeaderLevel = leader != null ? leader.Level : 0,
                AtkValue = g.Titles.Keys.Select(state.FindPlayer).Where(m => m != null).Sum(m => m.AtkNums),
            };
        }
    }
}
