// Requests and replies of FriendMgr.
using System.Collections.Generic;

/// <summary>
/// Builds the request for the whole friend list, answered on subcode 80 where FriendMgr registers
/// OnFriendList. The class name holds the opcode and, in hexadecimal, the subcode: 0250 is opcode 2
/// and subcode 0x50, which is 80; the same pattern holds for every class below.
/// </summary>
public class make_C0250_FriendList : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        // No field of this body is set before it is serialized.
        var T = new c2g.C_FriendList.data();

        var P = new make_C0250_FriendList();
        // Every request in this file uses opcode 2, the same opcode FriendMgr registers all its
        // handlers under.
        P.Opcode = 2;
        P.Subcode = 80;
        // The debug string is built from the body's properties before serialization, so it shows
        // the values being sent.
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_FriendList.data");
        try
        {
            // protobuf-net writes the body into the packet's raw stream; the returned packet is
            // what Launch.session.Send takes.
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Asks for the pending friend requests; the reply on subcode 82 replaces FriendMgr.friendReqList.
/// </summary>
public class make_C0252_FriendRequestList : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_FriendRequestList.data();

        var P = new make_C0252_FriendRequestList();
        P.Opcode = 2;
        P.Subcode = 82;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_FriendRequestList.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Deletes the friend request the named player sent, by name; subcode 0x53 is 83.
/// </summary>
public class make_C0253_DelFriendRequest : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(string name)
    {
        var T = new c2g.C_DelFriendRequest.data();
        T.name = name;

        var P = new make_C0253_DelFriendRequest();
        P.Opcode = 2;
        P.Subcode = 83;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_DelFriendRequest.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Sends a friend request to the named player; the reply on subcode 84 drops that name from
/// FriendMgr's recommended list.
/// </summary>
public class make_C0254_RequestAddFriend : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(string name)
    {
        var T = new c2g.C_RequestAddFriend.data();
        T.name = name;

        var P = new make_C0254_RequestAddFriend();
        P.Opcode = 2;
        P.Subcode = 84;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_RequestAddFriend.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

public class make_C0255_ResponseAddFriend : RenreVio.NetworkPacket
{
    /// <summary>
    /// Name and response are both copied into one body, so each packet answers exactly one request.
    /// </summary>
    public static RenreVio.NetworkPacket Make(string name, int response)
    {
        var T = new c2g.C_ResponseAddFriend.data();
        T.name = name;
        T.response = response;

        var P = new make_C0255_ResponseAddFriend();
        P.Opcode = 2;
        P.Subcode = 85;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_ResponseAddFriend.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Asks for recommended players; the reply on subcode 86 replaces FriendMgr.recommendedFriendList
/// wholesale.
/// </summary>
public class make_C0256_RecommendedFriends : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_RecommendedFriends.data();

        var P = new make_C0256_RecommendedFriends();
        P.Opcode = 2;
        P.Subcode = 86;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_RecommendedFriends.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Sending this does not touch FriendMgr.friendList; the entry is removed by OnDelFriendInfo when
/// subcode 97 arrives.
/// </summary>
public class make_C0257_DelFriend : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(string name)
    {
        var T = new c2g.C_DelFriend.data();
        T.name = name;

        var P = new make_C0257_DelFriend();
        P.Opcode = 2;
        P.Subcode = 87;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_DelFriend.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Blacklists by name; FriendMgr.blackList changes only in OnAddBlackFriendInfo, not when this is
/// sent.
/// </summary>
public class make_C0258_AddToBlacklist : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(string name)
    {
        var T = new c2g.C_AddToBlacklist.data();
        T.name = name;

        var P = new make_C0258_AddToBlacklist();
        P.Opcode = 2;
        P.Subcode = 88;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_AddToBlacklist.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

public class make_C0259_DelFromBlacklist : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(string name)
    {
        var T = new c2g.C_DelFromBlacklist.data();
        T.name = name;

        var P = new make_C0259_DelFromBlacklist();
        P.Opcode = 2;
        P.Subcode = 89;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_DelFromBlacklist.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Unlike the other requests this body holds a list, so one packet gives friendship to several
/// friends at once.
/// </summary>
public class make_C0267_GiveFriendshipTo : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(List<string> name)
    {
        var T = new c2g.C_GiveFriendshipTo.data();
        // An empty list still builds a packet, with no names in it.
        T.name.AddRange(name);

        var P = new make_C0267_GiveFriendshipTo();
        P.Opcode = 2;
        P.Subcode = 103;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_GiveFriendshipTo.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Claims the gift from one friend; FriendMgr stores the name first because OnReceiveFriendGift
/// uses that stored name, not the reply, to find the friend.
/// </summary>
public class make_C0268_ReceiveFriendGift : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make(string name)
    {
        var T = new c2g.C_ReceiveFriendGift.data();
        T.name = name;

        var P = new make_C0268_ReceiveFriendGift();
        P.Opcode = 2;
        P.Subcode = 104;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_ReceiveFriendGift.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}

/// <summary>
/// Claims every pending gift in one request; the reply on subcode 105 carries the total stamina
/// gained.
/// </summary>
public class make_C0269_ReceiveAllFriendGift : RenreVio.NetworkPacket
{
    public static RenreVio.NetworkPacket Make()
    {
        var T = new c2g.C_ReceiveAllFriendGift.data();

        var P = new make_C0269_ReceiveAllFriendGift();
        P.Opcode = 2;
        P.Subcode = 105;
        P.SetDebugStr(CommonUtility.GetInfoPropertys(T, null), "c2g.C_ReceiveAllFriendGift.data");
        try
        {
            ProtoBuf.Serializer.Serialize(P.RawDataStream, T);
        }
        catch
        {
        }
        return P;
    }
}
