/*
 * Defines a protobuf-net message with integers state and index at fields 1 and 2.
 */
namespace game.GUser
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_100_4_")]
    public class Msg_100_4_ : IExtensible
    {
        private int _state;
        private int _index;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int state
        {
            get => 
                this._state;
            set => 
                this._state = value;
        }

        /// <summary>
        /// Like state, index is omitted when 0, so a message whose index is 0 carries at most field
        /// 1.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int index
        {
            get => 
                this._index;
            set => 
                this._index = value;
        }
    }
}
