/*
 * Defines a protobuf-net message with one repeated field, userList at field 1, holding UserObj
 * entries in wire order.
 */
namespace game.GUser
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_100_5_")]
    public class Msg_100_5_ : IExtensible
    {
        private readonly List<UserObj> _userList = new List<UserObj>();
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// The list reference is read-only and protobuf-net fills the existing list, so callers
        /// change its contents rather than replace it.
        /// </summary>
        [ProtoBuf.ProtoMember(1, Name="userList", DataFormat=DataFormat.Default)]
        public List<UserObj> userList =>
            this._userList;
    }
}
