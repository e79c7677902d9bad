/*
 * Models a protobuf-net message that pairs a required login result with optional text and numeric
 * fields under numbers 2 to 5. Strings stay at string.Empty and numbers stay at 0 until they are
 * set, and those values are left out of the encoded output.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DebugLogin
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private core.ProtoEnum.LoginResult _result;
		/// <summary>
		/// Required, so the result is written even when it is the enum's zero member.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="result", DataFormat=DataFormat.TwosComplement)]
		public core.ProtoEnum.LoginResult result
		{
			get
			{
				return this._result;
			}
			set
			{
				this._result = value;
			}
		}

		private string _username = string.Empty;
		[DefaultValue(""), ProtoMember(2, IsRequired=false, Name="username", DataFormat=DataFormat.Default)]
		public string username
		{
			get
			{
				return this._username;
			}
			set
			{
				this._username = value;
			}
		}

		private int _uid = 0;
		[ProtoMember(3, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
		public int uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				this._uid = value;
			}
		}

		/// <summary>
		/// Unsigned, so it holds 0 to 4294967295, and as a varint it needs at most five bytes.
		/// </summary>
		private uint _authseed = 0;
		[DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="authseed", DataFormat=DataFormat.TwosComplement)]
		public uint authseed
		{
			get
			{
				return this._authseed;
			}
			set
			{
				this._authseed = value;
			}
		}

		private string _sessionCode = string.Empty;
		/// <summary>
		/// As with username, an empty value is skipped on write.
		/// </summary>
		[ProtoMember(5, IsRequired=false, Name="sessionCode", DataFormat=DataFormat.Default), DefaultValue("")]
		public string sessionCode
		{
			get
			{
				return this._sessionCode;
			}
			set
			{
				this._sessionCode = value;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
