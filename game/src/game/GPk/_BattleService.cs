/*
 * Two protobuf-net message contracts for battle data. MKingObj pairs a nested MRoleObj with an
 * int, and MResultObj holds a 64-bit id and three int amounts. Each property is bound to a fixed
 * field number, and peers decode by that number, not by the property name. Optional fields equal
 * to their default are left out when writing. Fields the contract does not know are kept in the
 * extension object, so they survive a read followed by a write.
 */
using System;
namespace game.GPk
{
	[Serializable, ProtoBuf.ProtoContract(Name= "MKingObj")]
	public class MKingObj : ProtoBuf.IExtensible
	{		
		private game.MRoleObj _role;
		private int _strong;
		private ProtoBuf.IExtension extensionObject;
		
		public MKingObj ()
		{
		}
			
		/// <summary>
		/// A null role is not written, and a message without field 1 leaves role null, so code
		/// reading it must check for null first.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="role", DataFormat = ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(game.MRoleObj))]
		public game.MRoleObj role
		{
			get { return _role; }
			set { _role = value; }
		}
		/// <summary>
		/// strong is a plain varint: strong = 5 is written as the tag byte 0x10 (field 2, varint)
		/// followed by 0x05, and any negative value takes ten bytes.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="strong", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int strong
		{
			get { return _strong; }
			set { _strong = value; }
		}
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoBuf.ProtoContract(Name= "MResultObj")]
	public class MResultObj : ProtoBuf.IExtensible
	{		
		private long _winId;
		private int _gold;
		private int _exp;
		private int _fight;
		private ProtoBuf.IExtension extensionObject;
		
		public MResultObj ()
		{
		}
			
		/// <summary>
		/// winId is a long on field 1; values above int range still fit, and 0 is never written, so
		/// the reader cannot tell it from an absent field.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="winId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long winId
		{
			get { return _winId; }
			set { _winId = value; }
		}
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="gold", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="exp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="fight", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fight
		{
			get { return _fight; }
			set { _fight = value; }
		}
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
