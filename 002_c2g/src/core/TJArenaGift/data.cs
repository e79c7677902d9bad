/*
 * Protobuf-net message pairing a required id with a required status int. Both are written every
 * time, zero included, and no other fields are defined.
 */
using System;using ProtoBuf;using System.Collections.Generic;
namespace core
{
	namespace TJArenaGift
	{
		
		[Serializable, ProtoContract(Name=@"data")]
		public partial class data : IExtensible
		{
			public data() {}
			
			private int _id;
			[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
			public int id
			{
				get { return _id; }
				set { _id = value; }
			}
			private int _status;
			[ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
			public int status
			{
				get { return _status; }
				set { _status = value; }
			}
			/// <summary>
			/// Holds any tags other than 1 and 2 read from the wire, created lazily.
			/// </summary>
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
