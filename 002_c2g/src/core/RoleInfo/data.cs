/*
 * Protobuf-net message for a role record: a uint id, a name, a long createTime and a block of int
 * counters such as levels, experience and several currencies, followed by a few optional settings.
 * Tags 1 through 20 have IsRequired = true and their fields have no initializers, so a new object
 * starts at 0 or null and each of those values is written even when zero. Tags 21 through 25 are
 * optional with DefaultValue 0 or false, so they are left off the wire at the default and read
 * back as the default when absent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace core.RoleInfo
{

    [Serializable, ProtoContract(Name = @"data")]
    public class data : IExtensible
    {
        private uint _id;
        /// <summary>
        /// name is the only reference-type member, and it is null on a newly constructed object.
        /// </summary>
        private string _name;
        private long _createTime;
        private int _vipLevel;
        private int _teamLevel;
        private int _exp;
        private int _money;
        private int _token;
        private int _crystal;
        private int _activity;
        private int _friendship;
        private int _sp;
        private int _dreamCoins;
        private int _soulStone;
        private int _fame;
        private int _evolveStone;
        private int _initCardSid;
        private int _soulCrystal;
        private int _expDust;
        private int _icon;
        private int _buySweepAttempts = default(int);
        private int _flameGold = default(int);
        private bool _worldBossAutoFight = (bool)false;
        private int _tdActivity = default(int);
        private int _stdActivity = default(int);
        private IExtension extensionObject;

        public data() { }

        /// <summary>
        /// Tags this class does not declare, such as a tag 26, end up in the extension object and
        /// are written back on serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// id is unsigned, so TwosComplement writes it as a plain varint and it can never be
        /// negative. A value of 4,000,000,000 fits and takes five bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get => _id;
            set => _id = value;
        }
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get => _name;
            set => _name = value;
        }
        /// <summary>
        /// createTime is a long, so it holds values beyond the int range; a negative value still
        /// takes ten bytes as a varint.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"createTime", DataFormat = DataFormat.TwosComplement)]
        public long createTime
        {
            get => _createTime;
            set => _createTime = value;
        }
        [ProtoMember(4, IsRequired = true, Name = @"vipLevel", DataFormat = DataFormat.TwosComplement)]
        public int vipLevel
        {
            get => _vipLevel;
            set => _vipLevel = value;
        }
        [ProtoMember(5, IsRequired = true, Name = @"teamLevel", DataFormat = DataFormat.TwosComplement)]
        public int teamLevel
        {
            get => _teamLevel;
            set => _teamLevel = value;
        }
        [ProtoMember(6, IsRequired = true, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        public int exp
        {
            get => _exp;
            set => _exp = value;
        }
        /// <summary>
        /// The currency counters are signed ints. Nothing here stops negative values, and each
        /// negative one costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"money", DataFormat = DataFormat.TwosComplement)]
        public int money
        {
            get => _money;
            set => _money = value;
        }
        [ProtoMember(8, IsRequired = true, Name = @"token", DataFormat = DataFormat.TwosComplement)]
        public int token
        {
            get => _token;
            set => _token = value;
        }
        [ProtoMember(9, IsRequired = true, Name = @"crystal", DataFormat = DataFormat.TwosComplement)]
        public int crystal
        {
            get => _crystal;
            set => _crystal = value;
        }
        [ProtoMember(10, IsRequired = true, Name = @"activity", DataFormat = DataFormat.TwosComplement)]
        public int activity
        {
            get => _activity;
            set => _activity = value;
        }
        [ProtoMember(11, IsRequired = true, Name = @"friendship", DataFormat = DataFormat.TwosComplement)]
        public int friendship
        {
            get => _friendship;
            set => _friendship = value;
        }
        [ProtoMember(12, IsRequired = true, Name = @"sp", DataFormat = DataFormat.TwosComplement)]
        public int sp
        {
            get => _sp;
            set => _sp = value;
        }
        [ProtoMember(13, IsRequired = true, Name = @"dreamCoins", DataFormat = DataFormat.TwosComplement)]
        public int dreamCoins
        {
            get => _dreamCoins;
            set => _dreamCoins = value;
        }
        [ProtoMember(14, IsRequired = true, Name = @"soulStone", DataFormat = DataFormat.TwosComplement)]
        public int soulStone
        {
            get => _soulStone;
            set => _soulStone = value;
        }
        [ProtoMember(15, IsRequired = true, Name = @"fame", DataFormat = DataFormat.TwosComplement)]
        public int fame
        {
            get => _fame;
            set => _fame = value;
        }
        [ProtoMember(16, IsRequired = true, Name = @"evolveStone", DataFormat = DataFormat.TwosComplement)]
        public int evolveStone
        {
            get => _evolveStone;
            set => _evolveStone = value;
        }
        [ProtoMember(17, IsRequired = true, Name = @"initCardSid", DataFormat = DataFormat.TwosComplement)]
        public int initCardSid
        {
            get => _initCardSid;
            set => _initCardSid = value;
        }
        [ProtoMember(18, IsRequired = true, Name = @"soulCrystal", DataFormat = DataFormat.TwosComplement)]
        public int soulCrystal
        {
            get => _soulCrystal;
            set => _soulCrystal = value;
        }
        [ProtoMember(19, IsRequired = true, Name = @"expDust", DataFormat = DataFormat.TwosComplement)]
        public int expDust
        {
            get => _expDust;
            set => _expDust = value;
        }
        [ProtoMember(20, IsRequired = true, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
            get => _icon;
            set => _icon = value;
        }
        /// <summary>
        /// From here on the members are optional. Input that lacks tags 21 to 25 still reads, with
        /// those values left at 0 or false.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(21, IsRequired = false, Name = @"buySweepAttempts", DataFormat = DataFormat.TwosComplement)]
        public int buySweepAttempts
        {
            get => _buySweepAttempts;
            set => _buySweepAttempts = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(22, IsRequired = false, Name = @"flameGold", DataFormat = DataFormat.TwosComplement)]
        public int flameGold
        {
            get => _flameGold;
            set => _flameGold = value;
        }
        /// <summary>
        /// worldBossAutoFight is written only when it is true.
        /// </summary>
        [DefaultValue((bool)false)]
        [ProtoMember(23, IsRequired = false, Name = @"worldBossAutoFight", DataFormat = DataFormat.Default)]
        public bool worldBossAutoFight
        {
            get => _worldBossAutoFight;
            set => _worldBossAutoFight = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(24, IsRequired = false, Name = @"tdActivity", DataFormat = DataFormat.TwosComplement)]
        public int tdActivity
        {
            get => _tdActivity;
            set => _tdActivity = value;
        }
        [DefaultValue(default(int))]
        [ProtoMember(25, IsRequired = false, Name = @"stdActivity", DataFormat = DataFormat.TwosComplement)]
        public int stdActivity
        {
            get => _stdActivity;
            set => _stdActivity = value;
        }
    }
}
