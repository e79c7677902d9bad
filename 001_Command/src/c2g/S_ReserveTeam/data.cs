/*
 * Protobuf message carrying a list of integers as field 1, with storage for unrecognised fields so
 * they survive a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.S_ReserveTeam
{
	[Serializable, ProtoContract (Name = @"data")]
	public class data : IExtensible
	{
		public data () {}
		
		/// <summary>
		/// Getter-only list, so protobuf-net fills it by appending during deserialization.
		/// </summary>
		private readonly List<int> _members = new List<int>();
		[ProtoMember(1, Name = @"members", DataFormat = DataFormat.TwosComplement)]
		public List<int> members
		{
			get { return _members; }
		}
		
		private IExtension extensionObject;
		/// <summary>
		/// Allocates the extension store lazily, only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
