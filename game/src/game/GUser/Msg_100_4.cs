/*
 * Defines a protobuf-net message with strings name, pw and name2 and integers score, level and
 * headId, at fields 1 to 6. Fields 1 and 2 line up with Msg_100_3, and the rest overlap UserObj by
 * name but not always by number. Every member is optional and left out when at its default of
 * empty or 0.
 */
namespace game.GUser
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_100_4")]
    public class Msg_100_4 : IExtensible
    {
        /// <summary>
        /// String fields start empty to agree with DefaultValue(""), since a field missing from the
        /// input is never assigned and keeps this value.
        /// </summary>
        private string _name = string.Empty;
        private string _pw = string.Empty;
        private int _score;
        private int _level;
        private int _headId;
        private string _name2 = string.Empty;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [DefaultValue(""), ProtoBuf.ProtoMember(1, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public string name
        {
            get => 
                this._name;
            set => 
                this._name = value;
        }

        [DefaultValue(""), ProtoBuf.ProtoMember(2, IsRequired=false, Name="pw", DataFormat=DataFormat.Default)]
        public string pw
        {
            get => 
                this._pw;
            set => 
                this._pw = value;
        }

        /// <summary>
        /// Numbered 3 here, while UserObj uses 3 for index. A value sent as UserObj field 3, such
        /// as index 7, would therefore land here as score 7.
        /// </summary>
        [DefaultValue(0), ProtoBuf.ProtoMember(3, IsRequired=false, Name="score", DataFormat=DataFormat.TwosComplement)]
        public int score
        {
            get => 
                this._score;
            set => 
                this._score = value;
        }

        [DefaultValue(0), ProtoBuf.ProtoMember(4, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public int level
        {
            get => 
                this._level;
            set => 
                this._level = value;
        }

        /// <summary>
        /// headId is field 5 here but field 4 in UserObj, and level swaps the other way. The two
        /// numberings must not be assumed to match.
        /// </summary>
        [DefaultValue(0), ProtoBuf.ProtoMember(5, IsRequired=false, Name="headId", DataFormat=DataFormat.TwosComplement)]
        public int headId
        {
            get => 
                this._headId;
            set => 
                this._headId = value;
        }

        [ProtoBuf.ProtoMember(6, IsRequired=false, Name="name2", DataFormat=DataFormat.Default), DefaultValue("")]
        public string name2
        {
            get => 
                this._name2;
            set => 
                this._name2 = value;
        }
    }
}
