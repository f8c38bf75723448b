/*
 * Defines protobuf-net contracts for the 20-series messages. Msg_20_1_ bundles six optional nested
 * objects, while Msg_20_2_, Msg_20_3 and Msg_20_3_ carry only ints and strings. The classes hold
 * data only. protobuf-net maps members by tag number and skips any non-required member equal to
 * its declared DefaultValue, so zeros, empty strings and nulls take no bytes and read back as the
 * initializer's value. Each class implements IExtensible, so unknown tags survive a read followed
 * by a re-write of the same instance.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::ProtoBuf;

namespace game.GScene
{
    // =============================
    //           角色
    // =============================
    // 请求游戏服务器角色列表
    [Serializable, ProtoContract(Name = "Msg_20_1_")]
    public class Msg_20_1_ : IExtensible
    {
        public Msg_20_1_()
        {
        }

        /// <summary>
        /// Each of the six nested members starts null and is written only when set, so a reader may
        /// find any subset present and must null-check each before use.
        /// </summary>
        private MRoleObj _role = null;
        [ProtoMember(1, IsRequired = false, Name = "role", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MRoleObj role
        {
            get { return _role; }
            set { _role = value; }
        }

        private MActivesObj _actives = null;
        [ProtoMember(2, IsRequired = false, Name = "actives", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MActivesObj actives
        {
            get { return _actives; }
            set { _actives = value; }
        }

        private MCountsObj _counts = null;
        [ProtoMember(3, IsRequired = false, Name = "counts", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MCountsObj counts
        {
            get { return _counts; }
            set { _counts = value; }
        }

        private MFightAttrObj _fightAttr = null;
        [ProtoMember(4, IsRequired = false, Name = "fightAttr", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MFightAttrObj fightAttr
        {
            get { return _fightAttr; }
            set { _fightAttr = value; }
        }

        private MRaiseObj _raise = null;
        [ProtoMember(5, IsRequired = false, Name = "raise", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MRaiseObj raise
        {
            get { return _raise; }
            set { _raise = value; }
        }

        /// <summary>
        /// model uses tag 6 with the object type MRoleModelObj, the same element type Msg_100_2_
        /// lists in modelList. An instance can therefore be placed in either message without
        /// conversion.
        /// </summary>
        private MRoleModelObj _model = null;
        [ProtoMember(6, IsRequired = false, Name = "model", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MRoleModelObj model
        {
            get { return _model; }
            set { _model = value; }
        }
        /// <summary>
        /// Extension storage is created lazily and only holds fields whose tags fall outside 1 to
        /// 6.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    // 加载成功
    [Serializable, ProtoContract(Name = "Msg_20_2_")]
    public class Msg_20_2_ : IExtensible
    {
        public Msg_20_2_()
        {
        }

        /// <summary>
        /// A messageNum of 0 is omitted on the wire, so a receiver cannot tell an explicit 0 from
        /// an unset value.
        /// </summary>
        private int _messageNum = default(int);
        [ProtoMember(1, IsRequired = false, Name = "messageNum", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int messageNum
        {
            get { return _messageNum; }
            set { _messageNum = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    // 创建角色
    [Serializable, ProtoContract(Name = "Msg_20_3")]
    public class Msg_20_3 : IExtensible
    {
        public Msg_20_3()
        {
        }

        /// <summary>
        /// headId, age and sex are int varints omitted at 0. A negative value still encodes, but
        /// takes ten bytes.
        /// </summary>
        private int _headId = default(int);
        [ProtoMember(1, IsRequired = false, Name = "headId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int headId
        {
            get { return _headId; }
            set { _headId = value; }
        }

        /// <summary>
        /// Strings start as string.Empty and are skipped when equal to the DefaultValue of "". An
        /// empty city and a missing one both read back as string.Empty, not null.
        /// </summary>
        private string _city = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = "city", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string city
        {
            get { return _city; }
            set { _city = value; }
        }

        private int _age = default(int);
        [ProtoMember(3, IsRequired = false, Name = "age", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int age
        {
            get { return _age; }
            set { _age = value; }
        }

        private int _sex = default(int);
        [ProtoMember(4, IsRequired = false, Name = "sex", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        /// <summary>
        /// Follows the same string rule as city: omitted when empty and read back as string.Empty
        /// when absent.
        /// </summary>
        private string _pw = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = "pw", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string pw
        {
            get { return _pw; }
            set { _pw = value; }
        }

        private string _comment = string.Empty;
        [ProtoMember(6, IsRequired = false, Name = "comment", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }

    // 创建角色
    [Serializable, ProtoContract(Name = "Msg_20_3_")]
    public class Msg_20_3_ : IExtensible
    {
        public Msg_20_3_()
        {
        }

        /// <summary>
        /// A state of 0 is never sent, and the receiver sees 0 from the initializer.
        /// </summary>
        private int _state = default(int);
        [ProtoMember(1, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
