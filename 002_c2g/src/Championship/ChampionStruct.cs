/*
 * Client-side models for the championship, built from core.JinBiaoSai server messages: activity
 * timing, the player's entry status, and one room's knockout bracket with its match groups, event
 * log and rewards. ActivityInfo keeps the offset between the server and local clocks, so every
 * timing check runs on estimated server time. GroupInfo and RoomEvent derive their round from the
 * group number through RoomInfo.ConvertTo, which maps groups A to D to the first round, E and F to
 * the second and G to the final. RoomInfo.SetData rebuilds all room data at once, including the
 * seat-ordered cid list that GetRoomEventDesc uses for join events, and FightRecordInfo is built
 * only for decided groups.
 */
using core;
using c2g;
using System;
using System.Collections.Generic;

namespace Championship
{
    public class RewardItem
    {
        public JBSRewardType grade;
        public int rewardId;

        public RewardItem(core.JinBiaoSai.rewardItem _info)
        {
            grade = (JBSRewardType)_info.grade;
            rewardId = _info.rewardID;
        }

        /// <summary>
        /// Comparison for List.Sort that orders by descending grade, so grades 1, 3, 2 sort to 3,
        /// 2, 1.
        /// </summary>
        public static int Sort(RewardItem x, RewardItem y)
        {
            return y.grade.CompareTo(x.grade);
        }
    }

    public class ActivityInfo
    {
        public DateTime showTime;
        public DateTime begin;
        public DateTime end;
        public DateTime refreshTime;
        public DateTime serverTime;
        /// <summary>
        /// Server clock minus local clock, in whole seconds, taken when SetData ran.
        /// </summary>
        public int timeDelta;
        public List<RewardItem> rewards = new List<RewardItem>();

        public ActivityInfo()
        {

        }

        public void SetData(core.JinBiaoSai.activityInfo _info)
        {
            // Server times arrive in seconds and are multiplied by 1000L before conversion; the
            // long literal makes the multiplication run in long.
            begin = TimeUtil.FromUTC(_info.beginTime*1000L);
            // The activity becomes visible ten minutes before it begins.
            showTime = begin.AddMinutes(-10);
            end = TimeUtil.FromUTC(_info.endTime*1000L);
            refreshTime = TimeUtil.FromUTC(_info.refreshTime*1000L);
            serverTime = TimeUtil.FromUTC(_info.serverTime*1000L);
            // Truncated to whole seconds: with server 12:00:30 and local 12:00:00 this is 30, and
            // ServerTime adds it to the local clock from then on.
            timeDelta = (int)serverTime.Subtract(DateTime.Now).TotalSeconds;

            rewards.Clear();
            for (int i = 0; i < _info.rewardList.Count; i++)
            {
                rewards.Add(new RewardItem(_info.rewardList[i]));
            }
        }

        public bool IsShow()
        {
            // True from showTime until the end, judged on server time.
            return (int)showTime.Subtract(ServerTime).TotalSeconds <= 0 && !IsEnd();
        }

        public bool IsStart()
        {
            // The cast to int truncates toward zero, so with 0.9 seconds left the difference
            // becomes 0 and this already returns true.
            return (int)begin.Subtract(ServerTime).TotalSeconds <= 0 && !IsEnd();
        }

        public bool IsEnd()
        {
            return (int)end.Subtract(ServerTime).TotalSeconds <= 0;
        }

        public bool NotStartYet()
        {
            // Unlike IsStart, this ignores the end time.
            return (int)begin.Subtract(ServerTime).TotalSeconds > 0;
        }

        /// <summary>
        /// Estimated current server time: the local clock plus timeDelta, so it follows any change
        /// to the local clock made after SetData.
        /// </summary>
        public DateTime ServerTime
        {
            get
            {
                return DateTime.Now.AddSeconds(timeDelta);
            }
        }

        /// <summary>
        /// Seconds until showTime; the value turns negative once that time has passed, and
        /// BeginRemain and EndRemain below follow the same pattern.
        /// </summary>
        public int ShowRemain
        {
            get
            {
                return (int)showTime.Subtract(ServerTime).TotalSeconds;
            }
        }

        public int BeginRemain
        {
            get
            {
                return (int)begin.Subtract(ServerTime).TotalSeconds;
            }
        }

