/*
 * Protobuf-net message contracts for role data: integer counters, clear results, message lists,
 * key/value pairs, attributes, equipment, friend lists, feed state and strengthening counters.
 * Types refer to one another: MEquipObj holds an MSysAttrObj and a list of further MEquipObj,
 * MRoleModelObj wraps a list of MEquipObj, and MRoleMessageObj and MRoleFriendObj hold lists of
 * MMessageObj and MRoleObj. The types have no logic beyond get and set, and the wire contract is
 * the field number on each property. Default values are omitted on write, unknown fields are kept
 * through each extension object, and list properties have no setter, so the serializer fills the
 * list created with the instance.
 */
using System;
using System.Collections.Generic;
namespace game
{
	/// <summary>
	/// MRaiseObj carries twelve int fields numbered 1 to 12 in declaration order. A new field needs
	/// an unused number, and reusing a number would make peers decode old data into the wrong
	/// property.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MRaiseObj")]
	public class MRaiseObj : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Every field starts at 0, which equals its DefaultValue, so a new MRaiseObj with nothing
		/// set serializes to zero bytes.
		/// </summary>
		private int _actionValue;
		private int _actionMax;
		private int _moonValue;
		private int _glamourValue;
		private int _diligentValue;
		private int _cleanValue;
		private int _fightPowerValue;
		private int _fightPowerMax;
		private int _battleValue;
		private int _gold;
		private int _diamond;
		private int _exp;
		private ProtoBuf.IExtension extensionObject;
		
