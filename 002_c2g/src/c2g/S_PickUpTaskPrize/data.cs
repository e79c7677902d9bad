/*
 * Defines the protobuf-net message data with an optional int taskId in field 1 and an optional
 * bool success in field 2; unknown fields are kept through the extension object.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PickUpTaskPrize
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private int _taskId = default(int);
            /// <summary>
            /// Zero is the declared default, so a taskId of 0 is not written and a reader gets 0
            /// either way.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int taskId
            {
                get { return _taskId; }
                set { _taskId = value; }
            }
            private bool _success = default(bool);
            /// <summary>
            /// DataFormat.Default for a bool is a varint of 0 or 1.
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
