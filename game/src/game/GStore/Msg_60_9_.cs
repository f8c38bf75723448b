/*
 * Defines a protobuf-net message holding one integer, state, at field 1. It has the same shape as
 * Msg_60_9 but its own contract name.
 */
namespace game.GStore
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_60_9_")]
    public class Msg_60_9_ : IExtensible
    {
        private int _state;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// A state of 0 is omitted on the wire and reads back as 0. Negative states still encode,
        /// as ten-byte varints.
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
