/*
 * Builds outgoing request packets for two parallel mine features, GuildTD and STD. Every class is
 * a NetworkPacket subtype whose static Make does the same steps: it fills a c2g protobuf message
 * from its arguments, creates an instance of its own class, and stamps it with opcode 18 and a
 * per-message subcode. It then records a debug string and serializes the message into the packet's
 * RawDataStream. Most STD builders mirror a GuildTD one with the same arguments and a subcode 32
 * higher; for example, SaveOflTeam uses 19 under GuildTD and 51 under STD. Nothing here sends the
 * packet or keeps state between calls, so the caller owns each returned packet.
 */
using UnityEngine;
using ProtoBuf;
using System.Collections.Generic;
using RenreVio;

/// <summary>
/// 保存离线队伍
/// </summary>
public class make_C1213_GuildTD_SaveOflTeam : NetworkPacket
{
	/// <summary>
	/// Empty constructor; Make calls it so that the returned packet's runtime type is this class,
	/// then sets its codes and payload itself.
	/// </summary>
	public make_C1213_GuildTD_SaveOflTeam()
	{
	}
	
/// <summary>
/// Sends the card ids for the guild offline team in the order given; an empty list yields a message
/// with no cards.
/// </summary>
public static NetworkPacket Make( List<int> cards )
		{
			c2g.C_GuildTD_SaveOflTeam.data d = new c2g.C_GuildTD_SaveOflTeam.data();
			// AddRange runs outside the try block, so an exception here reaches the caller and no
			// packet is returned.
			d.cards.AddRange( cards );
			// The packet is created before its codes are set; Opcode and Subcode are assigned
			// through the base-typed reference.
			NetworkPacket res = new make_C1213_GuildTD_SaveOflTeam();
			// Every class name here ends in the hex form of its codes: 0x12 is opcode 18 and 0x13
			// is subcode 19. The STD counterpart of this builder uses 51 (0x33).
			res.Opcode = 18;
			res.Subcode = 19;
            // The debug string is built from d only after every field is set, so it shows the same
            // values that get serialized; the second argument labels it with the message type
            // name.
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_SaveOflTeam.data");
			// Serialization writes d into the packet's stream. Any exception is caught and
			// discarded, so the packet is returned with no error signalled to the caller.
			try { Serializer.Serialize<c2g.C_GuildTD_SaveOflTeam.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 获取离线队伍
/// </summary>
public class make_C1214_GuildTD_GetOflTeam : NetworkPacket
{
	public make_C1214_GuildTD_GetOflTeam()
	{
	}
	
/// <summary>
/// Takes no arguments: the request carries a message with no fields set, so subcode 20 alone tells
/// it apart.
/// </summary>
public static NetworkPacket Make(  )
		{
			c2g.C_GuildTD_GetOflTeam.data d = new c2g.C_GuildTD_GetOflTeam.data();
			NetworkPacket res = new make_C1214_GuildTD_GetOflTeam();
			res.Opcode = 18;
			res.Subcode = 20;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_GetOflTeam.data");
			try { Serializer.Serialize<c2g.C_GuildTD_GetOflTeam.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 矿山驻守
/// </summary>
public class make_C1215_GuildTD_MineGarrsion : NetworkPacket
{
	public make_C1215_GuildTD_MineGarrsion()
	{
	}
	
/// <summary>
/// Fills ownerCid, position and mineId as given and appends the card ids; none of these values are
/// range-checked here.
/// </summary>
public static NetworkPacket Make( int ownerCid,int position,int mineId,List<int> cards )
		{
			c2g.C_GuildTD_MineGarrsion.data d = new c2g.C_GuildTD_MineGarrsion.data();
			d.ownerCid = ownerCid;
			d.position = position;
			d.mineId = mineId;
			d.cards.AddRange( cards );
			NetworkPacket res = new make_C1215_GuildTD_MineGarrsion();
			res.Opcode = 18;
			// Subcode 21; make_C1235_STD_MineGarrsion builds the same four fields under 53.
			res.Subcode = 21;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_MineGarrsion.data");
			try { Serializer.Serialize<c2g.C_GuildTD_MineGarrsion.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 寻找矿点开始
/// </summary>
public class make_C1216_GuildTD_SearchAtkMine : NetworkPacket
{
	public make_C1216_GuildTD_SearchAtkMine()
	{
	}
	
/// <summary>
/// reload is copied into the message as is; make_C1217_GuildTD_SearchOpenMine takes the same flag
/// but uses its own message type and subcode 23 instead of 22.
/// </summary>
public static NetworkPacket Make( bool reload )
		{
			c2g.C_GuildTD_SearchAtkMine.data d = new c2g.C_GuildTD_SearchAtkMine.data();
			d.reload = reload;
			NetworkPacket res = new make_C1216_GuildTD_SearchAtkMine();
			res.Opcode = 18;
			res.Subcode = 22;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_SearchAtkMine.data");
			try { Serializer.Serialize<c2g.C_GuildTD_SearchAtkMine.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 寻找矿点开始
/// </summary>
public class make_C1217_GuildTD_SearchOpenMine : NetworkPacket
{
	public make_C1217_GuildTD_SearchOpenMine()
	{
	}
	
/// <summary>
/// Same shape as make_C1216_GuildTD_SearchAtkMine, differing only in message type and subcode, so
/// swapping the two classes changes which request is sent.
/// </summary>
public static NetworkPacket Make( bool reload )
		{
			c2g.C_GuildTD_SearchOpenMine.data d = new c2g.C_GuildTD_SearchOpenMine.data();
			d.reload = reload;
			NetworkPacket res = new make_C1217_GuildTD_SearchOpenMine();
			res.Opcode = 18;
			res.Subcode = 23;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_SearchOpenMine.data");
			try { Serializer.Serialize<c2g.C_GuildTD_SearchOpenMine.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// Builds the GuildTD mine prize request from the mine owner's cid and the mine id, under subcode
/// 24 (0x18).
/// </summary>
public class make_C1218_GuildTD_AcceptMinePrize : NetworkPacket
{
	public make_C1218_GuildTD_AcceptMinePrize()
	{
	}
	
public static NetworkPacket Make( int mineOwnerCid,int mineId )
		{
			c2g.C_GuildTD_AcceptMinePrize.data d = new c2g.C_GuildTD_AcceptMinePrize.data();
			d.mineOwnerCid = mineOwnerCid;
			d.mineId = mineId;
			NetworkPacket res = new make_C1218_GuildTD_AcceptMinePrize();
			res.Opcode = 18;
			res.Subcode = 24;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_AcceptMinePrize.data");
			try { Serializer.Serialize<c2g.C_GuildTD_AcceptMinePrize.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 请求矿点信息
/// </summary>
public class make_C1219_GuildTD_Help_AskMineInfo : NetworkPacket
{
	public make_C1219_GuildTD_Help_AskMineInfo()
	{
	}
	
/// <summary>
/// arg is forwarded untouched next to mineId; nothing here interprets it.
/// </summary>
public static NetworkPacket Make( int mineId,int arg )
		{
			c2g.C_GuildTD_Help_AskMineInfo.data d = new c2g.C_GuildTD_Help_AskMineInfo.data();
			d.mineId = mineId;
			d.arg = arg;
			NetworkPacket res = new make_C1219_GuildTD_Help_AskMineInfo();
			res.Opcode = 18;
			// Subcode 25 ends the consecutive run 19 to 25 in the GuildTD builders; the next one
			// jumps to 29.
			res.Subcode = 25;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_Help_AskMineInfo.data");
			try { Serializer.Serialize<c2g.C_GuildTD_Help_AskMineInfo.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 获得所有驻守内容
/// </summary>
public class make_C121d_GuildTD_GarrisonCards : NetworkPacket
{
	public make_C121d_GuildTD_GarrisonCards()
	{
	}
	
/// <summary>
/// Parameterless request: the message has no fields set, so every call produces the same payload.
/// </summary>
public static NetworkPacket Make(  )
		{
			c2g.C_GuildTD_GarrisonCards.data d = new c2g.C_GuildTD_GarrisonCards.data();
			NetworkPacket res = new make_C121d_GuildTD_GarrisonCards();
			res.Opcode = 18;
			// 29 is 0x1d, which matches the trailing pair of the class name, as with every subcode
			// in this file.
			res.Subcode = 29;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_GarrisonCards.data");
			try { Serializer.Serialize<c2g.C_GuildTD_GarrisonCards.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 请求援助
/// </summary>
public class make_C1220_GuildTD_Send_HelpInfo : NetworkPacket
{
	public make_C1220_GuildTD_Send_HelpInfo()
	{
	}
	
/// <summary>
/// Sends mineId and position exactly as passed, under subcode 32 (0x20).
/// </summary>
public static NetworkPacket Make( int mineId,int position )
		{
			c2g.C_GuildTD_Send_HelpInfo.data d = new c2g.C_GuildTD_Send_HelpInfo.data();
			d.mineId = mineId;
			d.position = position;
			NetworkPacket res = new make_C1220_GuildTD_Send_HelpInfo();
			res.Opcode = 18;
			res.Subcode = 32;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_Send_HelpInfo.data");
			try { Serializer.Serialize<c2g.C_GuildTD_Send_HelpInfo.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 开始战斗，进入战斗掩盖层
/// </summary>
public class make_C1221_GuildTD_BeginFight : NetworkPacket
{
	public make_C1221_GuildTD_BeginFight()
	{
	}
	
/// <summary>
/// mineOwnerCid and mineId select the mine and mercenarySID is passed through;
/// make_C1222_GuildTD_CommitFightResult carries the same three fields alongside the fight outcome.
/// </summary>
public static NetworkPacket Make( int mineOwnerCid,int mineId,int mercenarySID )
		{
			c2g.C_GuildTD_BeginFight.data d = new c2g.C_GuildTD_BeginFight.data();
			d.mineOwnerCid = mineOwnerCid;
			d.mineId = mineId;
			d.mercenarySID = mercenarySID;
			NetworkPacket res = new make_C1221_GuildTD_BeginFight();
			res.Opcode = 18;
			res.Subcode = 33;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_BeginFight.data");
			try { Serializer.Serialize<c2g.C_GuildTD_BeginFight.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 填入战斗结果到数据库，同时返回断点检查
/// </summary>
public class make_C1222_GuildTD_CommitFightResult : NetworkPacket
{
	public make_C1222_GuildTD_CommitFightResult()
	{
	}
	
/// <summary>
/// teamMembers and checks go through AddRange outside the try, so failures there reach the caller.
/// The scalars, the FightResult enum, cardHpList and fightDetail are assigned straight into d.
/// </summary>
public static NetworkPacket Make( long fightID,int mineOwnerCid,int mineId,core.ProtoEnum.FightResult fightResult,int mercenarySID,List<int> teamMembers,List<core.FightCheck.data> checks,core.TDMineInfo.tdCardList cardHpList,core.FightReviewInfo.data fightDetail )
		{
			c2g.C_GuildTD_CommitFightResult.data d = new c2g.C_GuildTD_CommitFightResult.data();
			// fightID is a long here and in the defence record detail request, so ids beyond int
			// range pass through unchanged.
			d.fightID = fightID;
			d.mineOwnerCid = mineOwnerCid;
			d.mineId = mineId;
			d.fightResult = fightResult;
			d.mercenarySID = mercenarySID;
			d.teamMembers.AddRange( teamMembers );
			d.checks.AddRange( checks );
			d.cardHpList = cardHpList;
			d.fightDetail = fightDetail;
			NetworkPacket res = new make_C1222_GuildTD_CommitFightResult();
			res.Opcode = 18;
			// Subcode 34; the STD form of this commit uses 66.
			res.Subcode = 34;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_CommitFightResult.data");
			// Like the smaller messages, a failure to serialize this one is swallowed and the
			// packet is still returned.
			try { Serializer.Serialize<c2g.C_GuildTD_CommitFightResult.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 矿点防守记录
/// </summary>
public class make_C1223_GuildTD_QueryDefenceRecordList : NetworkPacket
{
	public make_C1223_GuildTD_QueryDefenceRecordList()
	{
	}
	
/// <summary>
/// Builds an argument-free request under subcode 35; make_C1224_GuildTD_QueryDefenceRecordDetail
/// then takes a single fightID.
/// </summary>
public static NetworkPacket Make(  )
		{
			c2g.C_GuildTD_QueryDefenceRecordList.data d = new c2g.C_GuildTD_QueryDefenceRecordList.data();
			NetworkPacket res = new make_C1223_GuildTD_QueryDefenceRecordList();
			res.Opcode = 18;
			res.Subcode = 35;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_QueryDefenceRecordList.data");
			try { Serializer.Serialize<c2g.C_GuildTD_QueryDefenceRecordList.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 矿点防守记录详细
/// </summary>
public class make_C1224_GuildTD_QueryDefenceRecordDetail : NetworkPacket
{
	public make_C1224_GuildTD_QueryDefenceRecordDetail()
	{
	}
	
/// <summary>
/// fightID is the only field and has the same long type that make_C1222_GuildTD_CommitFightResult
/// sends.
/// </summary>
public static NetworkPacket Make( long fightID )
		{
			c2g.C_GuildTD_QueryDefenceRecordDetail.data d = new c2g.C_GuildTD_QueryDefenceRecordDetail.data();
			d.fightID = fightID;
			NetworkPacket res = new make_C1224_GuildTD_QueryDefenceRecordDetail();
			res.Opcode = 18;
			res.Subcode = 36;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_QueryDefenceRecordDetail.data");
			try { Serializer.Serialize<c2g.C_GuildTD_QueryDefenceRecordDetail.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// Sends only a mine id under subcode 38; unlike make_C1246_STD_ObtainMine, it carries no card
/// list.
/// </summary>
public class make_C1226_GuildTD_ObtainMine : NetworkPacket
{
	public make_C1226_GuildTD_ObtainMine()
	{
	}
	
public static NetworkPacket Make( int mineId )
		{
			c2g.C_GuildTD_ObtainMine.data d = new c2g.C_GuildTD_ObtainMine.data();
			d.mineId = mineId;
			NetworkPacket res = new make_C1226_GuildTD_ObtainMine();
			res.Opcode = 18;
			res.Subcode = 38;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_ObtainMine.data");
			try { Serializer.Serialize<c2g.C_GuildTD_ObtainMine.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 开始收获矿点
/// </summary>
public class make_C1227_GuildTD_BeginObtainMine : NetworkPacket
{
	public make_C1227_GuildTD_BeginObtainMine()
	{
	}
	
/// <summary>
/// Subcode 39 follows ObtainMine's 38 and sends the same single mineId field in a separate message
/// type.
/// </summary>
public static NetworkPacket Make( int mineId )
		{
			c2g.C_GuildTD_BeginObtainMine.data d = new c2g.C_GuildTD_BeginObtainMine.data();
			d.mineId = mineId;
			NetworkPacket res = new make_C1227_GuildTD_BeginObtainMine();
			res.Opcode = 18;
			res.Subcode = 39;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_GuildTD_BeginObtainMine.data");
			try { Serializer.Serialize<c2g.C_GuildTD_BeginObtainMine.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// STD info request with no fields under subcode 48, the lowest STD subcode in this file; it has no
/// GuildTD counterpart here.
/// </summary>
public class make_C1230_STD_Info : NetworkPacket
{
	public make_C1230_STD_Info()
	{
	}
	
public static NetworkPacket Make(  )
		{
			c2g.C_STD_Info.data d = new c2g.C_STD_Info.data();
			NetworkPacket res = new make_C1230_STD_Info();
			res.Opcode = 18;
			res.Subcode = 48;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_Info.data");
			try { Serializer.Serialize<c2g.C_STD_Info.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 更新可攻打次数
/// </summary>
public class make_C1231_STD_UpdateFightTimes : NetworkPacket
{
	public make_C1231_STD_UpdateFightTimes()
	{
	}
	
/// <summary>
/// Parameterless, like make_C1230_STD_Info, but under subcode 49 with its own message type.
/// </summary>
public static NetworkPacket Make(  )
		{
			c2g.C_STD_UpdateFightTimes.data d = new c2g.C_STD_UpdateFightTimes.data();
			NetworkPacket res = new make_C1231_STD_UpdateFightTimes();
			res.Opcode = 18;
			res.Subcode = 49;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_UpdateFightTimes.data");
			try { Serializer.Serialize<c2g.C_STD_UpdateFightTimes.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 购买攻打次数
/// </summary>
public class make_C1232_STD_BuyFightTimes : NetworkPacket
{
	public make_C1232_STD_BuyFightTimes()
	{
	}
	
/// <summary>
/// times is sent as given; zero or negative counts are not rejected here.
/// </summary>
public static NetworkPacket Make( int times )
		{
			c2g.C_STD_BuyFightTimes.data d = new c2g.C_STD_BuyFightTimes.data();
			d.times = times;
			NetworkPacket res = new make_C1232_STD_BuyFightTimes();
			res.Opcode = 18;
			res.Subcode = 50;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_BuyFightTimes.data");
			try { Serializer.Serialize<c2g.C_STD_BuyFightTimes.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 保存离线队伍
/// </summary>
public class make_C1233_STD_SaveOflTeam : NetworkPacket
{
	public make_C1233_STD_SaveOflTeam()
	{
	}
	
/// <summary>
/// STD form of the offline-team save: it takes the same card list argument and uses subcode 51
/// instead of 19.
/// </summary>
public static NetworkPacket Make( List<int> cards )
		{
			c2g.C_STD_SaveOflTeam.data d = new c2g.C_STD_SaveOflTeam.data();
			d.cards.AddRange( cards );
			NetworkPacket res = new make_C1233_STD_SaveOflTeam();
			res.Opcode = 18;
			res.Subcode = 51;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_SaveOflTeam.data");
			try { Serializer.Serialize<c2g.C_STD_SaveOflTeam.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 获取离线队伍
/// </summary>
public class make_C1234_STD_GetOflTeam : NetworkPacket
{
	public make_C1234_STD_GetOflTeam()
	{
	}
	
/// <summary>
/// Subcode 52, the STD counterpart of the 20 used by make_C1214_GuildTD_GetOflTeam.
/// </summary>
public static NetworkPacket Make(  )
		{
			c2g.C_STD_GetOflTeam.data d = new c2g.C_STD_GetOflTeam.data();
			NetworkPacket res = new make_C1234_STD_GetOflTeam();
			res.Opcode = 18;
			res.Subcode = 52;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_GetOflTeam.data");
			try { Serializer.Serialize<c2g.C_STD_GetOflTeam.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 矿山驻守
/// </summary>
public class make_C1235_STD_MineGarrsion : NetworkPacket
{
	public make_C1235_STD_MineGarrsion()
	{
	}
	
/// <summary>
/// Same four arguments in the same order as make_C1215_GuildTD_MineGarrsion; only the message type
/// and subcode 53 differ.
/// </summary>
public static NetworkPacket Make( int ownerCid,int position,int mineId,List<int> cards )
		{
			c2g.C_STD_MineGarrsion.data d = new c2g.C_STD_MineGarrsion.data();
			d.ownerCid = ownerCid;
			d.position = position;
			d.mineId = mineId;
			// cards is appended outside the try, so a failure here ends Make before the packet
			// exists.
			d.cards.AddRange( cards );
			NetworkPacket res = new make_C1235_STD_MineGarrsion();
			res.Opcode = 18;
			res.Subcode = 53;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_MineGarrsion.data");
			try { Serializer.Serialize<c2g.C_STD_MineGarrsion.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 寻找矿点开始
/// </summary>
public class make_C1236_STD_SearchAtkMine : NetworkPacket
{
	public make_C1236_STD_SearchAtkMine()
	{
	}
	
/// <summary>
/// Single reload flag for the STD attack-mine search, under subcode 54.
/// </summary>
public static NetworkPacket Make( bool reload )
		{
			c2g.C_STD_SearchAtkMine.data d = new c2g.C_STD_SearchAtkMine.data();
			d.reload = reload;
			NetworkPacket res = new make_C1236_STD_SearchAtkMine();
			res.Opcode = 18;
			res.Subcode = 54;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_SearchAtkMine.data");
			try { Serializer.Serialize<c2g.C_STD_SearchAtkMine.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 寻找矿点开始
/// </summary>
public class make_C1237_STD_SearchOpenMine : NetworkPacket
{
	public make_C1237_STD_SearchOpenMine()
	{
	}
	
/// <summary>
/// Subcode 55 separates this search from make_C1236_STD_SearchAtkMine, which has the same single
/// reload argument.
/// </summary>
public static NetworkPacket Make( bool reload )
		{
			c2g.C_STD_SearchOpenMine.data d = new c2g.C_STD_SearchOpenMine.data();
			d.reload = reload;
			NetworkPacket res = new make_C1237_STD_SearchOpenMine();
			res.Opcode = 18;
			res.Subcode = 55;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_SearchOpenMine.data");
			try { Serializer.Serialize<c2g.C_STD_SearchOpenMine.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// STD mine prize request under subcode 56, with the same owner cid and mine id as the GuildTD
/// form.
/// </summary>
public class make_C1238_STD_AcceptMinePrize : NetworkPacket
{
	public make_C1238_STD_AcceptMinePrize()
	{
	}
	
public static NetworkPacket Make( int mineOwnerCid,int mineId )
		{
			c2g.C_STD_AcceptMinePrize.data d = new c2g.C_STD_AcceptMinePrize.data();
			d.mineOwnerCid = mineOwnerCid;
			d.mineId = mineId;
			NetworkPacket res = new make_C1238_STD_AcceptMinePrize();
			res.Opcode = 18;
			res.Subcode = 56;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_AcceptMinePrize.data");
			try { Serializer.Serialize<c2g.C_STD_AcceptMinePrize.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 请求矿点信息
/// </summary>
public class make_C1239_STD_Help_AskMineInfo : NetworkPacket
{
	public make_C1239_STD_Help_AskMineInfo()
	{
	}
	
/// <summary>
/// arg is forwarded alongside mineId without interpretation, under subcode 57.
/// </summary>
public static NetworkPacket Make( int mineId,int arg )
		{
			c2g.C_STD_Help_AskMineInfo.data d = new c2g.C_STD_Help_AskMineInfo.data();
			d.mineId = mineId;
			d.arg = arg;
			NetworkPacket res = new make_C1239_STD_Help_AskMineInfo();
			res.Opcode = 18;
			res.Subcode = 57;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_Help_AskMineInfo.data");
			try { Serializer.Serialize<c2g.C_STD_Help_AskMineInfo.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 获得所有驻守内容
/// </summary>
public class make_C123d_STD_GarrisonCards : NetworkPacket
{
	public make_C123d_STD_GarrisonCards()
	{
	}
	
/// <summary>
/// Subcode 61 (0x3d) for the garrison listing; the message has no fields set, so every call is
/// identical.
/// </summary>
public static NetworkPacket Make(  )
		{
			c2g.C_STD_GarrisonCards.data d = new c2g.C_STD_GarrisonCards.data();
			NetworkPacket res = new make_C123d_STD_GarrisonCards();
			res.Opcode = 18;
			res.Subcode = 61;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_GarrisonCards.data");
			try { Serializer.Serialize<c2g.C_STD_GarrisonCards.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 请求援助
/// </summary>
public class make_C1240_STD_Send_HelpInfo : NetworkPacket
{
	public make_C1240_STD_Send_HelpInfo()
	{
	}
	
/// <summary>
/// Subcode 64; sends mineId and position exactly as passed.
/// </summary>
public static NetworkPacket Make( int mineId,int position )
		{
			c2g.C_STD_Send_HelpInfo.data d = new c2g.C_STD_Send_HelpInfo.data();
			d.mineId = mineId;
			d.position = position;
			NetworkPacket res = new make_C1240_STD_Send_HelpInfo();
			res.Opcode = 18;
			res.Subcode = 64;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_Send_HelpInfo.data");
			try { Serializer.Serialize<c2g.C_STD_Send_HelpInfo.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 开始战斗，进入战斗掩盖层
/// </summary>
public class make_C1241_STD_BeginFight : NetworkPacket
{
	public make_C1241_STD_BeginFight()
	{
	}
	
/// <summary>
/// Target mine and mercenary id for an STD fight under subcode 65; make_C1242_STD_CommitFightResult
/// carries the same fields with the outcome.
/// </summary>
public static NetworkPacket Make( int mineOwnerCid,int mineId,int mercenarySID )
		{
			c2g.C_STD_BeginFight.data d = new c2g.C_STD_BeginFight.data();
			d.mineOwnerCid = mineOwnerCid;
			d.mineId = mineId;
			d.mercenarySID = mercenarySID;
			NetworkPacket res = new make_C1241_STD_BeginFight();
			res.Opcode = 18;
			res.Subcode = 65;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_BeginFight.data");
			try { Serializer.Serialize<c2g.C_STD_BeginFight.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 填入战斗结果到数据库，同时返回断点检查
/// </summary>
public class make_C1242_STD_CommitFightResult : NetworkPacket
{
	public make_C1242_STD_CommitFightResult()
	{
	}
	
/// <summary>
/// Mirrors make_C1222_GuildTD_CommitFightResult field for field, and only the c2g message type and
/// subcode 66 differ. A field added to one builder must also be added to the other to keep them in
/// step.
/// </summary>
public static NetworkPacket Make( long fightID,int mineOwnerCid,int mineId,core.ProtoEnum.FightResult fightResult,int mercenarySID,List<int> teamMembers,List<core.FightCheck.data> checks,core.TDMineInfo.tdCardList cardHpList,core.FightReviewInfo.data fightDetail )
		{
			c2g.C_STD_CommitFightResult.data d = new c2g.C_STD_CommitFightResult.data();
			d.fightID = fightID;
			d.mineOwnerCid = mineOwnerCid;
			d.mineId = mineId;
			d.fightResult = fightResult;
			d.mercenarySID = mercenarySID;
			d.teamMembers.AddRange( teamMembers );
			// checks holds core.FightCheck.data entries appended in the caller's order.
			d.checks.AddRange( checks );
			d.cardHpList = cardHpList;
			d.fightDetail = fightDetail;
			NetworkPacket res = new make_C1242_STD_CommitFightResult();
			res.Opcode = 18;
			res.Subcode = 66;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_CommitFightResult.data");
			try { Serializer.Serialize<c2g.C_STD_CommitFightResult.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 矿点防守记录
/// </summary>
public class make_C1243_STD_QueryDefenceRecordList : NetworkPacket
{
	public make_C1243_STD_QueryDefenceRecordList()
	{
	}
	
/// <summary>
/// Defence record list request with no fields, under subcode 67.
/// </summary>
public static NetworkPacket Make(  )
		{
			c2g.C_STD_QueryDefenceRecordList.data d = new c2g.C_STD_QueryDefenceRecordList.data();
			NetworkPacket res = new make_C1243_STD_QueryDefenceRecordList();
			res.Opcode = 18;
			res.Subcode = 67;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_QueryDefenceRecordList.data");
			try { Serializer.Serialize<c2g.C_STD_QueryDefenceRecordList.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 矿点防守记录详细
/// </summary>
public class make_C1244_STD_QueryDefenceRecordDetail : NetworkPacket
{
	public make_C1244_STD_QueryDefenceRecordDetail()
	{
	}
	
/// <summary>
/// A single long fightID under subcode 68, the STD form of the detail query.
/// </summary>
public static NetworkPacket Make( long fightID )
		{
			c2g.C_STD_QueryDefenceRecordDetail.data d = new c2g.C_STD_QueryDefenceRecordDetail.data();
			d.fightID = fightID;
			NetworkPacket res = new make_C1244_STD_QueryDefenceRecordDetail();
			res.Opcode = 18;
			res.Subcode = 68;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_QueryDefenceRecordDetail.data");
			try { Serializer.Serialize<c2g.C_STD_QueryDefenceRecordDetail.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// Unlike the GuildTD ObtainMine builder, this one appends a card id list after the mine id; it
/// uses subcode 70.
/// </summary>
public class make_C1246_STD_ObtainMine : NetworkPacket
{
	public make_C1246_STD_ObtainMine()
	{
	}
	
public static NetworkPacket Make( int mineId,List<int> cards )
		{
			c2g.C_STD_ObtainMine.data d = new c2g.C_STD_ObtainMine.data();
			d.mineId = mineId;
			d.cards.AddRange( cards );
			NetworkPacket res = new make_C1246_STD_ObtainMine();
			res.Opcode = 18;
			res.Subcode = 70;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_ObtainMine.data");
			try { Serializer.Serialize<c2g.C_STD_ObtainMine.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}


/// <summary>
/// 开始收获矿点
/// </summary>
public class make_C1247_STD_BeginObtainMine : NetworkPacket
{
	public make_C1247_STD_BeginObtainMine()
	{
	}
	
/// <summary>
/// Last builder in this file: subcode 71, carrying only mineId.
/// </summary>
public static NetworkPacket Make( int mineId )
		{
			c2g.C_STD_BeginObtainMine.data d = new c2g.C_STD_BeginObtainMine.data();
			d.mineId = mineId;
			NetworkPacket res = new make_C1247_STD_BeginObtainMine();
			res.Opcode = 18;
			res.Subcode = 71;
            res.SetDebugStr(CommonUtility.GetInfoPropertys(d, null), "c2g.C_STD_BeginObtainMine.data");
			try { Serializer.Serialize<c2g.C_STD_BeginObtainMine.data>( res.RawDataStream, d ); }
			catch {}
			return res;
		}
}
