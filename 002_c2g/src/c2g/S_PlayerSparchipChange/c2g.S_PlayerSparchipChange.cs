/*
 * A protobuf-net message named data with one optional int, sparchip, under tag 1; fields it does
 * not recognize are kept and written back out when the object is serialized again.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_PlayerSparchipChange
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private int _sparchip;
        /// <summary>
        /// The field is optional and its default is 0, so protobuf-net skips writing a zero, and a
        /// sent 0 and a missing field both decode to 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sparchip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sparchip
        {
            get { return _sparchip; }
            set { _sparchip = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
