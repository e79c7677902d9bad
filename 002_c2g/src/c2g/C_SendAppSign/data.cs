/*
 * Protocol-buffer message with an integer userId and four strings in fields 1 to 5: userName,
 * chargePlatform, appSign and checkSign. Every string starts empty, and an empty string is left
 * out of the encoding. Unknown fields are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace c2g.C_SendAppSign
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data() {}

		/// <summary>
		/// A userId of 0 is not written, and the reader fills in the same default.
		/// </summary>
		private int _userId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int userId
		{
			get { return _userId; }
			set { _userId = value; }
		}

		/// <summary>
		/// Written as length-prefixed UTF-8. Any length is accepted, since no limit is checked
		/// here.
		/// </summary>
		private string _userName = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string userName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		private string _chargePlatform = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="chargePlatform", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string chargePlatform
		{
			get { return _chargePlatform; }
			set { _chargePlatform = value; }
		}

		/// <summary>
		/// Carried verbatim, because this class computes and checks nothing over the value.
		/// </summary>
		private string _appSign = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="appSign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string appSign
		{
			get { return _appSign; }
			set { _appSign = value; }
		}

		/// <summary>
		/// Like appSign, only stored and serialized. Whether it matches anything is decided
		/// elsewhere.
		/// </summary>
		private string _checkSign = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="checkSign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string checkSign
		{
			get { return _checkSign; }
			set { _checkSign = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
