/*
 * The role records that the other contracts name and no file defines; nothing reads their fields,
 * so they are bare contracts.
 */
using System;
namespace game
{
	/// <summary>
	/// None of these contracts declares a ProtoMember, so protobuf-net stores every field it reads
	/// in the extension object and writes those fields back out on serialization.
	/// </summary>
	[Serializable, ProtoBuf.ProtoContract(Name= "MRoleObj")]
	public class MRoleObj : ProtoBuf.IExtensible
	{
		/// <summary>
		/// Created by Extensible.GetExtensionObject when createIfMissing is true; it stays null
		/// until then.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly, so the extension is reachable only through an IExtensible
		/// reference, as the serializer uses it.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoBuf.ProtoContract(Name= "MMessageObj")]
	public class MMessageObj : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoBuf.ProtoContract(Name= "MActivesObj")]
	public class MActivesObj : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoBuf.ProtoContract(Name= "MCountsObj")]
	public class MCountsObj : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoBuf.ProtoContract(Name= "MFightAttrObj")]
	public class MFightAttrObj : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
