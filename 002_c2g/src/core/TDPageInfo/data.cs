/*
 * Wraps one page of mine data as a protobuf-net message: required times and nextTimeRemain
 * counters plus a repeated list of TDMineInfo.data. Those mines in turn nest defence teams and
 * their cards, making this message the outer container of that tree.
 */
using System;using ProtoBuf;using System.Collections.Generic;
namespace core
{
	namespace TDPageInfo
	{
		
		[Serializable, ProtoContract(Name=@"data")]
		public partial class data : IExtensible
		{
			public data() {}
			
			private int _times;
			[ProtoMember(1, IsRequired = true, Name=@"times", DataFormat = DataFormat.TwosComplement)]
			public int times
			{
				get { return _times; }
				set { _times = value; }
			}
			private int _nextTimeRemain;
			[ProtoMember(2, IsRequired = true, Name=@"nextTimeRemain", DataFormat = DataFormat.TwosComplement)]
			public int nextTimeRemain
			{
				get { return _nextTimeRemain; }
				set { _nextTimeRemain = value; }
			}
			/// <summary>
			/// Filled in place on read, with each mine appearing as its own length-prefixed tag 3
			/// entry.
			/// </summary>
			private readonly List<core.TDMineInfo.data> _mines = new List<core.TDMineInfo.data>();
			[ProtoMember(3, Name=@"mines", DataFormat = DataFormat.Default)]
			public List<core.TDMineInfo.data> mines
			{
				get { return _mines; }
			}
  
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
