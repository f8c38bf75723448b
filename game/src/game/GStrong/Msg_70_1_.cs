/*
 * Defines a protobuf-net message of five integers at fields 1 to 5: bodyNeedGold, bodyLenCount,
 * weaponNeedGold, weaponLenCount and bodyStrongLevel. Every field is optional with default 0, so a
 * message where all five are zero serializes to no bytes and reads back like a fresh instance. The
 * fields are independent, and nothing in the type checks them against each other.
 */
namespace game.GStrong
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_70_1_")]
    public class Msg_70_1_ : IExtensible
    {
        private int _bodyNeedGold;
        private int _bodyLenCount;
        private int _weaponNeedGold;
        private int _weaponLenCount;
        private int _bodyStrongLevel;
        /// <summary>
        /// Filled only when the input contains field numbers other than 1 to 5. Those raw fields
        /// are written back out when the object is serialized again.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Values are varint encoded, so an amount like 300 takes two bytes after the tag, while
        /// any negative value takes ten.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="bodyNeedGold", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int bodyNeedGold
        {
            get => 
                this._bodyNeedGold;
            set => 
                this._bodyNeedGold = value;
        }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="bodyLenCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int bodyLenCount
        {
            get => 
                this._bodyLenCount;
            set => 
                this._bodyLenCount = value;
        }

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="weaponNeedGold", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int weaponNeedGold
        {
            get => 
                this._weaponNeedGold;
            set => 
                this._weaponNeedGold = value;
        }

        [ProtoBuf.ProtoMember(4, IsRequired=false, Name="weaponLenCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int weaponLenCount
        {
            get => 
                this._weaponLenCount;
            set => 
                this._weaponLenCount = value;
        }

        /// <summary>
        /// Numbers 1 to 5 are already bound here, so new members must take 6 or higher.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired=false, Name="bodyStrongLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int bodyStrongLevel
        {
            get => 
                this._bodyStrongLevel;
            set => 
                this._bodyStrongLevel = value;
        }
    }
}
