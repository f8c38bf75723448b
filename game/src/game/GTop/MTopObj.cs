/*
 * Defines a protobuf-net entry pairing an MRoleObj at field 1 with the integers index and value at
 * fields 2 and 3. Msg_90_1_ collects these entries in two lists.
 */
namespace game.GTop
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="MTopObj")]
    public class MTopObj : IExtensible
    {
        private MRoleObj _role;
        private int _index;
        private int _value;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// When role is null, nothing is written for field 1. A message without field 1 reads back
        /// with role still null, so callers must check it before use.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="role", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public MRoleObj role
        {
            get => 
                this._role;
            set => 
                this._role = value;
        }

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int index
        {
            get => 
                this._index;
            set => 
                this._index = value;
        }

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="value", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int value
        {
            get => 
                this._value;
            set => 
                this._value = value;
        }
    }
}
