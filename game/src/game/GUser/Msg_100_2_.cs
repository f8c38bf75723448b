/*
 * Defines a protobuf-net message with one integer, state, at field 1. The same single-state shape
 * appears in Msg_60_9_ and Msg_100_3_.
 */
namespace game.GUser
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_100_2_")]
    public class Msg_100_2_ : IExtensible
    {
        private int _state;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// A state of 0 is not written, so the serialized message is empty in that case.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int state
        {
            get => 
                this._state;
            set => 
                this._state = value;
        }
    }
}
