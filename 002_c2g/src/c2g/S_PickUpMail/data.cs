/*
 * Defines the protobuf-net message data with optional fields sId (long), pickUpTime (long) and
 * success (bool), numbered 1 to 3. All three are varints, and each is skipped when it holds its
 * default.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PickUpMail
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            private long _sId = default(long);
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
            public long sId
            {
                get { return _sId; }
                set { _sId = value; }
            }
            private long _pickUpTime = default(long);
            /// <summary>
            /// As a long it holds values past 2147483647; as a varint, a value near
            /// 1,000,000,000,000 needs 40 bits and therefore six bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pickUpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(long))]
            public long pickUpTime
            {
                get { return _pickUpTime; }
                set { _pickUpTime = value; }
            }
            private bool _success = default(bool);
            /// <summary>
            /// Protobuf readers match fields by number, so field 3 decodes correctly wherever it
            /// appears in the stream.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue(default(bool))]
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
