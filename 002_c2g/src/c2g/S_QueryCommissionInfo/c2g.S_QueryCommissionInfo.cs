/*
 * A protobuf-net message named data holding one repeated field, commissions, under tag 1, whose
 * elements are core.CommissionInfo.data messages.
 */
#pragma warning disable CS1591, CS0612, CS3021

namespace c2g.S_QueryCommissionInfo
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"data")]
    public class data : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and has no setter, so it is never null; an empty list writes
        /// nothing and decodes back to an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<core.CommissionInfo.data> _commissions = new global::System.Collections.Generic.List<core.CommissionInfo.data>();
        [global::ProtoBuf.ProtoMember(1, Name = @"commissions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<core.CommissionInfo.data> commissions
        {
            get { return _commissions; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
