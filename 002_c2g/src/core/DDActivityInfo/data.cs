namespace core.DDActivityInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int aid { get; set; }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title { get; set; } = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beginTime { get; set; }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endTime { get; set; }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"elementLvOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int elementLvOpen { get; set; }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"endlessLvOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endlessLvOpen { get; set; }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"trialLvOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int trialLvOpen { get; set; }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"tjarenaOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tjarenaOpen { get; set; }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"goldChestOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goldChestOpen { get; set; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
