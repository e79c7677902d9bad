/*
 * Carries one message of draw state as a protobuf-net contract with nineteen tagged members:
 * eighteen optional scalars and one repeated list of ints. The serializer reaches members only
 * through their ProtoMember tags 1 to 19, so the wire layout depends on those numbers, not on the
 * property names. Every scalar is optional and has a DefaultValue equal to its field initializer.
 * That lets protobuf-net drop zero or false values on write and leave them at zero or false when
 * they are absent on read. Tags the contract does not declare are kept in the extension object
 * rather than lost.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using scm = global::System.ComponentModel;
using System.Collections.Generic;

namespace core.RandomCardInfo
{
  [global::ProtoBuf.ProtoContract(Name = "data")]
  [global::System.Serializable]
  public class data : pb::IExtensible
  {
    /// <summary>
    /// The list is created here, before any deserialization, because magicDrawCards has only a
    /// getter and protobuf-net adds decoded elements to this existing instance. As a result the
    /// property is never null on a newly constructed object.
    /// </summary>
    public data() {
      _magicDrawCards = new System.Collections.Generic.List<int>();
    }

    /// <summary>
    /// The field initializer and the DefaultValue attribute below must stay equal. If they
    /// differed, a value equal to the attribute would be skipped on write, and the reader would
    /// then get the initializer instead.
    /// </summary>
    private int _goldFreeDraw = default(int);
    /// <summary>
    /// Tag 1 with TwosComplement is a plain varint: small non-negative counts take one byte, while
    /// any negative value takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goldFreeDraw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldFreeDraw
    {
      get { return _goldFreeDraw; }
      set { _goldFreeDraw = value; }
    }

    /// <summary>
    /// Tags 2, 4 and 19 hold remaining-time values as plain ints, and the code sets no unit or
    /// range for them. Because zero is never written, a zero value cannot be told apart on the wire
    /// from an unset one.
    /// </summary>
    private int _goldFreeDrawRemainTime = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goldFreeDrawRemainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goldFreeDrawRemainTime
    {
      get { return _goldFreeDrawRemainTime; }
      set { _goldFreeDrawRemainTime = value; }
    }

    private int _crystalFreeDraw = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"crystalFreeDraw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int crystalFreeDraw
    {
      get { return _crystalFreeDraw; }
      set { _crystalFreeDraw = value; }
    }

    private int _crystalFreeDrawRemainTime = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"crystalFreeDrawRemainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int crystalFreeDrawRemainTime
    {
      get { return _crystalFreeDrawRemainTime; }
      set { _crystalFreeDrawRemainTime = value; }
    }

    private int _nextDrawRareCardTimes = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nextDrawRareCardTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nextDrawRareCardTimes
    {
      get { return _nextDrawRareCardTimes; }
      set { _nextDrawRareCardTimes = value; }
    }

    private int _crystalDrawCardRate = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"crystalDrawCardRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int crystalDrawCardRate
    {
      get { return _crystalDrawCardRate; }
      set { _crystalDrawCardRate = value; }
    }

    private int _magicDrawCardRate = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"magicDrawCardRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int magicDrawCardRate
    {
      get { return _magicDrawCardRate; }
      set { _magicDrawCardRate = value; }
    }

    /// <summary>
    /// The begin and end values at tags 8, 9, 14 and 15 are int, not long. The class itself
    /// enforces no ordering between a begin and its end.
    /// </summary>
    private int _magicDrawBeginDate = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"magicDrawBeginDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int magicDrawBeginDate
    {
      get { return _magicDrawBeginDate; }
      set { _magicDrawBeginDate = value; }
    }

    private int _magicDrawEndDate = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"magicDrawEndDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int magicDrawEndDate
    {
      get { return _magicDrawEndDate; }
      set { _magicDrawEndDate = value; }
    }

    /// <summary>
    /// Bools use DataFormat.Default and are encoded as a one-byte varint; false equals the
    /// DefaultValue and so is skipped on write.
    /// </summary>
    private bool _isMagicDrawOpen = default(bool);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"isMagicDrawOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isMagicDrawOpen
    {
      get { return _isMagicDrawOpen; }
      set { _isMagicDrawOpen = value; }
    }
    /// <summary>
    /// The reference is readonly: callers can change the contents through Add, Clear and similar
    /// calls, but cannot replace the list itself.
    /// </summary>
    private readonly System.Collections.Generic.List<int> _magicDrawCards;
    /// <summary>
    /// Repeated tag 11 has no IsPacked flag, so each element is written as its own tag-and-varint
    /// pair; for example, three cards take three one-byte tags plus their varints. Deserializing
    /// into an existing instance appends to whatever is already in the list rather than replacing
    /// it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, Name=@"magicDrawCards", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<int> magicDrawCards
    {
      get { return _magicDrawCards; }
    }

    private bool _hasFirstTenCrystalDraw = default(bool);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"hasFirstTenCrystalDraw", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool hasFirstTenCrystalDraw
    {
      get { return _hasFirstTenCrystalDraw; }
      set { _hasFirstTenCrystalDraw = value; }
    }

    private int _elementDrawCardRate = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"elementDrawCardRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int elementDrawCardRate
    {
      get { return _elementDrawCardRate; }
      set { _elementDrawCardRate = value; }
    }

    private int _elementDrawBeginDate = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"elementDrawBeginDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int elementDrawBeginDate
    {
      get { return _elementDrawBeginDate; }
      set { _elementDrawBeginDate = value; }
    }

    private int _elementDrawEndDate = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"elementDrawEndDate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int elementDrawEndDate
    {
      get { return _elementDrawEndDate; }
      set { _elementDrawEndDate = value; }
    }

    private bool _isElementDrawOpen = default(bool);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"isElementDrawOpen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isElementDrawOpen
    {
      get { return _isElementDrawOpen; }
      set { _isElementDrawOpen = value; }
    }

    /// <summary>
    /// elementType is an int whose meaning this class does not define; any value, including a
    /// negative one, round-trips unchanged.
    /// </summary>
    private int _elementType = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"elementType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int elementType
    {
      get { return _elementType; }
      set { _elementType = value; }
    }

    private int _elementFreeDraw = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"elementFreeDraw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int elementFreeDraw
    {
      get { return _elementFreeDraw; }
      set { _elementFreeDraw = value; }
    }

    private int _elementFreeDrawRemainTime = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"elementFreeDrawRemainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int elementFreeDrawRemainTime
    {
      get { return _elementFreeDrawRemainTime; }
      set { _elementFreeDrawRemainTime = value; }
    }
    /// <summary>
    /// Holds fields the contract does not declare, so they are written back when the message is
    /// serialized again. GetExtensionObject creates the object lazily, only when createIfMissing is
    /// true, so it may stay null for a message that had no such fields.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}
