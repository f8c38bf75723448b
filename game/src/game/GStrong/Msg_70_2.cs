/*
 * Defines a protobuf-net message pairing an integer type at field 1 with an integer eid at field
 * 2. Msg_70_1 places its eid at field 1 instead.
 */
namespace game.GStrong
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_70_2")]
    public class Msg_70_2 : IExtensible
    {
        private int _type;
        private int _eid;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// A type of 0 is never written, so the receiver cannot tell an explicit 0 from an omitted
        /// type.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type
        {
            get => 
                this._type;
            set => 
                this._type = value;
        }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="eid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int eid
        {
            get => 
                this._eid;
            set => 
                this._eid = value;
        }
    }
}