        public int EndRemain
        {
            get
            {
                return (int)end.Subtract(ServerTime).TotalSeconds;
            }
        }
    }

    public class PlayerChampionInfo
    {
        public long cid;
        public bool applyStatus;
        public bool rewardStatus;
        public long roomNo;
        public JBSGroupNo groupNo;

        public PlayerChampionInfo()
        {

        }

        public void SetData(core.JinBiaoSai.playerInfo _player)
        {
            // A null player means no entry: the statuses, group and room are reset, while cid
            // keeps its previous value. Non-zero status values become true.
            if (_player == null)
            {
                applyStatus = false;
                rewardStatus = false;
                groupNo = JBSGroupNo.None;
                roomNo = 0;
                return;
            }

            cid = _player.cid;
            applyStatus = _player.applyStatus !=0;
            rewardStatus = _player.rewardStatus != 0;
            roomNo = _player.roomNo;
            groupNo = (JBSGroupNo)_player.groupNo;
        }
    }

    public class GroupInfo
    {
        public JBSGroupNo groupNo;
        public long leftCid;
        public long rightCid;
        /// <summary>
        /// 0 while the match is undecided; GetFightRecordInfo, CheckRoundEnd, HasFailed and
        /// FightRecordInfo read it that way.
        /// </summary>
        public long winCid;
        public JBSGroupStatus status;

        public JBSRoomRound round;

        public GroupInfo(core.JinBiaoSai.groupInfo _info)
        {
            groupNo = (JBSGroupNo)_info.groupNo;
            leftCid = _info.leftCid;
            rightCid = _info.rightCid;
            winCid = _info.winCid;
            status = (JBSGroupStatus)_info.status;
            round = RoomInfo.ConvertTo(groupNo);
        }

        public static int CompareGroup(GroupInfo x, GroupInfo y)
        {
            // Ascending by the underlying value of groupNo; GetPlayerCidList relies on this order
            // for seat numbering.
            return x.groupNo.CompareTo(y.groupNo);
        }

        /// <summary>
        /// 获取本场对手的cid
        /// </summary>
        /// <returns></returns>
        public long GetDefenderCid()
        {
            long selfCid = Singleton<PlayerInforMgr>.Instance.playerInfo.id;
            // Returns rightCid when the player is on the left and leftCid in every other case,
            // including when the player is not in this group at all.
            return leftCid == selfCid ? rightCid : leftCid;
        }

        /// <summary>
        /// 是否自己参与的对战
        /// </summary>
        /// <returns></returns>
        public bool IsSelfGroup()
        {
            return leftCid == Singleton<PlayerInforMgr>.Instance.playerInfo.id
                || rightCid == Singleton<PlayerInforMgr>.Instance.playerInfo.id;
        }
    }

    public class RoomEvent
    {
        public DateTime eventTime;
        public JBSGroupEvent eventType;
        public long leftCid;
        public long rightCid;
        public long winCid;
        public long ext1;

        public JBSGroupNo groupNo;
        public JBSRoomRound round;
        public long loserCid;

        public RoomEvent(core.JinBiaoSai.roomEvent _info)
        {
            eventTime = TimeUtil.FromUTC(_info.eventTime);
            eventType = (JBSGroupEvent)_info.eventType;
            leftCid = _info.leftCid;
            rightCid = _info.rightCid;
            winCid = _info.winCid;
            ext1 = _info.ext1;

            groupNo = (JBSGroupNo)_info.groupNo;
            round = RoomInfo.ConvertTo(groupNo);
            // The loser is the side that did not win; when winCid is anything other than leftCid,
            // including 0, this gives leftCid.
            loserCid = leftCid == winCid ? rightCid : leftCid;
        }
    }

    public class RoomInfo
    {
        public long roomNo;
        public JBSRoomRound round;
        public List<ArenaInfo> playerList = new List<ArenaInfo>();
        public List<GroupInfo> groupList = new List<GroupInfo>();
        public List<RoomEvent> eventList = new List<RoomEvent>();
        public List<RewardItem> rewards = new List<RewardItem>();

        /// <summary>
        /// Cids of the first-round players in seat order, two per group, rebuilt by SetData; seat n
        /// is at index n - 1.
        /// </summary>
        public List<long> playerCids = new List<long>();

        public RoomInfo()
        {

        }

