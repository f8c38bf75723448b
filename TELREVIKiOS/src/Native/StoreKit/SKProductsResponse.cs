/*
 * Wraps a native StoreKit products response, exposing the valid products and the identifiers the
 * store did not recognise as object arrays. Instances normally come from _ObjectCache when a
 * products-request callback hands over a response uuid, and each property reads its native value
 * afresh on every access.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.StoreKit {
	public class SKProductsResponse : NSObject {
		#region properties
		[DllImport ("__Internal")]
		protected static extern string UP_SKProductsResponse_get_invalidProductIdentifiers(string objUuid);
		[DllImport ("__Internal")]
		protected static extern string UP_SKProductsResponse_get_products(string objUuid);
		public static bool InstancesRespondToSelector(string selectorName) { return UP_NSObject_instancesRespondToSelector("SKProductsResponse", selectorName); }
		/// <summary>
		/// Returns true if the available iOS version supports this class.
		/// </summary>
		public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
		/// <summary>
		/// Each read fetches the serialized value from native and deserializes it; the as-cast
		/// yields null if the result is not an object array, and InitializationEventArgs casts
		/// these elements to string and SKProduct.
		/// </summary>
		public virtual object[] invalidProductIdentifiers { get { return _Serializer._Deserialize(UP_SKProductsResponse_get_invalidProductIdentifiers(Uuid)) as object[]; } }
		public virtual object[] products { get { return _Serializer._Deserialize(UP_SKProductsResponse_get_products(Uuid)) as object[]; } }
		#endregion  // properties
		#region ctors
		/// <summary>
		/// This constructor should never be subclassed by user code!
		/// </summary>
		public SKProductsResponse(_IosBaseClass._NewHelper helper) : base(helper) {
		}
		/// <summary>
		/// _ObjectCache calls this constructor to wrap an existing native object.
		/// For internal use only! Do not use! Do not subclass!
		/// </summary>
		/// <param name='uuid'>uuid of the native object.</param>
		public SKProductsResponse(_IosBaseClass._NewHelper helper, string uuid) : base(helper) {
			_Init("SKProductsResponse", uuid);
		}
		/// <summary>
		/// Default constructor, which creates a new native object.
		/// </summary>
		public SKProductsResponse() : base(_newHelper) {
			var uuid = UP_NSObject_alloc_init("SKProductsResponse");
			// If native init returns a null or empty uuid, _uuid stays null and _Init is skipped,
			// leaving a wrapper with no native object behind it.
			if (uuid != null && uuid.Length > 0) {
				_Init("SKProductsResponse", uuid);
			} else {
				_uuid = null;
			}
		}
		/// <summary>
		/// This constructor calls the plugin initialization method
		/// and should be part of all classes implemented in this plugin.
		/// </summary>
		static SKProductsResponse() { /* plugin init */ global::TELREVIK.iOS.IAP.IAPXT._Init(); }
		#endregion  // ctors
		#region public
		#endregion  // public
	}  // end of class SKProductsResponse
	#region standalone functions
	#endregion  // standalone functions
}  // end of namespace
