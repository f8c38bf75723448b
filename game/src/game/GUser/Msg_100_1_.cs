/*
 * Defines a protobuf-net message of seven fields: the integers state, isActive, senceNum, property
 * and cloth, and the strings activedCode and activeNO. All are optional, with integers defaulting
 * to 0 and strings to empty. Only non-default values reach the wire, and absent ones read back as
 * those defaults. isActive is an int, so any nonzero value passes through unchanged for callers to
 * interpret.
 */
namespace game.GUser
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_100_1_")]
    public class Msg_100_1_ : IExtensible
    {
        private int _state;
        /// <summary>
        /// Initialized to string.Empty to match DefaultValue(""), so a message that omits field 2
        /// reads back as empty rather than null.
        /// </summary>
        private string _activedCode = string.Empty;
        private int _isActive;
        private string _activeNO = string.Empty;
        private int _senceNum;
        private int _property;
        private int _cloth;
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

        [DefaultValue(""), ProtoBuf.ProtoMember(2, IsRequired=false, Name="activedCode", DataFormat=DataFormat.Default)]
        public string activedCode
        {
            get => 
                this._activedCode;
            set => 
                this._activedCode = value;
        }

        /// <summary>
        /// Field 3 follows a string at field 2 and precedes one at field 4, so fields of both types
        /// interleave by number rather than by kind.
        /// </summary>
        [DefaultValue(0), ProtoBuf.ProtoMember(3, IsRequired=false, Name="isActive", DataFormat=DataFormat.TwosComplement)]
        public int isActive
        {
            get => 
                this._isActive;
            set => 
                this._isActive = value;
        }

        [DefaultValue(""), ProtoBuf.ProtoMember(4, IsRequired=false, Name="activeNO", DataFormat=DataFormat.Default)]
        public string activeNO
        {
            get => 
                this._activeNO;
            set => 
                this._activeNO = value;
        }

        [DefaultValue(0), ProtoBuf.ProtoMember(5, IsRequired=false, Name="senceNum", DataFormat=DataFormat.TwosComplement)]
        public int senceNum
        {
            get => 
                this._senceNum;
            set => 
                this._senceNum = value;
        }

        [ProtoBuf.ProtoMember(6, IsRequired=false, Name="property", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int property
        {
            get => 
                this._property;
            set => 
                this._property = value;
        }

        /// <summary>
        /// Field 7 is the highest number here, so new members need 8 or above.
        /// </summary>
        [DefaultValue(0), ProtoBuf.ProtoMember(7, IsRequired=false, Name="cloth", DataFormat=DataFormat.TwosComplement)]
        public int cloth
        {
            get => 
                this._cloth;
            set => 
                this._cloth = value;
        }
    }
}
