/*
 * Base for objects that receive the native products-request callback. Its _InitImplementedMethods
 * override binds the abstract DidReceive to a handler, registers that handler in _CallbackCache
 * and hands the resulting key to the native delegate object. When the native side fires, a static
 * trampoline rebuilds the request and response wrappers from their uuids and calls DidReceive.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.StoreKit {
	public abstract class SKProductsRequestDelegate : SKRequestDelegate {
		#region properties
		/// <summary>
		/// Keeps the bound DidReceive delegate referenced by this object alongside the key held
		/// natively.
		/// </summary>
		private System.Action<SKProductsRequest, SKProductsResponse> _productsRequest_didReceiveResponse__handler_ref;
		[DllImport ("__Internal")]
		protected static extern void UP_SKProductsRequestDelegate_set__productsRequest_didReceiveResponse__handler(string objUuid, string value);
		#endregion  // properties
		#region ctors
		/// <summary>
		/// This constructor should never be subclassed by user code!
		/// </summary>
		public SKProductsRequestDelegate() : base(_newHelper, "UP_SKProductsRequestDelegate") {
		}
		protected SKProductsRequestDelegate(_IosBaseClass._NewHelper helper, string className) : base(helper, className) {
		}
		/// <summary>
		/// This constructor calls the plugin initialization method
		/// and should be part of all classes implemented in this plugin.
		/// </summary>
		static SKProductsRequestDelegate() { /* plugin init */ global::TELREVIK.iOS.IAP.IAPXT._Init(); }
		#endregion  // ctors
		#region overrides
		/// <summary>
		/// DidReceive is abstract, so unlike the optional methods in SKRequestDelegate it is
		/// registered unconditionally and not announced through an optionals list.
		/// </summary>
		protected override void _InitImplementedMethods() {
			base._InitImplementedMethods();
			_productsRequest_didReceiveResponse__handler_ref = DidReceive;
			_productsRequest_didReceiveResponse__handler = _productsRequest_didReceiveResponse__handler_ref;
		}
		#endregion  //overrides
		#region callbacks
		private System.Action<SKProductsRequest, SKProductsResponse> _productsRequest_didReceiveResponse__handler {
			// A null value sends an empty string; otherwise the handler is stored in
			// _CallbackCache together with the static trampoline and the returned key is passed to
			// native.
			set { UP_SKProductsRequestDelegate_set__productsRequest_didReceiveResponse__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__productsRequest_didReceiveResponse__handler_value_callback, value, null, false)); }
		}
		private static object _set__productsRequest_didReceiveResponse__handler_value_callback(System.Delegate _callbackGeneric, System.Collections.Generic.Dictionary<string, object> args) {
			// args carries uuid strings under the keys request and response; a missing key makes
			// the dictionary indexer throw KeyNotFoundException.
			var block = _callbackGeneric as System.Action<SKProductsRequest, SKProductsResponse>;
			var request = _ObjectCache._Create(typeof(SKProductsRequest), args["request"] as string) as SKProductsRequest;
			var response = _ObjectCache._Create(typeof(SKProductsResponse), args["response"] as string) as SKProductsResponse;
			block(request, response);
			return null;
		}
		#endregion  // callbacks
		#region public methods
		/// <summary>
		/// This is a required protocol method.
		/// </summary>
		public abstract void DidReceive(SKProductsRequest request, SKProductsResponse response);
		#endregion  // public methods
	}  // end of class SKProductsRequestDelegate
}  // end of namespace
