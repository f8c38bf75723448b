/*
 * Declares protobuf-net contracts for the 40 group of messages, each a mutable holder of
 * properties and nothing else. Values travel by filling an instance, serializing it, and reading
 * the bytes into a new instance on the other side; the classes call no other code and share no
 * static state. Each scalar here is an int written as a plain varint with IsRequired false and a
 * zero default, so zero values vanish from the wire and absent fields read back as zero. Msg_40_4_
 * is the one class with a repeated field, a list of MClearObj.
 */
namespace game.GFeed{
	using System;
	using ProtoBuf;
	using System.Collections.Generic;

	/// <summary>
	/// Field 1 only: a state of 0 yields an empty payload and a state of 3 yields 08 03.
	/// </summary>
	[Serializable, ProtoContract(Name=@"Msg_40_0")]
	public class Msg_40_0 : IExtensible{
		private int _state;
		private IExtension extensionObject;
		public Msg_40_0() {}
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

	[Serializable, ProtoContract(Name=@"Msg_40_1")]
	public class Msg_40_1 : IExtensible{
		/// <summary>
		/// These are fields 1 and 2. Msg_40_1_ also has a member named type but at field 4, so the
		/// type values of the two classes do not share a field number.
		/// </summary>
		private int _type;
		private int _tanType;
		private IExtension extensionObject;
		public Msg_40_1() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"tanType", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int tanType
		{
			get { return _tanType; }
			set { _tanType = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_40_1_")]
	public class Msg_40_1_ : IExtensible{
		/// <summary>
		/// Four int fields numbered 1 to 4. Unset and zero are encoded the same way, by omission,
		/// so a reader cannot tell a zero gold from one that was never set.
		/// </summary>
		private int _sGold;
		private int _lenTime;
		private int _gold;
		private int _type;
		private IExtension extensionObject;
		public Msg_40_1_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"sGold", DataFormat = DataFormat.TwosComplement)]
		public int sGold
		{
			get { return _sGold; }
			set { _sGold = value; }
		}
		/// <summary>
		/// Tag byte 0x10 for field 2. A lenTime of 300 becomes the varint AC 02, so the whole field
		/// takes three bytes.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"lenTime", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lenTime
		{
			get { return _lenTime; }
			set { _lenTime = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		/// <summary>
		/// Field 4 has tag byte 0x20.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_40_2")]
	public class Msg_40_2 : IExtensible{
		private int _type;
		private IExtension extensionObject;
		public Msg_40_2() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_40_2_")]
	public class Msg_40_2_ : IExtensible{
		/// <summary>
		/// Five fields numbered 1 to 5. The serializer writes present fields in ascending number
		/// and the reader accepts them in any order, so member order in this class does not affect
		/// the bytes.
		/// </summary>
		private int _state;
		private int _type;
		private int _gold;
		private int _juanType;
		private int _diamond;
		private IExtension extensionObject;
		public Msg_40_2_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		[ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		[ProtoMember(4, IsRequired = false, Name=@"juanType", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int juanType
		{
			get { return _juanType; }
			set { _juanType = value; }
		}
		/// <summary>
		/// Field 5 has tag byte 0x28; a diamond of 128 needs two varint bytes, 80 01.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_40_3")]
	public class Msg_40_3 : IExtensible{
		private int _type;
		private IExtension extensionObject;
		public Msg_40_3() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_40_3_")]
	public class Msg_40_3_ : IExtensible{
		private int _state;
		/// <summary>
		/// addExpNum, diligentNum and eddActionNum are independent ints at fields 2 to 4; nothing
		/// in the class ties their values to state.
		/// </summary>
		private int _addExpNum;
		private int _diligentNum;
		private int _eddActionNum;
		private IExtension extensionObject;
		public Msg_40_3_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"addExpNum", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int addExpNum
		{
			get { return _addExpNum; }
			set { _addExpNum = value; }
		}
		[ProtoMember(3, IsRequired = false, Name=@"diligentNum", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diligentNum
		{
			get { return _diligentNum; }
			set { _diligentNum = value; }
		}
		[ProtoMember(4, IsRequired = false, Name=@"eddActionNum", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int eddActionNum
		{
			get { return _eddActionNum; }
			set { _eddActionNum = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_40_4")]
	public class Msg_40_4 : IExtensible{
		private int _type;
		private IExtension extensionObject;
		public Msg_40_4() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_40_4_")]
	public class Msg_40_4_ : IExtensible{
		/// <summary>
		/// Readonly and created inline, so list is never null; each field-1 entry read from the
		/// wire is added to it in arrival order.
		/// </summary>
		private readonly List<MClearObj> _list = new List<MClearObj>();
		private int _eddActonNum;
		private IExtension extensionObject;
		public Msg_40_4_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// Each MClearObj is a separate length-prefixed entry under tag 0x0A. Field-2 bytes may
		/// fall between entries on the wire without breaking the list.
		/// </summary>
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<MClearObj> list
		{
			get { return _list; }
		}

		/// <summary>
		/// Only field number 2 reaches the wire; the Name text in the attribute does not affect
		/// binary encoding.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"eddActonNum", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int eddActonNum
		{
			get { return _eddActonNum; }
			set { _eddActonNum = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_40_5")]
	public class Msg_40_5 : IExtensible{
		/// <summary>
		/// Msg_40_5 and Msg_40_5_ have the same layout, one int at field 1, so bytes written from
		/// one parse as the other; only the contract name differs.
		/// </summary>
		private int _state;
		private IExtension extensionObject;
		public Msg_40_5() {}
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

	[Serializable, ProtoContract(Name=@"Msg_40_5_")]
	public class Msg_40_5_ : IExtensible{
		private int _state;
		private IExtension extensionObject;
		public Msg_40_5_() {}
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
