// Requests and replies of ActivityMgr.
namespace c2g.S_SignIn
{
  /// <summary>
  /// Marks the sign-in reply as a protobuf-net contract. Every class in these namespaces uses the
  /// same contract name "data", so the encoded bytes do not say which message they are. The
  /// receiver must already know which namespace's data class to decode into.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates the object through this public parameterless constructor before it
    /// fills the members, so the constructor has to stay even though its body is empty.
    /// </summary>
    public data() {}

    /// <summary>
    /// Tag 1 is the field number on the wire, and changing it breaks every peer that still reads
    /// tag 1. With TwosComplement the enum is sent as its plain integer value in a varint, so a
    /// negative value takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret { get; set; }
    /// <summary>
    /// An absent tag decodes as 0, so a reader cannot tell a count of zero from a count that was
    /// never sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"signInCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int signInCount { get; set; }
    /// <summary>
    /// This is typed int, not bool, so any integer the peer sends is kept unchanged. Code that
    /// reads it decides how values other than 0 and 1 are handled.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isVipRewardPickedUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isVipRewardPickedUp { get; set; }
    /// <summary>
    /// Tags 1 to 4 are unique in this class. A new field needs an unused tag, because reusing one
    /// would make old and new peers read each other's data into the wrong property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isCardPickedUp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int isCardPickedUp { get; set; }

