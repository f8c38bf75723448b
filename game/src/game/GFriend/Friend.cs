/*
 * Holds protobuf-net contracts for the 50 group of messages, which carry role ids and role
 * objects. As in the other groups, each class is filled, serialized by field number and read back
 * into a new instance, with no logic or shared state. Role ids are long values, and role payloads
 * are embedded MRoleObj or MRoleFriendObj messages that stay null when absent.
 */
namespace game.GFriend{
	using System;
	using ProtoBuf;

	[Serializable, ProtoContract(Name=@"Msg_50_1_")]
	public class Msg_50_1_ : IExtensible{
		private game.MRoleFriendObj _friend;
		private IExtension extensionObject;
		public Msg_50_1_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// A null friend is skipped on write; when present it is a length-prefixed embedded message
		/// under tag 0x0A.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"friend", DataFormat = DataFormat.Default)]
		public game.MRoleFriendObj friend
		{
			get { return _friend; }
			set { _friend = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_50_2")]
	public class Msg_50_2 : IExtensible{
		/// <summary>
		/// A 64-bit value written as a varint: a positive id takes up to nine bytes and a negative
		/// one ten.
		/// </summary>
		private long _rid;
		private IExtension extensionObject;
		public Msg_50_2() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[global::System.ComponentModel.DefaultValue(default(long))]
		[ProtoMember(1, IsRequired = false, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_50_2_")]
	public class Msg_50_2_ : IExtensible{
		private game.MRoleObj _friend;
		private IExtension extensionObject;
		public Msg_50_2_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"friend", DataFormat = DataFormat.Default)]
		public game.MRoleObj friend
		{
			get { return _friend; }
			set { _friend = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_50_3")]
	public class Msg_50_3 : IExtensible{
		/// <summary>
		/// Three fields, with rid as the only long among them.
		/// </summary>
		private int _type;
		private long _rid;
		private int _index;
		private IExtension extensionObject;
		public Msg_50_3() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// rid is field 2 here but field 1 in Msg_50_2, so bytes from one class do not read as the
		/// other's rid.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}
		/// <summary>
		/// An index of 0 is not sent and reads back as 0, the same as an unset index.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}
	}

	[Serializable, ProtoContract(Name=@"Msg_50_3_")]
	public class Msg_50_3_ : IExtensible{
		private int _state;
		private IExtension extensionObject;
		public Msg_50_3_() {}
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

	[Serializable, ProtoContract(Name=@"Msg_50_4_")]
	public class Msg_50_4_ : IExtensible{
		private int _type;
		private game.MRoleObj _friend;
		private IExtension extensionObject;
		public Msg_50_4_() {}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Field 2 with tag byte 0x12 for a length-delimited value. A type of 0 with a null friend
		/// serializes to no bytes at all.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name=@"friend", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public game.MRoleObj friend
		{
			get { return _friend; }
			set { _friend = value; }
		}
	}
}
