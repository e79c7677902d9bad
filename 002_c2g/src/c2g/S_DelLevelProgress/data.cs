/*
 * Puts an optional success flag and an optional int level id under fields 1 and 2 of a
 * protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DelLevelProgress
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private bool _success = false;
		/// <summary>
		/// Because false equals DefaultValue(false), a false value produces no field 1, and the
		/// reader falls back to the initializer.
		/// </summary>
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

		private int _levelId = 0;
		[ProtoMember(2, IsRequired=false, Name="levelId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int levelId
		{
			get
			{
				return this._levelId;
			}
			set
			{
				this._levelId = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
