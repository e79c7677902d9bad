/*
 * Defines the protobuf-net message data carrying a repeated long sIds in field 1 and an optional
 * bool success in field 2, with unknown fields kept in the extension buffer.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace c2g
{
    namespace S_PickUpAllMail
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// With only a getter, callers fill it with Add rather than assigning a new list;
            /// protobuf-net fills it in place too, keeping the received order and any repeated ids.
            /// </summary>
            private readonly global::System.Collections.Generic.List<long> _sIds = new global::System.Collections.Generic.List<long>();
            [global::ProtoBuf.ProtoMember(1, Name=@"sIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public System.Collections.Generic.List<long> sIds
            {
                get { return _sIds; }
            }
            private bool _success = default(bool);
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
