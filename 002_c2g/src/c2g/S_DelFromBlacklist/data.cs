/*
 * Sets out a success flag and an int as optional fields 1 and 2 of a protobuf-net message, and
 * writes neither of them while it is false or 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelFromBlacklist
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
		/// Only a nonzero value reaches the wire, and a reader sees 0 when field 2 is absent.
		/// </summary>
		private int _cid = 0;
		[DefaultValue(0), ProtoMember(2, IsRequired=false, Name="cid", DataFormat=DataFormat.TwosComplement)]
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