        public void SetData(core.JinBiaoSai.roomInfo _room)
        {
            // A null room resets roomNo to 0, the round to None, and empties the player, group,
            // event and reward lists.
            if (_room == null)
            {
                roomNo = 0;
                round = JBSRoomRound.None;
                playerList.Clear();
                groupList.Clear();
                eventList.Clear();
                rewards.Clear();
                return;
            }

            roomNo = _room.roomNo;
            round = (JBSRoomRound)_room.round;

            playerList.Clear();
            for (int i = 0; i < _room.playerList.Count; i++)
            {
                ArenaInfo _data = new ArenaInfo();
                _data.SetData(_room.playerList[i]);
                playerList.Add(_data);
            }

            groupList.Clear();
            for (int i = 0; i < _room.groupList.Count; i++)
            {
                groupList.Add(new GroupInfo(_room.groupList[i]));
            }

            eventList.Clear();
            for (int i = 0; i < _room.eventList.Count; i++)
            {
                eventList.Add(new RoomEvent(_room.eventList[i]));
            }

            rewards.Clear();
            for (int i = 0; i < _room.rewardList.Count; i++)
            {
                rewards.Add(new RewardItem(_room.rewardList[i]));
            }
            // Highest grade first.
            rewards.Sort(RewardItem.Sort);

            playerCids.Clear();
            // Built last because it reads groupList, which must already hold the new groups.
            playerCids = GetPlayerCidList();
        }

        public ArenaInfo GetArenaInfo(long _cId)
        {
            for (int i = 0; i < playerList.Count; i++)
            {
                ArenaInfo _info = playerList[i];
                if (_info.cid == _cId)
                {
                    return _info;
                }
            }
            return null;
        }

