/*
 * Carries three integers, type, from and to, as a protobuf-net message named "data" under tags 1
 * to 3; TwosComplement writes plain varints, so a negative value costs ten bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using c2g;
namespace c2g.C_ChangeOrderInTeam
{
	[Serializable, ProtoContract(Name="data")]
	public class data : IExtensible
	{
		private int _type;
		
		[DefaultValue(default(int)), ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
		public int type
		{
			get {
				return _type;
			}
			set {
				_type = value;
			}
		}
		
		private int _from;
		
		[DefaultValue(default(int)), ProtoMember(2, IsRequired=false, Name="from", DataFormat=DataFormat.TwosComplement)]
		public int from
		{
			get {
				return _from;
			}
			set {
				_from = value;
			}
		}
		
		private int _to;
		
		[DefaultValue(default(int)), ProtoMember(3, IsRequired=false, Name="to", DataFormat=DataFormat.TwosComplement)]
		public int to
		{
			get {
				return _to;
			}
			set {
				_to = value;
			}
		}
		private IExtension extensionObject;
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// The ref lets the helper create the extension and store it in this field on first
			// use, but only when createIfMissing is true.
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
