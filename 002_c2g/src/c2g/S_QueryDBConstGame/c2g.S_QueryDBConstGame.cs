/*
 * A protobuf-net message named data with an optional int version under tag 1 and a repeated list
 * of strings, values, under tag 2.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_QueryDBConstGame
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private int _version;
        /// <summary>
        /// A version of 0 is not written, so a reader sees 0 both for version 0 and for a message
        /// without this field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// Each string is written as its own length-prefixed tag-2 entry, and entries are appended
        /// in wire order, so positions in the list are kept across the round trip.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _values = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(2, Name = @"values", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> values
        {
            get { return _values; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
