/*
 * Defines a protobuf-net message whose only content is an integer, id, at field number 1. Any
 * unknown fields read from the wire are kept in the extension object, so they survive a later
 * re-serialize.
 */
namespace game.GStore
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_60_9")]
    public class Msg_60_9 : IExtensible
    {
        private int _id;
        private IExtension extensionObject;

        /// <summary>
        /// The explicit interface implementation keeps this off the public surface for protobuf-net
        /// to call. Extensible creates the backing object only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Optional with default 0, so an id of 0 is not written at all, and a reader leaves the
        /// property at its initial 0.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int id
        {
            get => 
                this._id;
            set => 
                this._id = value;
        }
    }
}
