/*
 * Defines protobuf-net contracts for the 100-series messages and the MActionObj entry type that
 * Msg_100_2_ carries in its atkList. The classes hold data only, with no logic of their own.
 * protobuf-net reads and writes each member by its ProtoMember tag number, so the tags fix the
 * wire layout and the C# names do not. Msg_100_2 and Msg_100_2_ share a number and differ only by
 * the trailing underscore, and each side must map a payload to the matching class. Every class
 * implements IExtensible, so tags it does not declare are kept and written back out when the same
 * instance is serialized again.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::ProtoBuf;

namespace game.GPk
{
    // =============================
    //        火星争霸
    // =============================
    [Serializable, ProtoContract(Name = "Msg_100_1_")]
    public class Msg_100_1_ : IExtensible
    {
        public Msg_100_1_()
        {
        }

        /// <summary>
        /// Readonly and created at construction, so the list is never null. protobuf-net fills it
        /// through the getter by adding items, so deserializing into an instance that already holds
        /// entries appends to them rather than replacing them.
        /// </summary>
        private readonly List<game.GPk.MKingObj> _list = new List<game.GPk.MKingObj>();
        [ProtoMember(1, DataFormat = DataFormat.Default, Name = "list")]
        public List<game.GPk.MKingObj> list
        {
            get { return _list; }
        }

        /// <summary>
        /// Stays null until GetExtensionObject is called with createIfMissing true, which happens
        /// when the reader meets an undeclared tag. Those unknown fields are then held here and
        /// written back on serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Extensible.GetExtensionObject creates the storage in place through the ref argument
            // only when createIfMissing is true. With false it returns the current value, which
            // may be null.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = "Msg_100_2")]
    public class Msg_100_2 : IExtensible
    {
        public Msg_100_2()
        {
        }

        /// <summary>
        /// With IsRequired false and a DefaultValue of 0, protobuf-net omits this member when it is
        /// 0, so a rid of 0 and an absent rid read back the same.
        /// </summary>
        private long _rid = default(long);
        /// <summary>
        /// TwosComplement writes a plain varint: 300 takes two bytes, but any negative long takes
        /// ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "rid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long rid
        {
            get { return _rid; }
            set { _rid = value; }
        }

        private int _type = default(int);
        /// <summary>
        /// Follows the same zero-omission rule as rid, so a receiver that gets no tag 2 sees type
        /// as 0 from the field initializer.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = "Msg_100_2_")]
    public class Msg_100_2_ : IExtensible
    {
        public Msg_100_2_()
        {
        }

        /// <summary>
        /// Repeated tag 1: each element is written as its own length-delimited entry under the same
        /// tag, and an empty list writes nothing at all.
        /// </summary>
        private readonly List<game.MRoleModelObj> _modelList = new List<game.MRoleModelObj>();
        [ProtoMember(1, DataFormat = DataFormat.Default, Name = "modelList")]
        public List<game.MRoleModelObj> modelList
        {
            get { return _modelList; }
        }

        /// <summary>
        /// Protobuf keeps repeated entries in the order they were written, so whatever sequence
        /// atkList is built in is the sequence the reader gets back.
        /// </summary>
        private readonly List<game.GPk.MActionObj> _atkList = new List<game.GPk.MActionObj>();
        [ProtoMember(2, DataFormat = DataFormat.Default, Name = "atkList")]
        public List<game.GPk.MActionObj> atkList
        {
            get { return _atkList; }
        }

        /// <summary>
        /// Starts null and is written only when set. A message read without tag 3 leaves result
        /// null, so readers must check before use.
        /// </summary>
        private MResultObj _result = null;
        [ProtoMember(3, IsRequired = false, Name = "result", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MResultObj result
        {
            get { return _result; }
            set { _result = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Groups atk-prefixed members under tags 1 to 7 and def-prefixed members under tags 8 to 13,
    /// plus count at tag 14. Each int or long is a varint omitted when 0.
    /// </summary>
    [Serializable, ProtoContract(Name = "MActionObj")]
    public class MActionObj : IExtensible
    {
        public MActionObj()
        {
        }

        private long _atkRid = default(long);
        [ProtoMember(1, IsRequired = false, Name = "atkRid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long atkRid
        {
            get { return _atkRid; }
            set { _atkRid = value; }
        }

        private int _atkSkillId = default(int);
        [ProtoMember(2, IsRequired = false, Name = "atkSkillId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int atkSkillId
        {
            get { return _atkSkillId; }
            set { _atkSkillId = value; }
        }

        private readonly List<int> _atkBuffs = new List<int>();
        /// <summary>
        /// No IsPacked setting is given, so each int is written with its own key byte rather than
        /// in one packed block. Duplicates and order are kept exactly as added.
        /// </summary>
        [ProtoMember(3, Name = "atkBuffs", DataFormat = DataFormat.TwosComplement)]
        public List<int> atkBuffs
        {
            get { return _atkBuffs; }
        }

        private int _atkHp = default(int);
        /// <summary>
        /// This and the other int members are plain varints. A negative value such as -5 still
        /// round-trips but costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "atkHp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int atkHp
        {
            get { return _atkHp; }
            set { _atkHp = value; }
        }

        private int _atkAddHp = default(int);
        [ProtoMember(5, IsRequired = false, Name = "atkAddHp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int atkAddHp
        {
            get { return _atkAddHp; }
            set { _atkAddHp = value; }
        }

        private int _atkEddHp = default(int);
        [ProtoMember(6, IsRequired = false, Name = "atkEddHp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int atkEddHp
        {
            get { return _atkEddHp; }
            set { _atkEddHp = value; }
        }

        private int _atkSkillMote = default(int);
        [ProtoMember(7, IsRequired = false, Name = "atkSkillMote", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int atkSkillMote
        {
            get { return _atkSkillMote; }
            set { _atkSkillMote = value; }
        }

        private long _defRid = default(long);
        [ProtoMember(8, IsRequired = false, Name = "defRid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long defRid
        {
            get { return _defRid; }
            set { _defRid = value; }
        }

        private int _defSkillId = default(int);
        [ProtoMember(9, IsRequired = false, Name = "defSkillId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int defSkillId
        {
            get { return _defSkillId; }
            set { _defSkillId = value; }
        }

        private readonly List<int> _defBuffs = new List<int>();
        /// <summary>
        /// Same encoding as atkBuffs under tag 10. Like every readonly list here, it keeps growing
        /// if the same instance is deserialized into twice.
        /// </summary>
        [ProtoMember(10, Name = "defBuffs", DataFormat = DataFormat.TwosComplement)]
        public List<int> defBuffs
        {
            get { return _defBuffs; }
        }

        private int _defHp = default(int);
        [ProtoMember(11, IsRequired = false, Name = "defHp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int defHp
        {
            get { return _defHp; }
            set { _defHp = value; }
        }

        private int _defAddHp = default(int);
        [ProtoMember(12, IsRequired = false, Name = "defAddHp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int defAddHp
        {
            get { return _defAddHp; }
            set { _defAddHp = value; }
        }

        private int _defEddHp = default(int);
        [ProtoMember(13, IsRequired = false, Name = "defEddHp", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int defEddHp
        {
            get { return _defEddHp; }
            set { _defEddHp = value; }
        }

        private int _count = default(int);
        /// <summary>
        /// Tag 14 with the varint wire type gives the key byte 14*8+0 = 112, which fits in one
        /// byte. A new member numbered 16 or higher would need a two-byte key, and reusing any of
        /// tags 1 to 14 would misread data already encoded.
        /// </summary>
        [ProtoMember(14, IsRequired = false, Name = "count", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
