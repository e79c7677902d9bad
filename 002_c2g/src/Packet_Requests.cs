/*
 * Builds client request packets, with one class per message kind and a static Make factory on each
 * that turns call arguments into a serialized network packet. Every Make takes the same path: it
 * fills a new c2g message object from its parameters, creates an instance of its own class, sets a
 * fixed Opcode and Subcode, stores a debug dump of the message fields through SetDebugStr, and
 * then writes the message with protobuf-net into the packet's RawDataStream. The code in each
 * class name is those two values in hexadecimal, so make_C027a_LoadActiveCode uses Opcode 0x02 and
 * Subcode 0x7a, which is 122. The classes share no state, and each call works only on objects it
 * creates. Exceptions from serialization are caught and dropped, so a packet is returned even when
 * the write fails.
 */
using System;
using System.Collections.Generic;
using RenreVio;
using core;

/// <summary>
/// Request with no arguments, sent under Opcode 2 and Subcode 122 (0x7a in the class name). It is
/// the only class here whose Opcode is 2.
/// </summary>
public class make_C027a_LoadActiveCode : NetworkPacket
{
    /// <summary>
    /// Empty constructor, used by Make. A packet built directly with it has no Opcode, Subcode or
    /// body set by this class.
    /// </summary>
    public make_C027a_LoadActiveCode()
    {
    }
    
