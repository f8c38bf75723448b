/*
 * Defines a protobuf-net record with strings name and name2 and integers score, index, headId and
 * level, at fields 1 to 6. Msg_100_5_ carries a list of these, and Msg_100_4 has the same names
 * apart from index, plus pw. Strings start empty and use empty as their default, so an unset
 * string is omitted on write and reads back as empty rather than null.
 */
namespace game.GUser
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="UserObj")]
    public class UserObj : IExtensible
    {
        /// <summary>
        /// This initializer must stay equal to the DefaultValue below, because an omitted field is
        /// never assigned on read and keeps whatever this starts as.
        /// </summary>
        private string _name = string.Empty;
        private int _score;
        private int _index;
        private int _headId;
        private int _level;
        private string _name2 = string.Empty;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string name
        {
            get => 
                this._name;
            set => 
                this._name = value;
        }

        /// <summary>
        /// Here score is field 2, index 3, headId 4 and level 5, while Msg_100_4 numbers score 3,
        /// level 4 and headId 5. Only name and name2 share numbers, so values cannot be moved
        /// between the two types by field number.
        /// </summary>
        [DefaultValue(0), ProtoBuf.ProtoMember(2, IsRequired=false, Name="score", DataFormat=DataFormat.TwosComplement)]
        public int score
        {
            get => 
                this._score;
            set => 
                this._score = value;
        }

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int index
        {
            get => 
                this._index;
            set => 
                this._index = value;
        }

        [ProtoBuf.ProtoMember(4, IsRequired=false, Name="headId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int headId
        {
            get => 
                this._headId;
            set => 
                this._headId = value;
        }

        [DefaultValue(0), ProtoBuf.ProtoMember(5, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get => 
                this._level;
            set => 
                this._level = value;
        }

        [DefaultValue(""), ProtoBuf.ProtoMember(6, IsRequired=false, Name="name2", DataFormat=DataFormat.Default)]
        public string name2
        {
            get => 
                this._name2;
            set => 
                this._name2 = value;
        }
    }
}
