/*
 * Packs three optional fields, two ints and a string, into one protobuf-net message under field
 * numbers 1 to 3, and skips each one that still holds its default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DBConstGameValueChg
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private int _version = 0;
		/// <summary>
		/// TwosComplement is plain varint encoding, so 1 takes one byte, 300 takes two, and any
		/// negative value takes ten.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="version", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}

		private int _index = 0;
		[ProtoMember(2, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}

		private string _value = string.Empty;
		[ProtoMember(3, IsRequired=false, Name="value", DataFormat=DataFormat.Default), DefaultValue("")]
		public string value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		private IExtension extensionObject;
		/// <summary>
		/// Keeps unrecognized fields so a later write can emit them again.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