        public GroupInfo GetGroupInfo(JBSGroupNo _gourpNo)
        {
            for (int i = 0; i < groupList.Count; i++)
            {
                if (groupList[i].groupNo == _gourpNo)
                {
                    return groupList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 是否已经结束战斗 （记录查看）
        /// </summary>
        /// <returns></returns>
        public bool HasFailed()
        {
            // Tells whether the player is already out, for viewing the record. Outside Round_Over
            // the result is true unless the player is in a current-round group that is undecided
            // or that they won, so a player absent from the current round counts as out.
            if (round == JBSRoomRound.None)
            {
                return false;
            }

            long myCid = Singleton<PlayerInforMgr>.Instance.playerInfo.id;
            // In Round_Over, a finalist who won, or whose final is still undecided, is not out.
            // ConvertTo has no branch that returns Round_Over, so the round scan below then finds
            // no groups, and every other case, non-finalists included, returns true.
            if (round == JBSRoomRound.Round_Over)
            {
                GroupInfo _finalInfo = GetGroupInfo(JBSGroupNo.Group_Final_G);
                bool isResult = _finalInfo.leftCid == myCid || _finalInfo.rightCid == myCid;  //自己参赛就看自己结果，自己没参赛就看比赛结果
                if (isResult)
                {
                    if (_finalInfo.winCid == 0 || _finalInfo.winCid == myCid)
                    {
                        return false;
                    }
                }
            }

            bool isAtLastRound = true;
            List<GroupInfo> groups = GetRoundGroups(round);
            for (int i = 0; i < groups.Count; i++)
            {
                GroupInfo _info = groups[i];
                bool isResult = _info.leftCid == myCid || _info.rightCid == myCid; //自己参赛就看自己结果，自己没参赛就看比赛结果
                if (isResult)
                {
                    if (_info.winCid == 0 || _info.winCid == myCid)
                    {
                        isAtLastRound = false;
                        break;
                    }
                }
            }
            return isAtLastRound;
        }

        /// <summary>
        /// 是否还在参赛 （弹窗通知）
        /// </summary>
        /// <returns></returns>
        public bool IsStillFighting()
        {
            // Tells whether the player is still in the running, for the notice popup. In
            // Round_Over a finalist whose final has a winner gets true, whether they won or lost,
            // and any other case gives false, because the scan finds no Round_Over groups.
            if (round == JBSRoomRound.None)
            {
                return false;
            }

            long myCid = Singleton<PlayerInforMgr>.Instance.playerInfo.id;
            if (round == JBSRoomRound.Round_Over)
            {
                GroupInfo _finalInfo = GetGroupInfo(JBSGroupNo.Group_Final_G);
                bool isResult = _finalInfo.leftCid == myCid || _finalInfo.rightCid == myCid;  //自己参赛就看自己结果
                if (isResult)
                {
                    if (_finalInfo.winCid != 0)
                    {
                        return true;
                    }
                }
            }

            // Outside Round_Over, the result is true only when the player is in a current-round
            // group that is undecided or that they won.
            bool isLastRound = false;
            List<GroupInfo> groups = GetRoundGroups(round);
            for (int i = 0; i < groups.Count; i++)
            {
                GroupInfo _info = groups[i];
                bool isResult = _info.leftCid == myCid || _info.rightCid == myCid; //自己参赛就看自己结果，自己没参赛就看比赛结果
                if (isResult)
                {
                    if (_info.winCid == 0 || _info.winCid == myCid)
                    {
                        isLastRound = true;
                        break;
                    }
                }
            }
            return isLastRound;
        }

        public bool IsChampion()
        {
            // Returns true only for a real room in Round_Over whose final group exists and has the
            // player as its winner; any missing piece gives false.
            if (roomNo == 0)
            {
                return false;
            }

            if (round != JBSRoomRound.Round_Over)
            {
                return false;
            }

            GroupInfo finalInfo = GetGroupInfo(JBSGroupNo.Group_Final_G);
            if (finalInfo == null)
            {
                return false;
            }

            if (finalInfo.winCid != Singleton<PlayerInforMgr>.Instance.playerInfo.id)
            {
                return false;
            }
            return true;
        }

        public List<GroupInfo> GetRoundGroups(JBSRoomRound _round)
        {
            // Keeps the groups whose round, derived by ConvertTo, equals _round, in groupList
            // order.
            List<GroupInfo> result = new List<GroupInfo>();
            for (int i = 0; i < groupList.Count; i++)
            {
                GroupInfo _info = groupList[i];
                if (_info.round == _round)
                {
                    result.Add(_info);
                }
            }
            return result;
        }

        private List<long> GetPlayerCidList()
        {
            // Sorts the first-round groups with CompareGroup and lists the left and then the right
            // cid of each, so sorted groups X and Y give [X.left, X.right, Y.left, Y.right].
            List<long> result = new List<long>();
            List<GroupInfo> _8to4Group = GetRoundGroups(JBSRoomRound.Round_8to4);
            _8to4Group.Sort(GroupInfo.CompareGroup);
            for (int i = 0; i < _8to4Group.Count; i++)
            {
                GroupInfo _info = _8to4Group[i];
                result.Add(_info.leftCid);
                result.Add(_info.rightCid);
            }
            return result;
        }

        public static JBSRoomRound ConvertTo(JBSGroupNo _groupNo)
        {
            switch (_groupNo)
            {
                case JBSGroupNo.Group_8to4_A:
                case JBSGroupNo.Group_8to4_B:
                case JBSGroupNo.Group_8to4_C:
                case JBSGroupNo.Group_8to4_D:
                    return JBSRoomRound.Round_8to4;
                case JBSGroupNo.Group_4to2_E:
                case JBSGroupNo.Group_4to2_F:
                    return JBSRoomRound.Round_4to2;
                case JBSGroupNo.Group_Final_G:
                    return JBSRoomRound.Round_Final;
                // Any other group number, None included, maps to JBSRoomRound.None and so matches
                // no real round in GetRoundGroups.
                default:
                    return JBSRoomRound.None;
            }
        }

        public string GetRoomEventDesc(RoomEvent _roomEvent)
        {
            // Builds a log line that starts with the event time as HH:mm; when VersionMgr.enSpace
            // is set the line is rebuilt with a space after the time. Event types other than join
            // and advance give an empty string.
            string result = string.Empty;
            string time = _roomEvent.eventTime.ToString("HH:mm");

            switch (_roomEvent.eventType)
            {
                case JBSGroupEvent.JBSEvent_Join:
                    ArenaInfo _info = null;
                    // ext1 is a one-based seat number: ext1 of 3 gives index 2, the left player of
                    // the second group in playerCids order.
                    int _dataIndex = (int)_roomEvent.ext1 - 1;
                    if (_dataIndex < playerCids.Count)
                    {
                        _info = GetArenaInfo(playerCids[_dataIndex]);

                        if (_info != null)
                        {
                            // The key combines the event type number with a fixed suffix of 1, and
                            // the text receives the player's name and seat number.
                            string temp = string.Format("ChampionEvent_{0}_1", (int)_roomEvent.eventType);
                            result = time + GameMessage.GetLang(temp, _info.name, (_dataIndex + 1));
							if (PluginSingleton<VersionMgr>.Instance.enSpace)
							{
								result = time + " " + GameMessage.GetLang(temp, _info.name, (_dataIndex + 1));
							}
                        }
                        else
                        {
                            UnityEngine.Debug.LogError("出错了,找不参赛玩家,cid:  " + playerCids[_dataIndex]);
                        }
                    }
                    else
                    {
                        UnityEngine.Debug.LogError("出错了,服务器下发的参赛玩家位置下标:  " + _roomEvent.ext1);
                    }
                    break;

                case JBSGroupEvent.JBSEvent_Advance:
                    ArenaInfo _winArena = GetArenaInfo(_roomEvent.winCid);
                    ArenaInfo _loseArena = GetArenaInfo(_roomEvent.loserCid);
                    string _winner = _winArena != null ? _winArena.name : string.Empty;
                    string _loser = _loseArena != null ? _loseArena.name : string.Empty;

                    // The advance text is chosen by ext1.
                    result = time + GameMessage.GetLang(string.Format("ChampionEvent_{0}_{1}", (int)_roomEvent.eventType, _roomEvent.ext1));
					if (PluginSingleton<VersionMgr>.Instance.enSpace)
					{
						result = time + " " + GameMessage.GetLang(string.Format("ChampionEvent_{0}_{1}", (int)_roomEvent.eventType, _roomEvent.ext1));
					}
                    // Placeholders are filled by plain string replacement rather than formatting;
                    // a cid not found in playerList leaves an empty name.
                    result = result.Replace("{0}", _winner);
                    result = result.Replace("{1}", _loser);

                    // Appends a round-specific phrase whose key is "ChampionEvent_" followed by
                    // the round's enum name, such as ChampionEvent_Round_8to4.
                    result = result + GameMessage.GetLang("ChampionEvent_" + _roomEvent.round.ToString());
                    break;
            }
            return result;
        }

        public List<FightRecordInfo> GetFightRecordInfo(JBSRoomRound _round)
        {
            // Only decided groups of the round produce records, in groupList order.
            List<FightRecordInfo> result = new List<FightRecordInfo>();
            List<GroupInfo> groups = GetRoundGroups(_round);
            for (int i = 0; i < groups.Count; i++)
            {
                GroupInfo _info = groups[i];
                if (_info.winCid == 0)
                {
                    continue;
                }
                FightRecordInfo _record = new FightRecordInfo(this, _info);
                result.Add(_record);
            }

            return result;
        }

        public bool CheckRoundEnd(JBSRoomRound _round)
        {
            // True when no group of the round is undecided, which includes a round with no groups
            // at all.
            bool isRoundEnd = true;
            List<GroupInfo> groups = GetRoundGroups(_round);
            for (int i = 0; i < groups.Count; i++)
            {
                GroupInfo _info = groups[i];
                if (_info.winCid == 0)
                {
                    isRoundEnd = false;
                    break;
                }
            }
            return isRoundEnd;
        }
    }

    public class FightRecordInfo
    {
        public long fightId;
        public long roomNo;
        public JBSGroupNo groupNo;
        public ArenaInfo winner = new ArenaInfo();
        public ArenaInfo loser = new ArenaInfo();

        public FightRecordInfo(RoomInfo _room, GroupInfo _group)
        {
            // An undecided group is logged and leaves the defaults: zero ids and the empty
            // ArenaInfo objects.
            if (_group.winCid == 0)
            {
                UnityEngine.Debug.LogError("出错了～未决胜负，何来战报");
                return;
            }

            // Room number plus the group number's value, so room 5000 and a group valued 3 give
            // 5003.
            fightId = _room.roomNo + (int)_group.groupNo;
            roomNo = _room.roomNo;
            groupNo = _group.groupNo;
            // GetArenaInfo returns null for a cid that is not in playerList, and that null
            // replaces the default object.
            winner = _room.GetArenaInfo(_group.winCid);

            long _loser = _group.winCid == _group.leftCid ? _group.rightCid : _group.leftCid;
            loser = _room.GetArenaInfo(_loser);
        }
    }
}
