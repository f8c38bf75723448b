/*
 * Defines a protobuf-net message of two strings, name and pw, at fields 1 and 2. These match the
 * first two fields of Msg_100_4.
 */
namespace game.GUser
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_100_3")]
    public class Msg_100_3 : IExtensible
    {
        private string _name = string.Empty;
        private string _pw = string.Empty;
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

        /// <summary>
        /// Nothing in this type transforms pw, so it is serialized exactly as assigned, as an
        /// ordinary length-prefixed string.
        /// </summary>
        [DefaultValue(""), ProtoBuf.ProtoMember(2, IsRequired=false, Name="pw", DataFormat=DataFormat.Default)]
        public string pw
        {
            get => 
                this._pw;
            set => 
                this._pw = value;
        }
    }
}
