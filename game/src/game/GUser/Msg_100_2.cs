/*
 * Defines a protobuf-net message with a single QRCode string at field 1. Msg_100_1 uses the same
 * name at field 2.
 */
namespace game.GUser
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_100_2")]
    public class Msg_100_2 : IExtensible
    {
        private string _QRCode = string.Empty;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// An empty QRCode is omitted, which makes the whole serialized message zero bytes long.
        /// </summary>
        [DefaultValue(""), ProtoBuf.ProtoMember(1, IsRequired=false, Name="QRCode", DataFormat=DataFormat.Default)]
        public string QRCode
        {
            get => 
                this._QRCode;
            set => 
                this._QRCode = value;
        }
    }
}
