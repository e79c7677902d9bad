/*
 * Combines an optional success flag (field 1) and an optional int (field 2) into one protobuf-net
 * message, and omits each one while it holds false or 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelFriend
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private bool _success = false;
		[ProtoMember(1, IsRequired=false, Name="success", DataFormat=DataFormat.Default), DefaultValue(false)]
		public bool success
		{
			get
			{
				return this._success;
			}
			set
			{
				this._success = value;
			}
		}

		/// <summary>
		/// Encoded as a plain varint, so values 1 to 127 take one byte, and 0 is not written.
		/// </summary>
		private int _cid = 0;
		[ProtoMember(2, IsRequired=false, Name="cid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int cid
		{
			get
			{
				return this._cid;
			}
			set
			{
				this._cid = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
