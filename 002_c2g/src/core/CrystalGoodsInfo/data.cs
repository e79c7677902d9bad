/*
 * Declares two protobuf-net contracts in one namespace: rebateInfo, a four-member record, and
 * data, a 26-tag message that embeds a list of rebateInfo under tag 17. Unlike the all-required
 * messages in core.CommissionInfo or core.CrystalDrawLottery, every scalar here is optional, with
 * a DefaultValue that matches its initializer: 0 for ints and the empty string for strings. The
 * serializer leaves a member out whenever it holds that default, and a parser that finds the
 * member absent keeps the initializer. As a result, a receiver cannot tell an explicit zero or
 * empty string from a member that was never set.
 */
namespace core.CrystalGoodsInfo
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="rebateInfo")]
	public class rebateInfo : global::ProtoBuf.IExtensible
	{
		public rebateInfo()
		{
		}
		
		/// <summary>
		/// The DefaultValue attribute has to keep matching the initializer. If they differed, an
		/// omitted sId would parse to the initializer while the sender had meant the attribute's
		/// value.
		/// </summary>
		private string _sId = "";
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="sId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sId
		{
			get { return _sId; }
			set { _sId = value; }
		}
		/// <summary>
		/// With rebateTimes at 3, this member costs two bytes: the key 0x10 (tag 2, wire type 0)
		/// and the value 0x03. At 0 it costs nothing.
		/// </summary>
		private int _rebateTimes = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="rebateTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rebateTimes
		{
			get { return _rebateTimes; }
			set { _rebateTimes = value; }
		}
		private int _rebateStartTime = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="rebateStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rebateStartTime
		{
			get { return _rebateStartTime; }
			set { _rebateStartTime = value; }
		}
		private int _lastRebateTime = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="lastRebateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lastRebateTime
		{
			get { return _lastRebateTime; }
			set { _lastRebateTime = value; }
		}

		/// <summary>
		/// Each rebateInfo has its own extension store, so unknown tags inside one entry of
		/// data.rebateInfos stay with that entry when it is written again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="data")]
	public class data : global::ProtoBuf.IExtensible
	{
		public data()
		{
		}
		
		/// <summary>
		/// id is optional like every scalar in data. Setting it to 0 removes it from the wire, and
		/// a parser leaves 0 when tag 1 is absent.
		/// </summary>
		private int _id = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string _title = "";
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		/// <summary>
		/// For example, price 150 is written as the key 0x18 (tag 3 shifted left three bits, wire
		/// type 0) followed by the varint 0x96 0x01. A price of 0 writes nothing.
		/// </summary>
		private int _price = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int price
		{
			get { return _price; }
			set { _price = value; }
		}
		private string _activitieName = "";
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="activitieName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string activitieName
		{
			get { return _activitieName; }
			set { _activitieName = value; }
		}
		/// <summary>
		/// activitieType is a repeated int without packing, so each value carries its own key. The
		/// list [1, 2] becomes 0x28 0x01 0x28 0x02, where 0x28 is tag 5 with wire type 0. An empty
		/// list writes nothing and parses back as empty, never as null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _activitieType = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(5, Name="activitieType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> activitieType
		{
			get { return _activitieType; }
		}
		
		private int _activitieTime = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="activitieTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int activitieTime
		{
			get { return _activitieTime; }
			set { _activitieTime = value; }
		}
		private string _activitieContent = "";
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="activitieContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string activitieContent
		{
			get { return _activitieContent; }
			set { _activitieContent = value; }
		}
		/// <summary>
		/// rebateDays, rebateBuyAgainRemainDays and rebateDailyCrystals are separate optional ints
		/// under tags 8 to 10. Each one is dropped from the wire independently whenever it is 0.
		/// </summary>
		private int _rebateDays = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="rebateDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rebateDays
		{
			get { return _rebateDays; }
			set { _rebateDays = value; }
		}
		private int _rebateBuyAgainRemainDays = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="rebateBuyAgainRemainDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rebateBuyAgainRemainDays
		{
			get { return _rebateBuyAgainRemainDays; }
			set { _rebateBuyAgainRemainDays = value; }
		}
		private int _rebateDailyCrystals = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="rebateDailyCrystals", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rebateDailyCrystals
		{
			get { return _rebateDailyCrystals; }
			set { _rebateDailyCrystals = value; }
		}
		private int _costFreeCount = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="costFreeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int costFreeCount
		{
			get { return _costFreeCount; }
			set { _costFreeCount = value; }
		}
		private int _doubleCount = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="doubleCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int doubleCount
		{
			get { return _doubleCount; }
			set { _doubleCount = value; }
		}
		/// <summary>
		/// Like every int here, discountPercent is a signed varint without ZigZag. A negative value
		/// would take ten bytes, while 0 takes none.
		/// </summary>
		private int _discountPercent = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="discountPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int discountPercent
		{
			get { return _discountPercent; }
			set { _discountPercent = value; }
		}
		private int _buyCount = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buyCount
		{
			get { return _buyCount; }
			set { _buyCount = value; }
		}
		private int _activitiesBuyCounts = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="activitiesBuyCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int activitiesBuyCounts
		{
			get { return _activitiesBuyCounts; }
			set { _activitiesBuyCounts = value; }
		}
		/// <summary>
		/// From tag 16 on, each field key needs two bytes, because 16 shifted left by three is 128,
		/// one past the one-byte varint limit of 127. This applies to lastBuyTime and every member
		/// after it.
		/// </summary>
		private int _lastBuyTime = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="lastBuyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lastBuyTime
		{
			get { return _lastBuyTime; }
			set { _lastBuyTime = value; }
		}
		/// <summary>
		/// rebateInfos has only a getter. The parser appends each decoded rebateInfo under tag 17
		/// to this existing list, so parsing into a reused object keeps earlier entries. Each
		/// element is written as a length-delimited nested message whose key, tag 17 with wire type
		/// 2, is the two bytes 0x8A 0x01.
		/// </summary>
		private readonly global::System.Collections.Generic.List<rebateInfo> _rebateInfos = new global::System.Collections.Generic.List<rebateInfo>();
		[global::ProtoBuf.ProtoMember(17, Name="rebateInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<rebateInfo> rebateInfos
		{
			get { return _rebateInfos; }
		}
		
		private int _activitieDuration = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="activitieDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int activitieDuration
		{
			get { return _activitieDuration; }
			set { _activitieDuration = value; }
		}
		private int _buyTimes = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name="buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buyTimes
		{
			get { return _buyTimes; }
			set { _buyTimes = value; }
		}
		private int _remainRebateDays = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name="remainRebateDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int remainRebateDays
		{
			get { return _remainRebateDays; }
			set { _remainRebateDays = value; }
		}
		/// <summary>
		/// Non-empty strings such as rechargeIcon, limitDescription and productID go out as UTF-8
		/// bytes with a length prefix. An empty string adds nothing.
		/// </summary>
		private string _rechargeIcon = "";
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name="rechargeIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string rechargeIcon
		{
			get { return _rechargeIcon; }
			set { _rechargeIcon = value; }
		}
		private string _limitDescription = "";
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name="limitDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string limitDescription
		{
			get { return _limitDescription; }
			set { _limitDescription = value; }
		}
		private int _excessMoneyProportion = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name="excessMoneyProportion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int excessMoneyProportion
		{
			get { return _excessMoneyProportion; }
			set { _excessMoneyProportion = value; }
		}
		private string _productID = "";
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name="productID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string productID
		{
			get { return _productID; }
			set { _productID = value; }
		}
		private int _activity = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name="activity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int activity
		{
			get { return _activity; }
			set { _activity = value; }
		}
		/// <summary>
		/// popupGiftID holds the highest tag, 26. A new member needs a fresh number above it,
		/// because reusing a tag would make old and new senders disagree on what it carries.
		/// </summary>
		private int _popupGiftID = default(int);
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name="popupGiftID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int popupGiftID
		{
			get { return _popupGiftID; }
			set { _popupGiftID = value; }
		}

		/// <summary>
		/// Keeps members under tags this class does not declare, so they survive a parse and
		/// re-serialize of data.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
