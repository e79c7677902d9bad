/*
 * Carries two integers, sId and skillId, as a protobuf-net message named "data"; fields the
 * contract does not list are kept in an extension object so they survive a read and rewrite.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;
namespace c2g.C_CardUpgradeSkill
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private int _sId;
		
		/// <summary>
		/// Zero equals the DefaultValue, so it is left off the wire, and a missing tag reads back
		/// as zero.
		/// </summary>
		[DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="sId", DataFormat=DataFormat.TwosComplement)]
		public int sId
		{
			get {
				return _sId;
			}
			set {
				_sId = value;
			}
		}
		
		private int _skillId;
		
		[DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="skillId", DataFormat=DataFormat.TwosComplement)]
		public int skillId
		{
			get {
				return _skillId;
			}
			set {
				_skillId = value;
			}
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