		public MRaiseObj ()
		{
		}
			
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="actionValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int actionValue
		{
			get { return _actionValue; }
			set { _actionValue = value; }
		}
		/// <summary>
		/// Nothing here keeps actionValue within actionMax or fightPowerValue within fightPowerMax;
		/// any such limit belongs to the code that fills the object.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="actionMax", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int actionMax
		{
			get { return _actionMax; }
			set { _actionMax = value; }
		}
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="moonValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int moonValue
		{
			get { return _moonValue; }
			set { _moonValue = value; }
		}
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="glamourValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int glamourValue
		{
			get { return _glamourValue; }
			set { _glamourValue = value; }
		}
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="diligentValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diligentValue
		{
			get { return _diligentValue; }
			set { _diligentValue = value; }
		}
		[ProtoBuf.ProtoMember(6, IsRequired = false, Name="cleanValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cleanValue
		{
			get { return _cleanValue; }
			set { _cleanValue = value; }
		}
		[ProtoBuf.ProtoMember(7, IsRequired = false, Name="fightPowerValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fightPowerValue
		{
			get { return _fightPowerValue; }
			set { _fightPowerValue = value; }
		}
		[ProtoBuf.ProtoMember(8, IsRequired = false, Name="fightPowerMax", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fightPowerMax
		{
			get { return _fightPowerMax; }
			set { _fightPowerMax = value; }
		}
		[ProtoBuf.ProtoMember(9, IsRequired = false, Name="battleValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int battleValue
		{
			get { return _battleValue; }
			set { _battleValue = value; }
		}
		/// <summary>
		/// gold is field 10 here but field 2 in MResultObj, and exp is 12 here but 3 there, so
		/// bytes of one type cannot be read as the other.
		/// </summary>
		[ProtoBuf.ProtoMember(10, IsRequired = false, Name="gold", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		[ProtoBuf.ProtoMember(11, IsRequired = false, Name="diamond", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		[ProtoBuf.ProtoMember(12, IsRequired = false, Name="exp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// Returns this instance's store for unrecognized fields, creating it only when
		/// createIfMissing is true; protobuf-net reads and writes through it, so field numbers this
		/// contract lacks are written back unchanged.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// MClearObj holds three ints; with clearNum = 3 and the others 0 it serializes to just 0x08
	/// 0x03, because the zero fields are skipped.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MClearObj")]
	public class MClearObj : ProtoBuf.IExtensible
	{		
		private int _clearNum;
		private int _bomb;
		private int _addExpNum;
		private ProtoBuf.IExtension extensionObject;
		
		public MClearObj ()
		{
		}
			
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="clearNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int clearNum
		{
			get { return _clearNum; }
			set { _clearNum = value; }
		}
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="bomb", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bomb
		{
			get { return _bomb; }
			set { _bomb = value; }
		}
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="addExpNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int addExpNum
		{
			get { return _addExpNum; }
			set { _addExpNum = value; }
		}
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// MRoleMessageObj groups three lists of MMessageObj and has no scalar fields, so an instance
	/// with all lists empty serializes to nothing.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MRoleMessageObj")]
	public class MRoleMessageObj : ProtoBuf.IExtensible
	{		
		private ProtoBuf.IExtension extensionObject;
		
		public MRoleMessageObj ()
		{
		}
			
		/// <summary>
		/// The list is readonly and created with the instance, so sysList is never null. With no
		/// setter, protobuf-net adds decoded items to this existing list, and merging into an
		/// instance that already holds items appends rather than replaces.
		/// </summary>
		private readonly List<game.MMessageObj> _sysList = new List<game.MMessageObj>();
		/// <summary>
		/// An empty list writes nothing. Each element is written as its own length-delimited field
		/// 1 entry in list order, and that order is kept on read.
		/// </summary>
		[ProtoBuf.ProtoMember(1, Name="sysList", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<game.MMessageObj> sysList
		{
			get { return _sysList; }
		}
		/// <summary>
		/// liuList and zhanList follow the same rules as sysList under field numbers 2 and 3; only
		/// the field number tells the three lists apart on the wire.
		/// </summary>
		private readonly List<game.MMessageObj> _liuList = new List<game.MMessageObj>();
		[ProtoBuf.ProtoMember(2, Name="liuList", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<game.MMessageObj> liuList
		{
			get { return _liuList; }
		}
		private readonly List<game.MMessageObj> _zhanList = new List<game.MMessageObj>();
		[ProtoBuf.ProtoMember(3, Name="zhanList", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<game.MMessageObj> zhanList
		{
			get { return _zhanList; }
		}
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// MK_VObj pairs an int key with an int value. Nothing here keeps keys unique across instances,
	/// so any rule for duplicate keys is up to the code that reads them.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MK_VObj")]
	public class MK_VObj : ProtoBuf.IExtensible
	{		
		private int _key;
		private int _value;
		private ProtoBuf.IExtension extensionObject;
		
		public MK_VObj ()
		{
		}
			
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="key", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int key
		{
			get { return _key; }
			set { _key = value; }
		}
		/// <summary>
		/// Inside this setter the bare word value is the setter argument, not the property, so the
		/// backing field is reached only through _value.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// MSysAttrObj holds three int attributes. It is embedded in MEquipObj as field 8 and written
	/// there as a length-delimited submessage.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MSysAttrObj")]
	public class MSysAttrObj : ProtoBuf.IExtensible
	{		
		private int _atk;
		private int _def;
		private int _speed;
		private ProtoBuf.IExtension extensionObject;
		
		public MSysAttrObj ()
		{
		}
			
		/// <summary>
		/// All three fields use varint encoding: atk = 150 is written as 0x08 0x96 0x01, with two
		/// payload bytes because 150 exceeds 127.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="atk", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int atk
		{
			get { return _atk; }
			set { _atk = value; }
		}
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="def", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int def
		{
			get { return _def; }
			set { _def = value; }
		}
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="speed", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int speed
		{
			get { return _speed; }
			set { _speed = value; }
		}
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// MEquipInfoObj mixes ints and strings. The strings start as string.Empty to match
	/// DefaultValue(""), so an unset name or tell is omitted on write and reads back as empty, not
	/// null.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MEquipInfoObj")]
	public class MEquipInfoObj : ProtoBuf.IExtensible
	{		
		private int _eid;
		private string _name = string.Empty;
		private int _sell;
		private string _tell = string.Empty;
		private ProtoBuf.IExtension extensionObject;
		
		public MEquipInfoObj ()
		{
		}
			
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="eid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int eid
		{
			get { return _eid; }
			set { _eid = value; }
		}
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="name", DataFormat = ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			// Null may be assigned here. Protobuf-net writes nothing for a null string, so after a
			// round trip the receiver sees string.Empty.
			set { _name = value; }
		}
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="sell", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sell
		{
			get { return _sell; }
			set { _sell = value; }
		}
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="tell", DataFormat = ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string tell
		{
			get { return _tell; }
			set { _tell = value; }
		}
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// MEquipObj is the richest contract here: scalar ints, strings, a nested MSysAttrObj and a
	/// list of MEquipObj of its own type.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MEquipObj")]
	public class MEquipObj : ProtoBuf.IExtensible
	{		
		private int _minType;
		private string _model = string.Empty;
		private int _sysId;
		private int _eid;
		private int _equipLevel;
		/// <summary>
		/// xinList holds items of this same type, so one equipment record can contain others, each
		/// written as a length-delimited submessage inside its parent.
		/// </summary>
		private readonly List<game.MEquipObj> _xinList = new List<game.MEquipObj>();
		private int _strongLevel;
		/// <summary>
		/// attr starts null and is written only when set; a message without field 8 leaves attr
		/// null, not an MSysAttrObj of zeros.
		/// </summary>
		private game.MSysAttrObj _attr;
		private int _xinLevel;
		private string _name = string.Empty;
		private string _tell = string.Empty;
		private ProtoBuf.IExtension extensionObject;
		
		public MEquipObj ()
		{
		}
			
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="minType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int minType
		{
			get { return _minType; }
			set { _minType = value; }
		}
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="model", DataFormat = ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string model
		{
			get { return _model; }
			set { _model = value; }
		}
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="sysId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sysId
		{
			get { return _sysId; }
			set { _sysId = value; }
		}
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="eid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int eid
		{
			get { return _eid; }
			set { _eid = value; }
		}
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="equipLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equipLevel
		{
			get { return _equipLevel; }
			set { _equipLevel = value; }
		}
		/// <summary>
		/// Field 6 has no setter and no DefaultValue: decoded entries are appended to the list
		/// created with the object, and an empty list is not written.
		/// </summary>
		[ProtoBuf.ProtoMember(6, Name="xinList", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<game.MEquipObj> xinList
		{
			get { return _xinList; }
		}
		[ProtoBuf.ProtoMember(7, IsRequired = false, Name="strongLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int strongLevel
		{
			get { return _strongLevel; }
			set { _strongLevel = value; }
		}
		[ProtoBuf.ProtoMember(8, IsRequired = false, Name="attr", DataFormat = ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(game.MSysAttrObj))]
		public game.MSysAttrObj attr
		{
			get { return _attr; }
			set { _attr = value; }
		}
		[ProtoBuf.ProtoMember(9, IsRequired = false, Name="xinLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int xinLevel
		{
			get { return _xinLevel; }
			set { _xinLevel = value; }
		}
		/// <summary>
		/// eid, name and tell are fields 4, 10 and 11 here but 1, 2 and 4 in MEquipInfoObj, so the
		/// two types are not interchangeable on the wire despite sharing names.
		/// </summary>
		[ProtoBuf.ProtoMember(10, IsRequired = false, Name="name", DataFormat = ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		[ProtoBuf.ProtoMember(11, IsRequired = false, Name="tell", DataFormat = ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string tell
		{
			get { return _tell; }
			set { _tell = value; }
		}
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// MRoleModelObj wraps a single list of MEquipObj on field 1. An empty list and no unknown
	/// fields give an empty message.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MRoleModelObj")]
	public class MRoleModelObj : ProtoBuf.IExtensible
	{		
		private ProtoBuf.IExtension extensionObject;
		
		public MRoleModelObj ()
		{
		}
			
		private readonly List<game.MEquipObj> _list = new List<game.MEquipObj>();
		[ProtoBuf.ProtoMember(1, Name="list", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<game.MEquipObj> list
		{
			get { return _list; }
		}
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// MRoleFeedObj holds a long and three ints, all optional and all 0 by default.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MRoleFeedObj")]
	public class MRoleFeedObj : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// startTime is a long varint, so any value up to 2^63 - 1 fits; this type fixes no unit or
		/// base for it.
		/// </summary>
		private long _startTime;
		private int _state;
		private int _type;
		private int _tanType;
		private ProtoBuf.IExtension extensionObject;
		
		public MRoleFeedObj ()
		{
		}
			
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="startTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long startTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}
		/// <summary>
		/// state, type and tanType have no range check. Because 0 is both the default and the
		/// skipped value, a receiver cannot tell an explicit 0 from an unset field.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="state", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="tanType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int tanType
		{
			get { return _tanType; }
			set { _tanType = value; }
		}
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// MRoleFriendObj carries three lists of MRoleObj and two ints.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MRoleFriendObj")]
	public class MRoleFriendObj : ProtoBuf.IExtensible
	{		
		private int _top_zm;
		private int _top_rq;
		private ProtoBuf.IExtension extensionObject;
		
		public MRoleFriendObj ()
		{
		}
			
		/// <summary>
		/// The three lists share the element type MRoleObj and differ only by field numbers 1 to 3.
		/// The same MRoleObj instance placed in two lists is written twice, and the receiver gets
		/// two separate objects.
		/// </summary>
		private readonly List<game.MRoleObj> _friendList = new List<game.MRoleObj>();
		[ProtoBuf.ProtoMember(1, Name="friendList", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<game.MRoleObj> friendList
		{
			get { return _friendList; }
		}
		private readonly List<game.MRoleObj> _slaveList = new List<game.MRoleObj>();
		[ProtoBuf.ProtoMember(2, Name="slaveList", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<game.MRoleObj> slaveList
		{
			get { return _slaveList; }
		}
		private readonly List<game.MRoleObj> _liveList = new List<game.MRoleObj>();
		[ProtoBuf.ProtoMember(3, Name="liveList", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<game.MRoleObj> liveList
		{
			get { return _liveList; }
		}
		/// <summary>
		/// Fields 4 and 5 are scalar ints after the three lists; both default to 0 and are omitted
		/// when 0.
		/// </summary>
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="top_zm", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int top_zm
		{
			get { return _top_zm; }
			set { _top_zm = value; }
		}
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="top_rq", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int top_rq
		{
			get { return _top_rq; }
			set { _top_rq = value; }
		}
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// MRoleSysObj carries one int; with maxEid = 0 the whole message serializes to nothing.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MRoleSysObj")]
	public class MRoleSysObj : ProtoBuf.IExtensible
	{		
		private int _maxEid;
		private ProtoBuf.IExtension extensionObject;
		
		public MRoleSysObj ()
		{
		}
			
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="maxEid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int maxEid
		{
			get { return _maxEid; }
			set { _maxEid = value; }
		}
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// MRoleStrongObj holds three independent int counters on fields 1 to 3.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MRoleStrongObj")]
	public class MRoleStrongObj : ProtoBuf.IExtensible
	{		
		/// <summary>
		/// Nothing here links bodyStrongLevel to bodyHasStrongCount or weaponHasStrongCount; any
		/// limit between them is kept by the code that fills this object.
		/// </summary>
		private int _bodyStrongLevel;
		private int _bodyHasStrongCount;
		private int _weaponHasStrongCount;
		private ProtoBuf.IExtension extensionObject;
		
		public MRoleStrongObj ()
		{
		}
			
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="bodyStrongLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bodyStrongLevel
		{
			get { return _bodyStrongLevel; }
			set { _bodyStrongLevel = value; }
		}
		[ProtoBuf.ProtoMember(2, IsRequired = false, Name="bodyHasStrongCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bodyHasStrongCount
		{
			get { return _bodyHasStrongCount; }
			set { _bodyHasStrongCount = value; }
		}
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="weaponHasStrongCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int weaponHasStrongCount
		{
			get { return _weaponHasStrongCount; }
			set { _weaponHasStrongCount = value; }
		}
		/// <summary>
		/// Unknown fields received for MRoleStrongObj are kept in extensionObject and written back
		/// when the object is serialized again.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
