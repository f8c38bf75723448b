/*
 * Defines a protobuf-net message with one integer, type, at field 1. A type of 0 produces an empty
 * message.
 */
namespace game.GTop
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_90_1")]
    public class Msg_90_1 : IExtensible
    {
        private int _type;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Encoded as a plain varint, so a negative type costs ten bytes on the wire.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type
        {
            get => 
                this._type;
            set => 
                this._type = value;
        }
    }
}
