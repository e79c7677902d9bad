/*
 * Defines a protobuf-net message of three optional ints, sceneID, index and star under tags 1 to
 * 3; each is skipped when 0, so an all-zero instance encodes to an empty body.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_ReceiveTripleStarAward
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		private int _sceneID = default(int);
		/// <summary>
		/// Key 08 then a varint: sceneID = 150 encodes as 08 96 01, and a negative value takes ten
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="sceneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sceneID
		{
			get { return _sceneID; }
			set { _sceneID = value; }
		}

		private int _index = default(int);
		/// <summary>
		/// Tag 2 varint uses key byte 10, so index = 2 gives 10 02; index 0 is not written and
		/// decodes back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}

		private int _star = default(int);
		/// <summary>
		/// Tag 3 varint uses key byte 18, so star = 3 gives 18 03.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
