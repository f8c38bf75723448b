/*
 * Defines protobuf-net wire contracts for the 80 group of messages. Each class is a plain data
 * holder with only get and set. A sender fills an instance and passes it to the ProtoBuf
 * serializer, which writes each non-default member under its ProtoMember field number; the
 * receiver reads the bytes into a fresh instance built by the public parameterless constructor.
 * Paired names such as Msg_80_3 and Msg_80_3_ share no code or state. Every class implements
 * IExtensible, so fields it does not declare are kept on read and written again on
 * re-serialization.
 */
namespace game.GEquip{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;

	[Serializable, ProtoContract(Name=@"Msg_80_1_")]
	public class Msg_80_1_ : IExtensible{
		/// <summary>
		/// Readonly and created inline, so list is never null. The deserializer fills it by calling
		/// Add through the getter, so reading into an instance that already holds items appends to
		/// them rather than replacing them.
		/// </summary>
		private readonly List<MEquipObj> _list = new List<MEquipObj>();
		private IExtension extensionObject;
		public Msg_80_1_() {}
		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an IExtensible
		/// reference. Extensible.GetExtensionObject takes extensionObject by ref so it can create
		/// and store the holder for undeclared fields the first time createIfMissing is true;
		/// otherwise it returns whatever is stored, which may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// No IsRequired or DefaultValue applies to a repeated field: each element is written as
		/// its own field-1 entry, tag byte 0x0A followed by its length and bytes, and an empty list
		/// writes nothing.
		/// </summary>
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<MEquipObj> list
		{
			get { return _list; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_80_2")]
	public class Msg_80_2 : IExtensible{
		private readonly List<MEquipObj> _changeList = new List<MEquipObj>();
		private IExtension extensionObject;
		public Msg_80_2() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[ProtoMember(1, Name=@"changeList", DataFormat = DataFormat.Default)]
		public List<MEquipObj> changeList
		{
			get { return _changeList; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_80_2_")]
	public class Msg_80_2_ : IExtensible{
		private int _state;
		private IExtension extensionObject;
		public Msg_80_2_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// With a zero DefaultValue and IsRequired false, a state of 0 is not written, so an
		/// all-default message serializes to zero bytes and reads back as 0. A state of 1 becomes
		/// the two bytes 08 01. TwosComplement writes a negative value as a sign-extended ten-byte
		/// varint.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_80_3")]
	public class Msg_80_3 : IExtensible{
		private int _eid;
		private IExtension extensionObject;
		public Msg_80_3() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"eid", DataFormat = DataFormat.TwosComplement)]
		public int eid
		{
			get { return _eid; }
			set { _eid = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_80_3_")]
	public class Msg_80_3_ : IExtensible{
		private game.MEquipInfoObj _info;
		private IExtension extensionObject;
		public Msg_80_3_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// Null is the default, so a null info is omitted, and a message without field 1 reads back
		/// with info still null; check it before use. When set, it is written as a length-prefixed
		/// embedded message under tag 0x0A.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public game.MEquipInfoObj info
		{
			get { return _info; }
			set { _info = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_80_4")]
	public class Msg_80_4 : IExtensible{
		private int _eid;
		private IExtension extensionObject;
		public Msg_80_4() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// Attribute order does not change encoding: this eid is written exactly like eid in
		/// Msg_80_3, as a varint at field 1.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"eid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int eid
		{
			get { return _eid; }
			set { _eid = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_80_4_")]
	public class Msg_80_4_ : IExtensible{
		private int _state;
		private IExtension extensionObject;
		public Msg_80_4_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_80_6_")]
	public class Msg_80_6_ : IExtensible{
		private game.MEquipObj _equip;
		private IExtension extensionObject;
		public Msg_80_6_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"equip", DataFormat = DataFormat.Default)]
		public game.MEquipObj equip
		{
			get { return _equip; }
			set { _equip = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_80_7_")]
	public class Msg_80_7_ : IExtensible{
		private int _eid;
		private int _minType;
		private IExtension extensionObject;
		public Msg_80_7_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[ProtoMember(1, IsRequired = false, Name=@"eid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int eid
		{
			get { return _eid; }
			set { _eid = value; }
		}
		/// <summary>
		/// Field 2 has tag byte 0x10, so eid 5 with minType 2 encodes as 08 05 10 02, and either
		/// pair drops out when its value is zero.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"minType", DataFormat = DataFormat.TwosComplement)]
		public int minType
		{
			get { return _minType; }
			set { _minType = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_80_8")]
	public class Msg_80_8 : IExtensible{
		private int _equipEid;
		private int _xinEid;
		private int _index;
		private IExtension extensionObject;
		public Msg_80_8() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// Field numbers, not declaration order, fix the wire layout. Renumbering any of these
		/// three breaks reading data written under the old numbers, while renaming a C# property
		/// does not.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"equipEid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipEid
		{
			get { return _equipEid; }
			set { _equipEid = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"xinEid", DataFormat = DataFormat.TwosComplement)]
		public int xinEid
		{
			get { return _xinEid; }
			set { _xinEid = value; }
		}
		[ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_80_8_")]
	public class Msg_80_8_ : IExtensible{
		private int _state;
		private IExtension extensionObject;
		public Msg_80_8_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
	}
}
