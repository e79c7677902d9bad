/*
 * Groups a pool value, a text field and a repeated list of nested entries into one protobuf-net
 * message under field numbers 1 to 3. The int and the string are left out on write while they
 * equal 0 and the empty string, and the list is filled in place on read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_CrystalDrawPartInfo
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private int _pond = 0;
		[DefaultValue(0), ProtoMember(1, IsRequired=false, Name="pond", DataFormat=DataFormat.TwosComplement)]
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
		[DefaultValue(""), ProtoMember(2, IsRequired=false, Name="lastPrizeWinner", DataFormat=DataFormat.Default)]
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

		/// <summary>
		/// Readonly with no setter, so deserializing adds entries to this list rather than
		/// replacing it, one nested message per element.
		/// </summary>
		private readonly List<core.CrystalDrawAwarded.data> _awardedList = new List<core.CrystalDrawAwarded.data>();
		[ProtoMember(3, Name="awardedList", DataFormat=DataFormat.Default)]
		public List<core.CrystalDrawAwarded.data> awardedList
		{
			get
			{
				return this._awardedList;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
