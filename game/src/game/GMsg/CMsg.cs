/*
 * The envelope of every message to and from the game server: the two event codes (Msg_<event_1>_
 * <event_2>, with a trailing _ on the reply) and the serialized body.
 */
namespace game.GMsg
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="CMsg")]
    public class CMsg : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="event_1", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int event_1 { get; set; }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="event_2", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int event_2 { get; set; }

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="msgbody", DataFormat=DataFormat.Default), DefaultValue(null)]
        public byte[] msgbody { get; set; }
    }
}
