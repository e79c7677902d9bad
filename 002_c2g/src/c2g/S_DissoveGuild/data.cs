/*
 * Wraps a single optional success flag as field 1 of a protobuf-net message; only true is written,
 * since false matches DefaultValue(false).
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;

namespace c2g.S_DissoveGuild
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private bool _success = false;
		[DefaultValue(false), ProtoMember(1, IsRequired=false, Name="success", DataFormat=DataFormat.Default)]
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

		/// <summary>
		/// Holds unrecognized fields so they are kept across a read and a rewrite.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
