/*
 * Defines a protobuf-net message carrying one integer, eid, at field 1. Msg_70_2 in this namespace
 * also has an eid, but at field 2.
 */
namespace game.GStrong
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_70_1")]
    public class Msg_70_1 : IExtensible
    {
        private int _eid;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// The field number, not the property name, identifies eid on the wire, so renumbering it
        /// breaks exchange with the other side.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="eid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int eid
        {
            get => 
                this._eid;
            set => 
                this._eid = value;
        }
    }
}
