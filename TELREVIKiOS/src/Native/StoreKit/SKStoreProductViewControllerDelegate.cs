/*
 * Base class for delegates of the store product page controller, with one optional callback,
 * DidFinish. Its _InitImplementedMethods registers a native handler for DidFinish only when a
 * subclass overrides it, then announces that selector to native. The handler is stored in
 * _CallbackCache, and a static trampoline turns the native uuid back into a controller wrapper
 * before calling DidFinish.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.StoreKit {
	public class SKStoreProductViewControllerDelegate : _IosBaseDelegate {
		#region properties
		/// <summary>
		/// Keeps the bound DidFinish delegate that is handed to native registration.
		/// </summary>
		private System.Action<SKStoreProductViewController> _productViewControllerDidFinish__handler_ref;
		[DllImport ("__Internal")]
		protected static extern void UP_SKStoreProductViewControllerDelegate_set__productViewControllerDidFinish__handler(string objUuid, string value);
		#endregion  // properties
		#region ctors
		/// <summary>
		/// This constructor should never be subclassed by user code!
		/// </summary>
		public SKStoreProductViewControllerDelegate() : base(_newHelper, "UP_SKStoreProductViewControllerDelegate") {
		}
		protected SKStoreProductViewControllerDelegate(_IosBaseClass._NewHelper helper, string className) : base(helper, className) {
		}
		/// <summary>
		/// This constructor calls the plugin initialization method
		/// and should be part of all classes implemented in this plugin.
		/// </summary>
		static SKStoreProductViewControllerDelegate() { /* plugin init */ global::TELREVIK.iOS.IAP.IAPXT._Init(); }
		#endregion  // ctors
		#region overrides
		protected override void _InitImplementedMethods() {
			base._InitImplementedMethods();
			var delType = typeof(SKStoreProductViewControllerDelegate);
			var optionals = new System.Collections.Generic.List<string>();
			// The delegate binds to the most-derived DidFinish, so its DeclaringType differs from
			// this class only when a subclass overrides it; _SKStoreProductViewControllerDelegate
			// does, giving optionals of [productViewControllerDidFinish:], while a plain instance
			// sends nothing.
			if (new System.Action<SKStoreProductViewController>(DidFinish).Method.DeclaringType != delType) {
				_productViewControllerDidFinish__handler_ref = DidFinish;
				_productViewControllerDidFinish__handler = _productViewControllerDidFinish__handler_ref;
				optionals.Add("productViewControllerDidFinish:");
			}
			if (optionals.Count > 0) {
				global::TELREVIK.iOS.Native.Internals._IosBaseDelegate.UP_ProtocolBase_add_optionals(Uuid, global::TELREVIK.iOS.Native.Internals._Serializer._Serialize(optionals));
			}
		}
		#endregion  //overrides
		#region callbacks
		private System.Action<SKStoreProductViewController> _productViewControllerDidFinish__handler {
			// Null sends an empty string; otherwise the trampoline and handler are cached and the
			// returned key goes to native.
			set { UP_SKStoreProductViewControllerDelegate_set__productViewControllerDidFinish__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__productViewControllerDidFinish__handler_value_callback, value, null, false)); }
		}
		private static object _set__productViewControllerDidFinish__handler_value_callback(System.Delegate _callbackGeneric, System.Collections.Generic.Dictionary<string, object> args) {
			var block = _callbackGeneric as System.Action<SKStoreProductViewController>;
			// The controller comes as a uuid string under the viewController key and is rewrapped
			// via _ObjectCache.
			var viewController = _ObjectCache._Create(typeof(SKStoreProductViewController), args["viewController"] as string) as SKStoreProductViewController;
			block(viewController);
			return null;
		}
		#endregion  // callbacks
		#region public methods
		/// <summary>
		/// This is an optional protocol method.
		/// </summary>
		public virtual void DidFinish(SKStoreProductViewController viewController) {
		}
		#endregion  // public methods
	}  // end of class SKStoreProductViewControllerDelegate
}  // end of namespace
