/*
 * Defines a protobuf-net message carrying an integer gameId at field 1 and a QRCode string at
 * field 2.
 */
namespace game.GUser
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_100_1")]
    public class Msg_100_1 : IExtensible
    {
        private int _gameId;
        private string _QRCode = string.Empty;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="gameId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int gameId
        {
            get => 
                this._gameId;
            set => 
                this._gameId = value;
        }

        /// <summary>
        /// Strings use protobuf's length-prefixed UTF-8 encoding. An empty QRCode counts as the
        /// default, is left out, and reads back as empty.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="QRCode", DataFormat=DataFormat.Default), DefaultValue("")]
        public string QRCode
        {
            get => 
                this._QRCode;
            set => 
                this._QRCode = value;
        }
    }
}
