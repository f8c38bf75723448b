/*
 * The Foundation classes the binding names: NSObject, the base of the wrappers, with key-value
 * access to the native object's properties, and NSError, NSData, NSLocale and NSURL.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	/// <summary>
	/// A wrapper is built in one of two ways: a subclass passes _newHelper and then binds an
	/// existing native object by uuid through _Init, or it creates a new one through _Alloc.
	/// </summary>
	public class NSObject : _IosBaseClass {
		[DllImport ("__Internal")]
		protected static extern string UP_NSObject_valueForKey_(string objUuid, string key);
		[DllImport ("__Internal")]
		protected static extern void UP_NSObject_setValue_forKey_(string objUuid, string value, string key);
		[DllImport ("__Internal")]
		protected static extern void UP_NSObject_performSelector_withObject_(string objUuid, string selector, string arg);

		/// <summary>
		/// Binds nothing, so a subclass must follow with _Init or _Alloc, or Uuid stays null.
		/// </summary>
		public NSObject(_NewHelper helper) : base(helper) {
		}
		public NSObject(_NewHelper helper, string uuid) : base(helper) {
			_Init("NSObject", uuid);
		}
		/// <summary>
		/// The first use of any wrapper type registers the native callback dispatcher, so callbacks
		/// are routed even when IAPXT.Init has not run yet.
		/// </summary>
		static NSObject() { global::TELREVIK.iOS.IAP.IAPXT._Init(); }

		/// <summary>
		/// Creates the native object of that class and binds this wrapper to it.
		/// </summary>
		protected void _Alloc(string className) {
			_Init(className, UP_NSObject_alloc_init(className));
		}
		protected string _ValueForKey(string key) {
			return UP_NSObject_valueForKey_(Uuid, key);
		}
		protected void _SetValue(string key, string value) {
			UP_NSObject_setValue_forKey_(Uuid, value, key);
		}
		protected void _Perform(string selector, string arg) {
			// The native call takes a string argument, so a null argument is passed as "".
			UP_NSObject_performSelector_withObject_(Uuid, selector, arg ?? "");
		}
	}

	public class NSError : NSObject {
		public NSError(_NewHelper helper, string uuid) : base(helper) {
			_Init("NSError", uuid);
		}
		public string domain { get { return _ValueForKey("domain"); } }
		/// <summary>
		/// The code crosses as text, and long.Parse throws a FormatException unless it is a plain
		/// integer.
		/// </summary>
		public long code { get { return long.Parse(_ValueForKey("code")); } }
		public string LocalizedDescription() {
			return _ValueForKey("localizedDescription");
		}
	}

	public class NSData : NSObject {
		public NSData(_NewHelper helper, string uuid) : base(helper) {
			_Init("NSData", uuid);
		}
	}

	public class NSLocale : NSObject {
		public NSLocale(_NewHelper helper, string uuid) : base(helper) {
			_Init("NSLocale", uuid);
		}
	}

	public class NSURL : NSObject {
		public NSURL(_NewHelper helper, string uuid) : base(helper) {
			_Init("NSURL", uuid);
		}
	}
}
