/*
 * Defines a protobuf-net message of five integers: type, state, value, value2 and nextGold at
 * fields 1 to 5. All members default to 0 and are dropped from the output when 0. The order of
 * attributes differs between members but has no effect on the contract.
 */
namespace game.GStrong
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_70_2_")]
    public class Msg_70_2_ : IExtensible
    {
        private int _type;
        private int _state;
        private int _value;
        private int _value2;
        private int _nextGold;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type
        {
            get => 
                this._type;
            set => 
                this._type = value;
        }

        [DefaultValue(0), ProtoBuf.ProtoMember(2, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement)]
        public int state
        {
            get => 
                this._state;
            set => 
                this._state = value;
        }

        /// <summary>
        /// In this setter the keyword value is the incoming argument, and the backing field is
        /// reached only through this._value, so that prefix must stay.
        /// </summary>
        [DefaultValue(0), ProtoBuf.ProtoMember(3, IsRequired=false, Name="value", DataFormat=DataFormat.TwosComplement)]
        public int value
        {
            get => 
                this._value;
            set => 
                this._value = value;
        }

        [DefaultValue(0), ProtoBuf.ProtoMember(4, IsRequired=false, Name="value2", DataFormat=DataFormat.TwosComplement)]
        public int value2
        {
            get => 
                this._value2;
            set => 
                this._value2 = value;
        }

        /// <summary>
        /// As with the other members, a nextGold of 0 reads the same as a message that never
        /// carried field 5.
        /// </summary>
        [DefaultValue(0), ProtoBuf.ProtoMember(5, IsRequired=false, Name="nextGold", DataFormat=DataFormat.TwosComplement)]
        public int nextGold
        {
            get => 
                this._nextGold;
            set => 
                this._nextGold = value;
        }
    }
}
