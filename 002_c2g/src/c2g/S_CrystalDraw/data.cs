/*
 * Carries a result code with optional flag, number, text and two repeated lists as one
 * protobuf-net message, each member bound to a fixed field number from 1 to 7. Optional members
 * equal to their DefaultValue are left out on write, and the field initializers give a reader
 * those same values when the fields are absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_CrystalDraw
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private core.ProtoEnum.GeneralErrorResult _ret;
		/// <summary>
		/// IsRequired=true makes protobuf-net emit this field on every write, even when it holds
		/// the enum's zero value.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="ret", DataFormat=DataFormat.TwosComplement)]
		public core.ProtoEnum.GeneralErrorResult ret
		{
			get
			{
				return this._ret;
			}
			set
			{
				this._ret = value;
			}
		}

		private bool _isTen = false;
		[ProtoMember(2, IsRequired=false, Name="isTen", DataFormat=DataFormat.Default), DefaultValue(false)]
		public bool isTen
		{
			get
			{
				return this._isTen;
			}
			set
			{
				this._isTen = value;
			}
		}

		private int _freeNum = 0;
		[DefaultValue(0), ProtoMember(3, IsRequired=false, Name="freeNum", DataFormat=DataFormat.TwosComplement)]
		public int freeNum
		{
			get
			{
				return this._freeNum;
			}
			set
			{
				this._freeNum = value;
			}
		}

		private readonly List<int> _gridNos = new List<int>();
		/// <summary>
		/// Getter only: on read protobuf-net appends each decoded number to this existing list, so
		/// the numbers keep stream order, and an empty list emits nothing.
		/// </summary>
		[ProtoMember(4, Name="gridNos", DataFormat=DataFormat.TwosComplement)]
		public List<int> gridNos
		{
			get
			{
				return this._gridNos;
			}
		}

		private readonly List<core.UniformItem.data> _awards = new List<core.UniformItem.data>();
		[ProtoMember(5, Name="awards", DataFormat=DataFormat.Default)]
		public List<core.UniformItem.data> awards
		{
			get
			{
				return this._awards;
			}
		}

		private int _pond = 0;
		[DefaultValue(0), ProtoMember(6, IsRequired=false, Name="pond", DataFormat=DataFormat.TwosComplement)]
		public int pond
		{
			get
			{
				return this._pond;
			}
			set
			{
				this._pond = value;
			}
		}

		private string _lastPrizeWinner = string.Empty;
		[DefaultValue(""), ProtoMember(7, IsRequired=false, Name="lastPrizeWinner", DataFormat=DataFormat.Default)]
		public string lastPrizeWinner
		{
			get
			{
				return this._lastPrizeWinner;
			}
			set
			{
				this._lastPrizeWinner = value;
			}
		}

		private IExtension extensionObject;
		/// <summary>
		/// Gives protobuf-net a store for fields this class does not declare, so they survive a
		/// read followed by a write.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
