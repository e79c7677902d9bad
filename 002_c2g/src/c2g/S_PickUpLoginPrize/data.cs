/*
 * Defines the protobuf-net message data with an optional bool success and optional ints id and
 * prizeId as fields 1 to 3. A field at its default, false or zero, is omitted on write, so a
 * receiver sees the default both when a value was zero and when it was never sent.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PickUpLoginPrize
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private bool _success = default(bool);
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue(default(bool))]
            public bool success
            {
                get { return _success; }
                set { _success = value; }
            }
            private int _id = default(int);
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            private int _prizeId = default(int);
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"prizeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int prizeId
            {
                get { return _prizeId; }
                set { _prizeId = value; }
            }
        
            /// <summary>
            /// Part of the IExtensible contract: protobuf-net calls it to reach stored
            /// unknown-field data, creating that store only when createIfMissing is true.
            /// </summary>
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
