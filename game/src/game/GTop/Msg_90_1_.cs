/*
 * Defines a protobuf-net message holding two repeated lists of MTopObj, topList at field 1 and
 * myList at field 2.
 */
namespace game.GTop
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    [Serializable, ProtoBuf.ProtoContract(Name="Msg_90_1_")]
    public class Msg_90_1_ : IExtensible
    {
        private readonly List<MTopObj> _topList = new List<MTopObj>();
        private readonly List<MTopObj> _myList = new List<MTopObj>();
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => 
            Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);

        /// <summary>
        /// Getter-only, so protobuf-net adds each decoded entry to this existing list in wire
        /// order. Deserializing into a reused instance therefore appends rather than replaces, and
        /// an empty list writes nothing.
        /// </summary>
        [ProtoBuf.ProtoMember(1, Name="topList", DataFormat=DataFormat.Default)]
        public List<MTopObj> topList =>
            this._topList;

        [ProtoBuf.ProtoMember(2, Name="myList", DataFormat=DataFormat.Default)]
        public List<MTopObj> myList =>
            this._myList;
    }
}
