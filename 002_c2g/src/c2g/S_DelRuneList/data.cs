/*
 * Sends two repeated int lists as fields 1 and 2 of a protobuf-net message. Nothing in the class
 * ties their lengths together, and because neither list sets IsPacked, each number is written as
 * its own tagged varint.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using c2g;

namespace c2g.S_DelRuneList
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private readonly List<int> _runeIds = new List<int>();
		[ProtoMember(1, Name="runeIds", DataFormat=DataFormat.TwosComplement)]
		public List<int> runeIds
		{
			get
			{
				return this._runeIds;
			}
		}

		private readonly List<int> _countList = new List<int>();
		[ProtoMember(2, Name="countList", DataFormat=DataFormat.TwosComplement)]
		public List<int> countList
		{
			get
			{
				return this._countList;
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