    /// <summary>
    /// Holds any fields whose tags this class does not declare. It stays null until protobuf-net
    /// asks for it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it can only be reached through an
    /// IExtensible reference. Extensible.GetExtensionObject creates the store when needed and
    /// writes it back into the field through ref. Unknown fields are therefore kept and written out
    /// again if this object is serialized a second time.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_TimeDrawActivityPanel
{
  /// <summary>
  /// This reply wraps a single nested message. Its payload class lives in the core namespace and
  /// has its own contract and tags.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this constructor to create the instance before decoding.
    /// </summary>
    public data() {}

    /// <summary>
    /// DataFormat.Default on a message-typed member writes it as a length-prefixed nested message.
    /// Because of the explicit null initializer, info is still null when tag 1 is missing, so
    /// readers must check it before use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.TDrawActivityInfo.data info { get; set; } = null;

    /// <summary>
    /// This unknown-field store follows the same lazy pattern as every other class here. It costs
    /// nothing until protobuf-net meets a tag this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_YYBDrawCardPanel
{
  /// <summary>
  /// This reply has only scalar members, so decoding it needs no nested core type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Like every int member marked TwosComplement, aid is sent as a varint. An incoming value
    /// outside the 32-bit signed range cannot be held in this property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int aid { get; set; }
    /// <summary>
    /// Starting at the empty string means a reply without tag 2 leaves title as "" instead of null.
    /// Callers can then use string members on it without a null check.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title { get; set; } = "";
    /// <summary>
    /// beginTime and endTime are 32-bit here, while S_GroupBuyingPanel declares its endTime as a
    /// 64-bit long. Values from the two messages should not be mixed without checking that their
    /// ranges fit.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beginTime { get; set; }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endTime { get; set; }
    /// <summary>
    /// This class puts no range check on discount. Any int that arrives, negative included, is
    /// stored as it is.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int discount { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_FlameGoldPanel
{
  /// <summary>
  /// Carries one core.FGActivityInfo message and nothing else.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// This is null when tag 1 was not sent, so the whole reply can arrive with no payload at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.FGActivityInfo.data info { get; set; } = null;

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_ClientUpdatePanel
{
  /// <summary>
  /// This reply has two nested messages with separate tags, and either one can be missing while the
  /// other is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// info and award decode independently, so a non-null award does not mean info is set as well.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.CUActivityInfo.data info { get; set; } = null;
    /// <summary>
    /// award has the same type as the only member of S_UpdateClientUpdateAward, so both messages
    /// decode into the same class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.CUActivityAward.data award { get; set; } = null;

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_FetchClientUpdateAward
{
  /// <summary>
  /// ret and rewardID are separate fields, so a reply whose ret is not a success can still carry a
  /// nonzero rewardID if the sender set one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The result enum uses tag 1 here, as it does in S_SignIn and S_GroupBuyingReceiveBonus. Each
    /// reply with a result code places it first.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret { get; set; }
    /// <summary>
    /// rewardID uses tag 2 in this reply but tag 1 in C_FetchClientUpdateAward. The request and the
    /// reply therefore cannot be read through each other's class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rewardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardID { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_UpdateClientUpdateAward
{
  /// <summary>
  /// The only content is an updated CUActivityAward. Without tag 1 the message is empty and award
  /// stays null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// award is a nested message, so its own fields are encoded inside a length-prefixed block
    /// under tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.CUActivityAward.data award { get; set; } = null;

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_FetchVipAwardPanel
{
  /// <summary>
  /// This reply mixes one optional nested message with two repeated lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.VipActivityInfo.data info { get; set; } = null;
    /// <summary>
    /// A repeated member needs no IsRequired. Each element is written as its own tag-2 entry, and
    /// an empty list writes nothing at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"welAwards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.VipActivityAward.data> welAwards { get { return _welAwards; } }
    /// <summary>
    /// readonly fixes which list instance is used, not what it holds. Callers can still Add or
    /// Clear through welAwards.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.VipActivityAward.data> _welAwards = new global::System.Collections.Generic.List<core.VipActivityAward.data>();
    /// <summary>
    /// honorAwards has the same element type as welAwards but a different tag. The two lists are
    /// decoded separately and their lengths need not match.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"honorAwards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.VipActivityAward.data> honorAwards { get { return _honorAwards; } }
    /// <summary>
    /// Created empty with the object, for the same reason as _welAwards.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.VipActivityAward.data> _honorAwards = new global::System.Collections.Generic.List<core.VipActivityAward.data>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_CollectRewardPanel
{
  /// <summary>
  /// This panel reply has one nested header message and two lists with different element types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// panel is null when tag 1 is missing, while the two lists below are always non-null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"panel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.CollectPannelInfo.data panel { get; set; } = null;
    /// <summary>
    /// Each CollectRewardInfo element is its own length-prefixed tag-2 entry, and elements are
    /// appended in the order they arrive.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"collects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.CollectRewardInfo.data> collects { get { return _collects; } }
    /// <summary>
    /// This backing list is created once per object. Deserializing into an object that already has
    /// elements would append to them rather than replace them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.CollectRewardInfo.data> _collects = new global::System.Collections.Generic.List<core.CollectRewardInfo.data>();
    /// <summary>
    /// achieves is separate from collects, and this class keeps no link between elements of the two
    /// lists.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"achieves", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.CollectAchieveInfo.data> achieves { get { return _achieves; } }
    private readonly global::System.Collections.Generic.List<core.CollectAchieveInfo.data> _achieves = new global::System.Collections.Generic.List<core.CollectAchieveInfo.data>();

    /// <summary>
    /// Unknown-field store for this class.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_ExchangePanel
{
  /// <summary>
  /// This exchange reply holds two int bounds, one counter and a repeated list of reward entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// beginTime and endTime are both 32-bit varints. This class does not check that beginTime is
    /// before endTime.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beginTime { get; set; }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endTime { get; set; }
    /// <summary>
    /// refreshRemain is a plain int. S_ExchangeRefreshTime sends a separate remain field with no
    /// link to this one in code.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"refreshRemain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refreshRemain { get; set; }
    /// <summary>
    /// Each entry decodes into core.ExchangeRewardInfo.data, the same type that
    /// S_UpdateExchangeRewardInfo carries on its own.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.ExchangeRewardInfo.data> infos { get { return _infos; } }
    /// <summary>
    /// Starts empty, so a panel with no entries decodes to Count 0, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.ExchangeRewardInfo.data> _infos = new global::System.Collections.Generic.List<core.ExchangeRewardInfo.data>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_ExchangeRefreshTime
{
  /// <summary>
  /// A message with a single int field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Decodes as 0 when absent, the same as an explicit zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"remain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int remain { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_UpdateExchangeRewardInfo
{
  /// <summary>
  /// Carries one ExchangeRewardInfo, the same type as the elements of S_ExchangePanel.infos.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// null when the sender left tag 1 unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.ExchangeRewardInfo.data info { get; set; } = null;

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_TreasureHuntPanel
{
  /// <summary>
  /// This reply has one nested message and a list of items.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Unlike the other nested members here, info has no explicit initializer, but as a reference
    /// property it still starts null. Its type is core.TreasureHuntActivity.info, not a .data
    /// class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.TreasureHuntActivity.info info { get; set; }
    /// <summary>
    /// otherPrize holds core.UniformItem.data elements, the same element type as
    /// S_FateDrawInfo.awards.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"otherPrize", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> otherPrize { get { return _otherPrize; } }
    /// <summary>
    /// The get-only backing list keeps otherPrize non-null even when tag 2 never arrives.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _otherPrize = new global::System.Collections.Generic.List<core.UniformItem.data>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_UpdateHuntNumAwardStatus
{
  /// <summary>
  /// The message has one repeated field and nothing else.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// With no other member, an empty awards list makes the whole message encode to zero bytes.
    /// Those are the same bytes as any empty request class in this file.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.TreasureHuntActivity.huntNumAward> awards { get { return _awards; } }
    /// <summary>
    /// Elements are core.TreasureHuntActivity.huntNumAward, a nested type inside the same core
    /// class as the info used by S_TreasureHuntPanel.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.TreasureHuntActivity.huntNumAward> _awards = new global::System.Collections.Generic.List<core.TreasureHuntActivity.huntNumAward>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_GroupBuyingPanel
{
  /// <summary>
  /// This reply has one 64-bit bound and a list of group-buying entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// endTime is a long here, so values beyond the int range used by the other endTime fields fit.
    /// Assigning it to an int needs an explicit cast, which can cut off high bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long endTime { get; set; }
    /// <summary>
    /// Each activity decodes into its own core.GroupBuyingActivity.data in arrival order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"activities", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GroupBuyingActivity.data> activities { get { return _activities; } }
    private readonly global::System.Collections.Generic.List<core.GroupBuyingActivity.data> _activities = new global::System.Collections.Generic.List<core.GroupBuyingActivity.data>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_GroupBuyingReceiveBonus
{
  /// <summary>
  /// The field names match C_GroupBuyingReceiveBonus, but the tags do not: here gid is tag 2 and
  /// count is tag 3, while the request uses 1 and 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Result enum on tag 1, decoded as its integer value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret { get; set; }
    /// <summary>
    /// gid shares tag 2 with count in the request class. Reading one message with the other's class
    /// would put values into the wrong property without any error.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid { get; set; }
    /// <summary>
    /// count is an int with no range limit in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_GroupBuyingCurrentSold
{
  /// <summary>
  /// This reply has two repeated int lists and no other field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Without IsPacked, protobuf-net writes each int in gids as its own tagged varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"gids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> gids { get { return _gids; } }
    /// <summary>
    /// Always non-null because it is created with the object.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _gids = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// solds is decoded separately from gids, and nothing here checks that the two lists are the
    /// same length. Code that pairs them by index must check bounds itself.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"solds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> solds { get { return _solds; } }
    /// <summary>
    /// Backing store for solds, created empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _solds = new global::System.Collections.Generic.List<int>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_FateDrawInfo
{
  /// <summary>
  /// This reply has four int counters and two lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// remainDrawNum and drawNum are separate fields, and this class keeps no arithmetic link
    /// between them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"remainDrawNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int remainDrawNum { get; set; }
    /// <summary>
    /// cardSid uses the same name and int type as tag 1 of C_RequestFateAwardList but sits at tag 2
    /// here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardSid { get; set; }
    /// <summary>
    /// Absent means 0, like every scalar in this file.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"drawNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int drawNum { get; set; }
    /// <summary>
    /// refreshNum is a plain int, and nothing here stops it from going negative.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"refreshNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refreshNum { get; set; }
    /// <summary>
    /// awards is a list of core.UniformItem.data, each one a nested message under tag 5.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> awards { get { return _awards; } }
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _awards = new global::System.Collections.Generic.List<core.UniformItem.data>();
    /// <summary>
    /// awardStatus is a separate repeated int field, and this class does not tie its length to
    /// awards.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"awardStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> awardStatus { get { return _awardStatus; } }
    /// <summary>
    /// Created empty, so a reply without tag 6 yields an empty status list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _awardStatus = new global::System.Collections.Generic.List<int>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_AgateActivityPanel
{
  /// <summary>
  /// This reply has two ints followed by a list of awards.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// awardAid is a single int, separate from the aid inside each award element.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"awardAid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int awardAid { get; set; }
    /// <summary>
    /// A 32-bit endTime, like the other int time bounds here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endTime { get; set; }
    /// <summary>
    /// Each element decodes into core.AgateActivityAward.data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.AgateActivityAward.data> awards { get { return _awards; } }
    private readonly global::System.Collections.Generic.List<core.AgateActivityAward.data> _awards = new global::System.Collections.Generic.List<core.AgateActivityAward.data>();

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_LoadSignInInfo
{
  /// <summary>
  /// This request has no fields, so it serializes to zero bytes. Its bytes cannot be told apart
  /// from the other empty requests, and the message type has to be conveyed outside them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Needed for decoding even though there are no members to fill.
    /// </summary>
    public data() {}


    /// <summary>
    /// Even with no declared members, this store keeps any tags a peer sends, so they survive a
    /// round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_SignIn
{
  /// <summary>
  /// Another empty request with the same zero-byte encoding as C_LoadSignInInfo.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_Sacrifice
{
  /// <summary>
  /// Empty request; an instance carries no data beyond its type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_LoadSacrificeList
{
  /// <summary>
  /// Empty request with the same shape as C_Sacrifice.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_LoginPrize
{
  /// <summary>
  /// Empty request; it adds only the unknown-field store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_RequireLevelReward
{
  /// <summary>
  /// Empty request, identical in shape to the other member-less classes in this file.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_OpenActivityPanel
{
  /// <summary>
  /// Request with a single int selector.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// activity is a plain int. An absent tag decodes as 0, so 0 is what a peer reads if the field
    /// is left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int activity { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_FetchClientUpdateAward
{
  /// <summary>
  /// Request with a single int selector.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// rewardID is tag 1 here but tag 2 in the reply S_FetchClientUpdateAward.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rewardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardID { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_FetchVipWelAward
{
  /// <summary>
  /// Empty request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_FetchVipHorAward
{
  /// <summary>
  /// Empty request, the same shape as C_FetchVipWelAward.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_FetchCollectAward
{
  /// <summary>
  /// Request with a single int.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// This has the same tag, type and encoding as aid in C_EN_SaltEquipBuy and C_AgateActivityBuy,
    /// so all three produce identical bytes for the same value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int aid { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_ExchangePanel
{
  /// <summary>
  /// Empty request; the S_ExchangePanel reply holds the data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_ExchangeRefresh
{
  /// <summary>
  /// Request with a single int.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// groupId decodes as 0 when absent, so a group id of 0 cannot be told apart from a missing
    /// one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int groupId { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_QueryTreasureHuntRank
{
  /// <summary>
  /// Empty request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_FetchHuntNumAward
{
  /// <summary>
  /// Request with a single int.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// num is the only field, and this class does not check its range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_GroupBuyingReceiveBonus
{
  /// <summary>
  /// Request with two int fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Tag 1 holds gid here, while the reply puts ret at tag 1 and moves gid to tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gid { get; set; }
    /// <summary>
    /// count is tag 2 here and tag 3 in S_GroupBuyingReceiveBonus.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_GroupBuyingCurrentSold
{
  /// <summary>
  /// Empty request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_CrystalDraw
{
  /// <summary>
  /// Request holding a single flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// A bool with DataFormat.Default is written as a varint 0 or 1. An absent field decodes as
    /// false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isTen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isTen { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_CrystalDrawPartInfo
{
  /// <summary>
  /// Empty request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_RequestFateAwardList
{
  /// <summary>
  /// Request with one int and two flags.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// cardSid is tag 1 here and tag 2 in S_FateDrawInfo.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cardSid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardSid { get; set; }
    /// <summary>
    /// isRefresh and isChange are separate bools, and nothing in this class stops both from being
    /// true at once.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isRefresh", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isRefresh { get; set; }
    /// <summary>
    /// Defaults to false when tag 3 is missing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isChange { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_FateDrawCard
{
  /// <summary>
  /// Request with a single int.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// This class does not bound index, and an absent tag decodes as 0. A sender that means index 0
    /// and one that omits it produce the same message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_EndFateDrawCard
{
  /// <summary>
  /// Empty request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_FateDrawInfo
{
  /// <summary>
  /// Empty request; the data for the draw comes back in S_FateDrawInfo.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_EN_SaltEquipBuy
{
  /// <summary>
  /// Request with a single int.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Its encoding matches C_AgateActivityBuy byte for byte, so decoding with the wrong one of the
    /// two classes succeeds without error.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int aid { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_AgateActivityBuy
{
  /// <summary>
  /// Request with a single int.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// aid is tag 1, an int varint, the same as in C_FetchCollectAward and C_EN_SaltEquipBuy.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int aid { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_LevelCompeteClose
{
  /// <summary>
  /// Empty request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_FightPowerCompeteClose
{
  /// <summary>
  /// Empty request, the same shape as C_LevelCompeteClose, so the two can only be told apart by
  /// their type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
