/*
 * Defines a protobuf-net message holding one integer, state, at field 1.
 */
namespace game.GUser
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_100_3_")]
    public class Msg_100_3_ : IExtensible
    {
        private int _state;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Omitted when 0, so readers receive 0 both for an explicit 0 and for an empty message.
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
