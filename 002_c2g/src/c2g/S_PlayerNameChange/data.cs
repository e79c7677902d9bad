/*
 * Defines the protobuf-net message data with a single optional string name in field 1.
 */
using System;
using ProtoBuf;

namespace c2g
{
    namespace S_PlayerNameChange
    {
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
        public partial class data : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Starts at string.Empty, matching the DefaultValue, so an unchanged name is not
            /// written; other names go out as length-prefixed UTF-8.
            /// </summary>
            private string _name = string.Empty;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), System.ComponentModel.DefaultValue("")]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }
        
            ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
            private ProtoBuf.IExtension extensionObject;
        }
    
    }
}
