/*
 * A protobuf-net message named data with a required enum result (tag 1), an optional int fightId
 * (tag 2) and a required nested core.FightReplayInfo.data, info (tag 3).
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_QueryArenaFightReplayData
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        private core.ProtoEnum.GeneralErrorResult _result;
        /// <summary>
        /// Marked IsRequired, so result is written even when it holds the enum's zero value; the
        /// enum goes on the wire as its integer varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public core.ProtoEnum.GeneralErrorResult result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _fightId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"fightId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fightId
        {
            get { return _fightId; }
            set { _fightId = value; }
        }
        private core.FightReplayInfo.data _info;
        /// <summary>
        /// Starts null on a new instance and only gets a value when one is assigned or decoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public core.FightReplayInfo.data info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
