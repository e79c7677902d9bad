/*
 * Defines the protobuf-net message data with an optional long prizeSId in field 1 and an optional
 * bool success in field 2; unknown fields read in are kept for rewriting.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PickUpAchievePrize
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private long _prizeSId = default(long);
            /// <summary>
            /// Written as a varint, so values up to 127 take one byte and each further seven bits
            /// adds a byte; zero matches the default and is skipped.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"prizeSId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
            public long prizeSId
            {
                get { return _prizeSId; }
                set { _prizeSId = value; }
            }
            private bool _success = default(bool);
            /// <summary>
            /// False is the default and is not written, so a false success and a message lacking
            /// the field decode alike.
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
