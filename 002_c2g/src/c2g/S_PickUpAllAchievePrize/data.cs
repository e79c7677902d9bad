/*
 * Defines the protobuf-net message data with a repeated long prizeSIds in field 1 and an optional
 * bool success in field 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace c2g
{
    namespace S_PickUpAllAchievePrize
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// No IsPacked is set, so each id goes out as its own tagged varint: three ids mean
            /// three field-1 entries. Decoding appends to this list and keeps duplicates in the
            /// order received.
            /// </summary>
            private readonly global::System.Collections.Generic.List<long> _prizeSIds = new global::System.Collections.Generic.List<long>();
            [global::ProtoBuf.ProtoMember(1, Name=@"prizeSIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public System.Collections.Generic.List<long> prizeSIds
            {
                get { return _prizeSIds; }
            }
            private bool _success = default(bool);
            /// <summary>
            /// A true value is written as a one-byte varint; false is the default and is left off.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue(default(bool))]
            public bool success
            {
                get { return _success; }
                set { _success = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
