/*
 * Protobuf-net message for one task's progress: required taskId, completeCount and isCompleted,
 * all written on every serialization.
 */
using System;using ProtoBuf;using System.Collections.Generic;
namespace core
{
	namespace TaskInfo
	{
		
		[Serializable, ProtoContract(Name=@"data")]
		public partial class data : IExtensible
		{
			public data() {}
			
			private int _taskId;
			[ProtoMember(1, IsRequired = true, Name=@"taskId", DataFormat = DataFormat.TwosComplement)]
			public int taskId
			{
				get { return _taskId; }
				set { _taskId = value; }
			}
			private int _completeCount;
			[ProtoMember(2, IsRequired = true, Name=@"completeCount", DataFormat = DataFormat.TwosComplement)]
			public int completeCount
			{
				get { return _completeCount; }
				set { _completeCount = value; }
			}
			/// <summary>
			/// isCompleted is an int rather than a bool, so any value fits, and nothing here ties
			/// it to completeCount.
			/// </summary>
			private int _isCompleted;
			[ProtoMember(3, IsRequired = true, Name=@"isCompleted", DataFormat = DataFormat.TwosComplement)]
			public int isCompleted
			{
				get { return _isCompleted; }
				set { _isCompleted = value; }
			}
			/// <summary>
			/// Extension storage for tags beyond 3, kept so they survive a round trip.
			/// </summary>
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
