/*
 * Defines the protobuf-net message data with an optional bool success, an optional int trialTypeId
 * and a repeated int trialScoreId as fields 1 to 3. The list is filled in place on read, and the
 * two scalars are left off the wire at their defaults.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace c2g
{
    namespace S_PickUpTrialScorePrize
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
            private int _trialTypeId = default(int);
            /// <summary>
            /// Zero is skipped on write and reads back as zero.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"trialTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), System.ComponentModel.DefaultValue(default(int))]
            public int trialTypeId
            {
                get { return _trialTypeId; }
                set { _trialTypeId = value; }
            }
            /// <summary>
            /// An unpacked repeated field: ids 4, 7 and 9 become three separate field-3 varints
            /// rather than one length-prefixed block, and an empty list writes nothing.
            /// </summary>
            private readonly global::System.Collections.Generic.List<int> _trialScoreId = new global::System.Collections.Generic.List<int>();
            [global::ProtoBuf.ProtoMember(3, Name=@"trialScoreId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public System.Collections.Generic.List<int> trialScoreId
            {
                get { return _trialScoreId; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
