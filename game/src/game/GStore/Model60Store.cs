/*
 * Defines protobuf-net contracts for the 60-series messages and the two entry types they carry in
 * lists. MStoreGoodObj holds nine int and string members under tags 1 to 9. MStoreGoldTypeObj
 * holds two ints. Msg_60_1_ and Msg_60_7_ each hold a readonly list of one of these entry types,
 * and most other numbered classes hold a single int, while Msg_60_8_ combines an id, a long time,
 * a diamond amount and a state. Every class implements IExtensible and holds no logic, and the tag
 * numbers, not the property names, define what goes on the wire.
 */
using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;

namespace game.GStore
{
    // =========================================================
    //                             商店  
    // =========================================================
    [Serializable, ProtoContract(Name = @"MStoreGoodObj")]
    public class MStoreGoodObj : IExtensible
    {
        /// <summary>
        /// Constructed empty: every int is 0 and every string is string.Empty, so a fresh instance
        /// serializes to zero bytes until a member is set.
        /// </summary>
        public MStoreGoodObj()
        {
        }

        /// <summary>
        /// goodId uses tag 1 as an int varint, matching the goodId members of Msg_60_2 and
        /// Msg_60_6, so the value can be copied between them as is.
        /// </summary>
        private int _goodId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"goodId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int goodId
        {
            get { return _goodId; }
            set { _goodId = value; }
        }

        /// <summary>
        /// This model is a string, unlike the object-typed model member in Msg_20_1_. It starts as
        /// string.Empty and is omitted when empty.
        /// </summary>
        private string _model = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"model", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>
        /// moneyType and sell are int varints omitted at 0. A sell of 0 reads back as 0 whether or
        /// not it was sent, and a negative sell would cost ten bytes.
        /// </summary>
        private int _moneyType = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"moneyType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int moneyType
        {
            get { return _moneyType; }
            set { _moneyType = value; }
        }

        private int _sell = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"sell", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int sell
        {
            get { return _sell; }
            set { _sell = value; }
        }