    /// <summary>
    /// Returns the packet already serialized, so the caller only needs to send it. No parameters
    /// means the message keeps the default values of its fields.
    /// </summary>
    public static NetworkPacket Make()
    {
        // The message object is built first because both the debug dump and the serializer read
        // it.
        c2g.C_LoadActiveCode.data sendData = new c2g.C_LoadActiveCode.data();

        // The packet type is the class itself, so Opcode, Subcode and RawDataStream are inherited
        // from NetworkPacket.
        var retPacket = new make_C027a_LoadActiveCode();
        retPacket.Opcode = (byte)2;
        // Opcode and Subcode are cast from literals that fit in a byte. Changing them changes
        // which request the packet stands for, so they must stay in step with the hex code in the
        // class name.
        retPacket.Subcode = (byte)122;

        // Passes a field listing of the message plus its type name as a literal string. If the
        // message type is renamed, this string does not follow the change by itself.
        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_LoadActiveCode.data");

        // A serialization error is swallowed here, so the caller cannot tell a failed write from a
        // good one by the return value.
        try
        {
            // protobuf-net writes the message into the packet's own stream, and that stream is the
            // packet body.
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Requests the card list with no arguments, using Opcode 3 and Subcode 1. Most classes that follow
/// share Opcode 3.
/// </summary>
public class make_C0301_CardList : NetworkPacket
{
    public make_C0301_CardList()
    {
    }
    
    public static NetworkPacket Make()
    {
        c2g.C_CardList.data sendData = new c2g.C_CardList.data();

        var retPacket = new make_C0301_CardList();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)1;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardList.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends one card identifier under Opcode 3 and Subcode 2.
/// </summary>
public class make_C0302_CardInfo : NetworkPacket
{
    public make_C0302_CardInfo()
    {
    }
    
    public static NetworkPacket Make(int sId)
    {
        c2g.C_CardInfo.data sendData = new c2g.C_CardInfo.data();
        // The cast to Int32 does not change the value, because the parameter is already an int.
        sendData.sId = (Int32)sId;

        var retPacket = new make_C0302_CardInfo();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)2;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardInfo.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends one card identifier under Opcode 3 and Subcode 3. Its message differs from the card info
/// request only in type and Subcode.
/// </summary>
public class make_C0303_DelCard : NetworkPacket
{
    public make_C0303_DelCard()
    {
    }
    
    public static NetworkPacket Make(int sId)
    {
        c2g.C_DelCard.data sendData = new c2g.C_DelCard.data();
        sendData.sId = (Int32)sId;

        var retPacket = new make_C0303_DelCard();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)3;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_DelCard.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Asks for one team by its type number, under Opcode 3 and Subcode 8.
/// </summary>
public class make_C0308_GetCardTeam : NetworkPacket
{
    public make_C0308_GetCardTeam()
    {
    }
    
    public static NetworkPacket Make(int teamType)
    {
        c2g.C_GetCardTeam.data sendData = new c2g.C_GetCardTeam.data();
        // teamType is passed through unchecked, so its meaning and range are set by the receiver.
        sendData.teamType = (Int32)teamType;

        var retPacket = new make_C0308_GetCardTeam();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)8;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_GetCardTeam.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends a full team layout under Opcode 3 and Subcode 9. The team type and four separate lists go
/// into one message.
/// </summary>
public class make_C0309_SetCardTeam : NetworkPacket
{
    public make_C0309_SetCardTeam()
    {
    }
    
    /// <summary>
    /// Takes two lists of int identifiers and two lists of core data objects. Each list is added to
    /// its own message field, and the lists are never merged or compared.
    /// </summary>
    public static NetworkPacket Make(int teamType, List<int> battleCards, List<int> reserveCards, List<core.CheerCard.data> cheerCards, List<core.TowerDefenceCard.data> tdCards)
    {
        c2g.C_SetCardTeam.data sendData = new c2g.C_SetCardTeam.data();
        sendData.teamType = (Int32)teamType;
        // The four AddRange calls run in order, one for each message field. Nothing here checks
        // for duplicates or for an identifier that appears in both the battle and reserve lists.
        sendData.battleCards.AddRange(battleCards);
        sendData.reserveCards.AddRange(reserveCards);
        sendData.cheerCards.AddRange(cheerCards);
        sendData.tdCards.AddRange(tdCards);

        var retPacket = new make_C0309_SetCardTeam();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)9;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_SetCardTeam.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends one card identifier under Opcode 3 and Subcode 16.
/// </summary>
public class make_C0310_UpgradeCardActiveSkillLvl : NetworkPacket
{
    public make_C0310_UpgradeCardActiveSkillLvl()
    {
    }
    
    public static NetworkPacket Make(int sId)
    {
        c2g.C_UpgradeCardActiveSkillLvl.data sendData = new c2g.C_UpgradeCardActiveSkillLvl.data();
        sendData.sId = (Int32)sId;

        var retPacket = new make_C0310_UpgradeCardActiveSkillLvl();
        retPacket.Opcode = (byte)3;
        // The Subcode goes from 9 to 16 here because the class code 0x10 is 16 in decimal, not 10.
        retPacket.Subcode = (byte)16;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_UpgradeCardActiveSkillLvl.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends a target card, a list of other card identifiers and an integer amount under Opcode 3 and
/// Subcode 17 (0x11).
/// </summary>
public class make_C0311_CardRankUp : NetworkPacket
{
    public make_C0311_CardRankUp()
    {
    }
    
    public static NetworkPacket Make(int sId, List<int> sIdList, int expDust)
    {
        c2g.C_CardRankUp.data sendData = new c2g.C_CardRankUp.data();
        sendData.sId = (Int32)sId;
        // sIdList is added as a separate field. The code does not check that sId is left out of
        // it.
        sendData.sIdList.AddRange(sIdList);
        sendData.expDust = (Int32)expDust;

        var retPacket = new make_C0311_CardRankUp();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)17;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardRankUp.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends a target card and a list of card identifiers under Opcode 3 and Subcode 18 (0x12). It has
/// the same shape as the rank request without the amount.
/// </summary>
public class make_C0312_CardStarLevelUp : NetworkPacket
{
    public make_C0312_CardStarLevelUp()
    {
    }
    
    public static NetworkPacket Make(int sId, List<int> sIdList)
    {
        c2g.C_CardStarLevelUp.data sendData = new c2g.C_CardStarLevelUp.data();
        sendData.sId = (Int32)sId;
        sendData.sIdList.AddRange(sIdList);

        var retPacket = new make_C0312_CardStarLevelUp();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)18;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardStarLevelUp.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends one card identifier under Opcode 3 and Subcode 19 (0x13).
/// </summary>
public class make_C0313_UpgradeCardLeaderSkillLvl : NetworkPacket
{
    public make_C0313_UpgradeCardLeaderSkillLvl()
    {
    }
    
    public static NetworkPacket Make(int sId)
    {
        c2g.C_UpgradeCardLeaderSkillLvl.data sendData = new c2g.C_UpgradeCardLeaderSkillLvl.data();
        sendData.sId = (Int32)sId;

        var retPacket = new make_C0313_UpgradeCardLeaderSkillLvl();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)19;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_UpgradeCardLeaderSkillLvl.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends a card identifier and a passive index under Opcode 3 and Subcode 20 (0x14).
/// </summary>
public class make_C0314_UpgradeCardPassiveSkillLvl : NetworkPacket
{
    public make_C0314_UpgradeCardPassiveSkillLvl()
    {
    }
    
    public static NetworkPacket Make(int sId, int passiveIdx)
    {
        c2g.C_UpgradeCardPassiveSkillLvl.data sendData = new c2g.C_UpgradeCardPassiveSkillLvl.data();
        sendData.sId = (Int32)sId;
        // passiveIdx is sent as given. This code sets no lower or upper bound on it.
        sendData.passiveIdx = (Int32)passiveIdx;

        var retPacket = new make_C0314_UpgradeCardPassiveSkillLvl();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)20;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_UpgradeCardPassiveSkillLvl.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends one identifier under Opcode 3 and Subcode 21 (0x15). Unlike most card requests here, the
/// identifier is a long.
/// </summary>
public class make_C0315_CardQualityUp : NetworkPacket
{
    public make_C0315_CardQualityUp()
    {
    }
    
    public static NetworkPacket Make(long sId)
    {
        c2g.C_CardQualityUp.data sendData = new c2g.C_CardQualityUp.data();
        // The cast to Int64 does not change the value, because the parameter is already a long.
        // Narrowing it to int would lose values above Int32.MaxValue.
        sendData.sId = (Int64)sId;

        var retPacket = new make_C0315_CardQualityUp();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)21;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardQualityUp.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends one long identifier under Opcode 3 and Subcode 22 (0x16), in the same form as the request
/// just before it.
/// </summary>
public class make_C0316_CardAwaken : NetworkPacket
{
    public make_C0316_CardAwaken()
    {
    }

    public static NetworkPacket Make(long sId)
    {
        c2g.C_CardAwaken.data sendData = new c2g.C_CardAwaken.data();
        sendData.sId = (Int64)sId;

        var retPacket = new make_C0316_CardAwaken();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)22;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardAwaken.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends one int card identifier under Opcode 3 and Subcode 23 (0x17).
/// </summary>
public class make_C0317_CardSolve : NetworkPacket
{
    public make_C0317_CardSolve()
    {
    }
    
    public static NetworkPacket Make(int sId)
    {
        c2g.C_CardSolve.data sendData = new c2g.C_CardSolve.data();
        sendData.sId = (Int32)sId;

        var retPacket = new make_C0317_CardSolve();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)23;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardSolve.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends one int identifier under Opcode 3 and Subcode 24 (0x18). Its message type is separate from
/// the card one above.
/// </summary>
public class make_C0318_EquipSolve : NetworkPacket
{
    public make_C0318_EquipSolve()
    {
    }
    
    public static NetworkPacket Make(int sId)
    {
        c2g.C_EquipSolve.data sendData = new c2g.C_EquipSolve.data();
        sendData.sId = (Int32)sId;

        var retPacket = new make_C0318_EquipSolve();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)24;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_EquipSolve.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends a card identifier and an integer gotTypes under Opcode 3 and Subcode 25 (0x19).
/// </summary>
public class make_C0319_CardRebirth : NetworkPacket
{
    public make_C0319_CardRebirth()
    {
    }
    
    public static NetworkPacket Make(int sId, int gotTypes)
    {
        c2g.C_CardRebirth.data sendData = new c2g.C_CardRebirth.data();
        sendData.sId = (Int32)sId;
        // gotTypes is copied as a plain int. Any bit or enum meaning it carries is not read or
        // checked here.
        sendData.gotTypes = (Int32)gotTypes;

        var retPacket = new make_C0319_CardRebirth();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)25;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardRebirth.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends card and equip identifier lists under Opcode 3 and Subcode 26, which is 0x1a.
/// </summary>
public class make_C031a_RecycleItem : NetworkPacket
{
    public make_C031a_RecycleItem()
    {
    }
    
    public static NetworkPacket Make(List<int> cardSIdList, List<int> equipSIdList)
    {
        c2g.C_RecycleItem.data sendData = new c2g.C_RecycleItem.data();
        // Either list may be empty, in which case that field holds no items. The code does not
        // require both lists to be non-empty.
        sendData.cardSIdList.AddRange(cardSIdList);
        sendData.equipSIdList.AddRange(equipSIdList);

        var retPacket = new make_C031a_RecycleItem();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)26;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_RecycleItem.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends rune and equip identifier lists under Opcode 3 and Subcode 27 (0x1b).
/// </summary>
public class make_C031b_CompositeItem : NetworkPacket
{
    public make_C031b_CompositeItem()
    {
    }
    
    public static NetworkPacket Make(List<int> runeSIdList, List<int> equipSIdList)
    {
        c2g.C_CompositeItem.data sendData = new c2g.C_CompositeItem.data();
        sendData.runeSIdList.AddRange(runeSIdList);
        sendData.equipSIdList.AddRange(equipSIdList);

        var retPacket = new make_C031b_CompositeItem();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)27;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CompositeItem.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends chip identifiers and counts as two lists under Opcode 3 and Subcode 28 (0x1c).
/// </summary>
public class make_C031c_CardChipSolve : NetworkPacket
{
    public make_C031c_CardChipSolve()
    {
    }

    public static NetworkPacket Make(List<int> chipIds, List<int> chipCounts)
    {
        c2g.C_CardChipSolve.data sendData = new c2g.C_CardChipSolve.data();
        // The two lists are added separately, and nothing here checks that they have the same
        // length. If counts are matched to identifiers by position, for example ids [5, 9] with
        // counts [2, 1], that match is made only on the receiving side.
        sendData.chipIds.AddRange(chipIds);
        sendData.chipCounts.AddRange(chipCounts);

        var retPacket = new make_C031c_CardChipSolve();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)28;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardChipSolve.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Has the same two-list shape as the card chip request, under Opcode 3 and Subcode 29 (0x1d). The
/// lengths are not checked against each other here either.
/// </summary>
public class make_C031d_EquipChipSolve : NetworkPacket
{
    public make_C031d_EquipChipSolve()
    {
    }
    
    public static NetworkPacket Make(List<int> chipIds, List<int> chipCounts)
    {
        c2g.C_EquipChipSolve.data sendData = new c2g.C_EquipChipSolve.data();
        sendData.chipIds.AddRange(chipIds);
        sendData.chipCounts.AddRange(chipCounts);

        var retPacket = new make_C031d_EquipChipSolve();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)29;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_EquipChipSolve.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends one int identifier under Opcode 3 and Subcode 30 (0x1e).
/// </summary>
public class make_C031e_EquipRebirth : NetworkPacket
{
    public make_C031e_EquipRebirth()
    {
    }

    public static NetworkPacket Make(int sId)
    {
        c2g.C_EquipRebirth.data sendData = new c2g.C_EquipRebirth.data();
        sendData.sId = (Int32)sId;

        var retPacket = new make_C031e_EquipRebirth();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)30;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_EquipRebirth.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Request with no arguments under Opcode 3 and Subcode 32 (0x20). The codes 0x1f and 0x1a to 0x1e
/// are not used at this point.
/// </summary>
public class make_C0320_DrawRandomCardInfo : NetworkPacket
{
    public make_C0320_DrawRandomCardInfo()
    {
    }

    public static NetworkPacket Make()
    {
        c2g.C_DrawRandomCardInfo.data sendData = new c2g.C_DrawRandomCardInfo.data();

        var retPacket = new make_C0320_DrawRandomCardInfo();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)32;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_DrawRandomCardInfo.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends one type number under Opcode 3 and Subcode 33 (0x21).
/// </summary>
public class make_C0321_ResetDrawRandomCardCooldown : NetworkPacket
{
    public make_C0321_ResetDrawRandomCardCooldown()
    {
    }
    
    public static NetworkPacket Make(int type)
    {
        c2g.C_ResetDrawRandomCardCooldown.data sendData = new c2g.C_ResetDrawRandomCardCooldown.data();
        sendData.type = (Int32)type;

        var retPacket = new make_C0321_ResetDrawRandomCardCooldown();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)33;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_ResetDrawRandomCardCooldown.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends a type number and two flags under Opcode 3 and Subcode 34 (0x22).
/// </summary>
public class make_C0322_DrawRandomCards : NetworkPacket
{
    public make_C0322_DrawRandomCards()
    {
    }
    
    public static NetworkPacket Make(int type, bool free, bool once)
    {
        c2g.C_DrawRandomCards.data sendData = new c2g.C_DrawRandomCards.data();
        sendData.type = (Int32)type;
        // The Boolean casts do not change the values. The free and once flags are sent exactly as
        // the caller passes them and are not checked against each other.
        sendData.free = (Boolean)free;
        sendData.once = (Boolean)once;

        var retPacket = new make_C0322_DrawRandomCards();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)34;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_DrawRandomCards.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends six lists in one message under Opcode 3 and Subcode 35 (0x23). This covers what the card,
/// equip, card chip and equip chip requests above each send on their own.
/// </summary>
public class make_C0323_CardBatchSolve : NetworkPacket
{
    public make_C0323_CardBatchSolve()
    {
    }

    public static NetworkPacket Make(List<int> cardSIDs, List<int> equipSIDs, List<int> cardChipIds, List<int> cardChipCounts, List<int> equipChipIds, List<int> equipChipCounts)
    {
        // Each list goes into its own field in parameter order. The chip id lists and their count
        // lists are not checked for matching length.
        c2g.C_CardBatchSolve.data sendData = new c2g.C_CardBatchSolve.data();
        sendData.cardSIDs.AddRange(cardSIDs);
        sendData.equipSIDs.AddRange(equipSIDs);
        sendData.cardChipIds.AddRange(cardChipIds);
        sendData.cardChipCounts.AddRange(cardChipCounts);
        sendData.equipChipIds.AddRange(equipChipIds);
        sendData.equipChipCounts.AddRange(equipChipCounts);

        var retPacket = new make_C0323_CardBatchSolve();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)35;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardBatchSolve.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends one integer power value under Opcode 3 and Subcode 48, which is 0x30.
/// </summary>
public class make_C0330_SaveFightPower : NetworkPacket
{
    public make_C0330_SaveFightPower()
    {
    }
    
    public static NetworkPacket Make(int power)
    {
        c2g.C_SaveFightPower.data sendData = new c2g.C_SaveFightPower.data();
        // The value is sent as given, with no range check, so zero or a negative number is also
        // written.
        sendData.power = (Int32)power;

        var retPacket = new make_C0330_SaveFightPower();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)48;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_SaveFightPower.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Request with no arguments under Opcode 3 and Subcode 49 (0x31).
/// </summary>
public class make_C0331_QueryMercenaryCards : NetworkPacket
{
    public make_C0331_QueryMercenaryCards()
    {
    }
    
    public static NetworkPacket Make()
    {
        c2g.C_QueryMercenaryCards.data sendData = new c2g.C_QueryMercenaryCards.data();

        var retPacket = new make_C0331_QueryMercenaryCards();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)49;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_QueryMercenaryCards.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends one cid value under Opcode 3 and Subcode 50 (0x32).
/// </summary>
public class make_C0332_HireMercenary : NetworkPacket
{
    public make_C0332_HireMercenary()
    {
    }
    
    public static NetworkPacket Make(int cid)
    {
        c2g.C_HireMercenary.data sendData = new c2g.C_HireMercenary.data();
        sendData.cid = (Int32)cid;

        var retPacket = new make_C0332_HireMercenary();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)50;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_HireMercenary.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Request with no arguments under Opcode 3 and Subcode 53 (0x35). 0x33 and 0x34 are not used in
/// these classes.
/// </summary>
public class make_C0335_QueryCommissionInfo : NetworkPacket
{
    public make_C0335_QueryCommissionInfo()
    {
    }
    
    public static NetworkPacket Make()
    {
        c2g.C_QueryCommissionInfo.data sendData = new c2g.C_QueryCommissionInfo.data();

        var retPacket = new make_C0335_QueryCommissionInfo();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)53;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_QueryCommissionInfo.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends a list of commission identifiers under Opcode 3 and Subcode 54 (0x36). An empty list still
/// produces a packet.
/// </summary>
public class make_C0336_GetCommissionInfo : NetworkPacket
{
    public make_C0336_GetCommissionInfo()
    {
    }
    
    public static NetworkPacket Make(List<int> commissionIDs)
    {
        c2g.C_GetCommissionInfo.data sendData = new c2g.C_GetCommissionInfo.data();
        sendData.commissionIDs.AddRange(commissionIDs);

        var retPacket = new make_C0336_GetCommissionInfo();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)54;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_GetCommissionInfo.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends a card identifier and two identifier lists under Opcode 3 and Subcode 55 (0x37). The card
/// field here is named cardSid, not sId.
/// </summary>
public class make_C0337_CardBreak : NetworkPacket
{
    public make_C0337_CardBreak()
    {
    }
    
    public static NetworkPacket Make(int cardSid, List<int> sIdList, List<int> equipSIdList)
    {
        c2g.C_CardBreak.data sendData = new c2g.C_CardBreak.data();
        sendData.cardSid = (Int32)cardSid;
        sendData.sIdList.AddRange(sIdList);
        sendData.equipSIdList.AddRange(equipSIdList);

        var retPacket = new make_C0337_CardBreak();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)55;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardBreak.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends a card, a bid value and two flags under Opcode 3 and Subcode 56 (0x38).
/// </summary>
public class make_C0338_CardReBreak : NetworkPacket
{
    public make_C0338_CardReBreak()
    {
    }

    public static NetworkPacket Make(int cardSid, int bid, bool isLock, bool isHigh)
    {
        c2g.C_CardReBreak.data sendData = new c2g.C_CardReBreak.data();
        sendData.cardSid = (Int32)cardSid;
        sendData.bid = (Int32)bid;
        sendData.isLock = (Boolean)isLock;
        sendData.isHigh = (Boolean)isHigh;

        var retPacket = new make_C0338_CardReBreak();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)56;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardReBreak.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends the same card and bid pair as the request above, without the flags, under Opcode 3 and
/// Subcode 57 (0x39).
/// </summary>
public class make_C0339_CardReBreakComplete : NetworkPacket
{
    public make_C0339_CardReBreakComplete()
    {
    }

    public static NetworkPacket Make(int cardSid, int bid)
    {
        c2g.C_CardReBreakComplete.data sendData = new c2g.C_CardReBreakComplete.data();
        sendData.cardSid = (Int32)cardSid;
        sendData.bid = (Int32)bid;

        var retPacket = new make_C0339_CardReBreakComplete();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)57;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardReBreakComplete.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Sends a card, a bid and an integer type under Opcode 3 and Subcode 58 (0x3a). The flag pair of
/// the request two classes up is replaced by this one type value.
/// </summary>
public class make_C033a_CardReBreakEx : NetworkPacket
{
    public make_C033a_CardReBreakEx()
    {
    }

    public static NetworkPacket Make(int cardSid, int bid, int cardRebreakType)
    {
        c2g.C_CardReBreakEx.data sendData = new c2g.C_CardReBreakEx.data();
        sendData.cardSid = (Int32)cardSid;
        sendData.bid = (Int32)bid;
        // cardRebreakType is copied as a plain int. Its allowed values are not enforced in this
        // code.
        sendData.cardRebreakType = (Int32)cardRebreakType;

        var retPacket = new make_C033a_CardReBreakEx();
        retPacket.Opcode = (byte)3;
        retPacket.Subcode = (byte)58;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_CardReBreakEx.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Request with no arguments under Opcode 4 and Subcode 1. It is the first class here in the Opcode
/// 4 group.
/// </summary>
public class make_C0401_AllRefreshDailyValue : NetworkPacket
{
    public make_C0401_AllRefreshDailyValue()
    {
    }
    
    public static NetworkPacket Make()
    {
        c2g.C_AllRefreshDailyValue.data sendData = new c2g.C_AllRefreshDailyValue.data();

        var retPacket = new make_C0401_AllRefreshDailyValue();
        retPacket.Opcode = (byte)4;
        retPacket.Subcode = (byte)1;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_AllRefreshDailyValue.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Request with no arguments under Opcode 4 and Subcode 16. This is 0x10 in the class name, not 10.
/// </summary>
public class make_C0410_QueryActivityRefreshInfo : NetworkPacket
{
    public make_C0410_QueryActivityRefreshInfo()
    {
    }
    
    public static NetworkPacket Make()
    {
        c2g.C_QueryActivityRefreshInfo.data sendData = new c2g.C_QueryActivityRefreshInfo.data();

        var retPacket = new make_C0410_QueryActivityRefreshInfo();
        retPacket.Opcode = (byte)4;
        retPacket.Subcode = (byte)16;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_QueryActivityRefreshInfo.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}

/// <summary>
/// Request with no arguments under Opcode 4 and Subcode 17 (0x11). Apart from the message type and
/// Subcode, it matches the request just above.
/// </summary>
public class make_C0411_QueryTokensRefreshInfo : NetworkPacket
{
    public make_C0411_QueryTokensRefreshInfo()
    {
    }
    
    public static NetworkPacket Make()
    {
        c2g.C_QueryTokensRefreshInfo.data sendData = new c2g.C_QueryTokensRefreshInfo.data();

        var retPacket = new make_C0411_QueryTokensRefreshInfo();
        retPacket.Opcode = (byte)4;
        retPacket.Subcode = (byte)17;

        retPacket.SetDebugStr(CommonUtility.GetInfoPropertys(sendData, null), "c2g.C_QueryTokensRefreshInfo.data");

        try
        {
            ProtoBuf.Serializer.Serialize(retPacket.RawDataStream, sendData);
        }
        catch
        {
        }

        return retPacket;
    }
}
