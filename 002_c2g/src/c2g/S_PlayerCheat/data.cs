/*
 * Defines the protobuf-net message data with one optional bool, succ, in field 1.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerCheat
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private bool _succ = default(bool);
            /// <summary>
            /// False matches the DefaultValue and is omitted, so only a true succ puts this field
            /// on the wire; a reader treats a missing field as false.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"succ", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue(default(bool))]
            public bool succ
            {
                get { return _succ; }
                set { _succ = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
