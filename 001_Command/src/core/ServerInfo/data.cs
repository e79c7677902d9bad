/*
 * Describes one server entry as a protobuf-net message. id, name, ip and port are required, while
 * load, status, domainName, opentime and tgwInfo are optional with declared defaults. Required
 * members are written even when zero; optional ones are skipped when they equal their default, and
 * on read an absent optional keeps its initializer value. Compared with ServerBriefInfo, port
 * moves to tag 4 and status to tag 6, so a payload in one layout would be misread under the other.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using scm = global::System.ComponentModel;

namespace core.ServerInfo
{
  [global::ProtoBuf.ProtoContract(Name = "data")]
  [global::System.Serializable]
  public class data : pb::IExtensible
  {
    public data() {}

    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// ip and port have the same types as in ServerBriefInfo but sit at tags 3 and 4 here.
    /// </summary>
    private uint _ip;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ip
    {
      get { return _ip; }
      set { _ip = value; }
    }

    private int _port;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int port
    {
      get { return _port; }
      set { _port = value; }
    }

    /// <summary>
    /// load and status default to zero, so a zero load is never sent and cannot be told apart from
    /// an unset one.
    /// </summary>
    private int _load = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"load", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int load
    {
      get { return _load; }
      set { _load = value; }
    }

    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// The string initializers match their DefaultValue attributes, so these members are never null
    /// on a new or partly read instance unless a caller assigns null.
    /// </summary>
    private string _domainName = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"domainName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string domainName
    {
      get { return _domainName; }
      set { _domainName = value; }
    }

    /// <summary>
    /// opentime is a 32-bit int, and this class gives it no unit.
    /// </summary>
    private int _opentime = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"opentime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int opentime
    {
      get { return _opentime; }
      set { _opentime = value; }
    }

    private string _tgwInfo = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"tgwInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string tgwInfo
    {
      get { return _tgwInfo; }
      set { _tgwInfo = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}