        /// <summary>
        /// name and tell follow the same string rule as model. They stay non-null after
        /// construction or deserialization unless a caller assigns null, and protobuf-net writes
        /// nothing for a null string.
        /// </summary>
        private string _name = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _tell = string.Empty;
        [ProtoMember(6, IsRequired = false, Name = @"tell", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string tell
        {
            get { return _tell; }
            set { _tell = value; }
        }

        /// <summary>
        /// Tags 7 to 9 all fit one-byte keys; for example tag 9 with the varint wire type gives
        /// 9*8+0 = 72.
        /// </summary>
        private int _bigType = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"bigType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int bigType
        {
            get { return _bigType; }
            set { _bigType = value; }
        }

        private int _minType = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"minType", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int minType
        {
            get { return _minType; }
            set { _minType = value; }
        }

        private int _equipLevel = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"equipLevel", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int equipLevel
        {
            get { return _equipLevel; }
            set { _equipLevel = value; }
        }
        /// <summary>
        /// Lazily created storage for any tag outside 1 to 9, written back when this entry is
        /// serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    [Serializable, ProtoContract(Name = @"MStoreGoldTypeObj")]
    public class MStoreGoldTypeObj : IExtensible
    {
        public MStoreGoldTypeObj()
        {
        }

        /// <summary>
        /// imgId and diamond are both omitted at 0. An entry with both at 0 has an empty body, but
        /// inside a list it is still written as a zero-length element and still counts toward the
        /// list's length.
        /// </summary>
        private int _imgId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"imgId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int imgId
        {
            get { return _imgId; }
            set { _imgId = value; }
        }

        private int _diamond = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"diamond", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    [Serializable, ProtoContract(Name = @"Msg_60_1_")]
    public class Msg_60_1_ : IExtensible
    {
        public Msg_60_1_()
        {
        }

        /// <summary>
        /// Readonly list filled by appending during deserialization. Reading a second payload into
        /// the same Msg_60_1_ without clearing list leaves the earlier goods in front of the new
        /// ones.
        /// </summary>
        private readonly List<MStoreGoodObj> _list = new List<MStoreGoodObj>();
        [ProtoMember(1, DataFormat = DataFormat.Default, Name = @"list")]
        public List<MStoreGoodObj> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    [Serializable, ProtoContract(Name = @"Msg_60_2")]
    public class Msg_60_2 : IExtensible
    {
        public Msg_60_2()
        {
        }

        /// <summary>
        /// A goodId of 0 is omitted, so the receiver cannot tell a 0 from an absent value.
        /// </summary>
        private int _goodId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"goodId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int goodId
        {
            get { return _goodId; }
            set { _goodId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    [Serializable, ProtoContract(Name = @"Msg_60_2_")]
    public class Msg_60_2_ : IExtensible
    {
        public Msg_60_2_()
        {
        }

        /// <summary>
        /// The state int is sent only when non-zero. An absent tag reads back as 0 from the
        /// initializer.
        /// </summary>
        private int _state = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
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
    [Serializable, ProtoContract(Name = @"Msg_60_4")]
    public class Msg_60_4 : IExtensible
    {
        public Msg_60_4()
        {
        }

        /// <summary>
        /// rid here is declared int, so only values within the 32-bit range can be held, and 0 is
        /// not written.
        /// </summary>
        private int _rid = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"rid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    /// <summary>
    /// Declares no members, so an instance normally serializes to an empty payload. Any fields it
    /// receives are kept only in extension storage.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Msg_60_4_")]
    public class Msg_60_4_ : IExtensible
    {
        public Msg_60_4_()
        {
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    [Serializable, ProtoContract(Name = @"Msg_60_5")]
    public class Msg_60_5 : IExtensible
    {
        public Msg_60_5()
        {
        }

        /// <summary>
        /// priceAction is an int varint omitted at 0, so only non-zero values reach the wire.
        /// </summary>
        private int _priceAction = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"priceAction", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int priceAction
        {
            get { return _priceAction; }
            set { _priceAction = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    [Serializable, ProtoContract(Name = @"Msg_60_5_")]
    public class Msg_60_5_ : IExtensible
    {
        public Msg_60_5_()
        {
        }

        /// <summary>
        /// Same zero-omission rule as the other state members in this file.
        /// </summary>
        private int _state = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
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
    [Serializable, ProtoContract(Name = @"Msg_60_6")]
    public class Msg_60_6 : IExtensible
    {
        public Msg_60_6()
        {
        }

        /// <summary>
        /// Same tag, type and zero-omission rule as the goodId in Msg_60_2 and in MStoreGoodObj.
        /// </summary>
        private int _goodId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"goodId", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int goodId
        {
            get { return _goodId; }
            set { _goodId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    [Serializable, ProtoContract(Name = @"Msg_60_6_")]
    public class Msg_60_6_ : IExtensible
    {
        public Msg_60_6_()
        {
        }

        private int _state = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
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
    [Serializable, ProtoContract(Name = @"Msg_60_7")]
    public class Msg_60_7 : IExtensible
    {
        public Msg_60_7()
        {
        }

        /// <summary>
        /// Declared as int like the rid in Msg_60_4, with the same 32-bit limit and zero omission.
        /// </summary>
        private int _rid = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"rid", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rid
        {
            get { return _rid; }
            set { _rid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    [Serializable, ProtoContract(Name = @"Msg_60_7_")]
    public class Msg_60_7_ : IExtensible
    {
        public Msg_60_7_()
        {
        }

        /// <summary>
        /// Readonly list of MStoreGoldTypeObj entries that appends on deserialization, keeps the
        /// written order and writes nothing when empty.
        /// </summary>
        private readonly List<MStoreGoldTypeObj> _list = new List<MStoreGoldTypeObj>();
        [ProtoMember(1, DataFormat = DataFormat.Default, Name = @"list")]
        public List<MStoreGoldTypeObj> list
        {
            get { return _list; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    [Serializable, ProtoContract(Name = @"Msg_60_8")]
    public class Msg_60_8 : IExtensible
    {
        public Msg_60_8()
        {
        }

        /// <summary>
        /// A diamond of 0 is not written and reads back as 0.
        /// </summary>
        private int _diamond = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"diamond", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
    [Serializable, ProtoContract(Name = @"Msg_60_8_")]
    public class Msg_60_8_ : IExtensible
    {
        public Msg_60_8_()
        {
        }

        /// <summary>
        /// id has a two-letter name and is carried as an int varint at tag 1, omitted at 0.
        /// </summary>
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// time is a long varint, so values beyond the int range, such as 5000000000, encode
        /// without truncation in about five bytes. Like the other members, it is omitted when 0.
        /// </summary>
        private long _time = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }

        /// <summary>
        /// Uses the same name and int type as MStoreGoldTypeObj.diamond and Msg_60_8.diamond, so
        /// the value can be copied between them directly.
        /// </summary>
        private int _diamond = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"diamond", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }

        /// <summary>
        /// Tag 4 state follows the zero-omission rule, so a reply whose four members are all 0
        /// serializes to an empty payload.
        /// </summary>
        private int _state = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Lazily created storage for tags outside 1 to 4, kept across a read and re-write of the
        /// same instance.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
