/*
 * Base class for native request delegates with two optional callbacks, failure and completion.
 * During _InitImplementedMethods it registers a native handler only for each callback a subclass
 * overrides, then sends the list of those protocol selectors to native, so the native object
 * reports only methods the C# side implements. Each registered handler goes through _CallbackCache
 * to a static trampoline that rebuilds wrappers from uuid strings and calls the virtual method.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.StoreKit {
	public class SKRequestDelegate : _IosBaseDelegate {
		#region properties
		/// <summary>
		/// Holds the bound delegate handed to native registration, one field per optional callback.
		/// </summary>
		private System.Action<SKRequest, NSError> _request_didFailWithError__handler_ref;
		[DllImport ("__Internal")]
		protected static extern void UP_SKRequestDelegate_set__request_didFailWithError__handler(string objUuid, string value);
		private System.Action<SKRequest> _requestDidFinish__handler_ref;
		[DllImport ("__Internal")]
		protected static extern void UP_SKRequestDelegate_set__requestDidFinish__handler(string objUuid, string value);
		#endregion  // properties
		#region ctors
		/// <summary>
		/// This constructor should never be subclassed by user code!
		/// </summary>
		public SKRequestDelegate() : base(_newHelper, "UP_SKRequestDelegate") {
		}
		protected SKRequestDelegate(_IosBaseClass._NewHelper helper, string className) : base(helper, className) {
		}
		/// <summary>
		/// This constructor calls the plugin initialization method
		/// and should be part of all classes implemented in this plugin.
		/// </summary>
		static SKRequestDelegate() { /* plugin init */ global::TELREVIK.iOS.IAP.IAPXT._Init(); }
		#endregion  // ctors
		#region overrides
		protected override void _InitImplementedMethods() {
			base._InitImplementedMethods();
			var delType = typeof(SKRequestDelegate);
			var optionals = new System.Collections.Generic.List<string>();
			// A delegate bound to a virtual method resolves to the most-derived override, so
			// DeclaringType differs from SKRequestDelegate only when a subclass overrides DidFail;
			// for _SKRequestDelegate both checks pass and optionals becomes
			// [request:didFailWithError:, requestDidFinish:], while a subclass overriding nothing
			// leaves the list empty.
			if (new System.Action<SKRequest, NSError>(DidFail).Method.DeclaringType != delType) {
				_request_didFailWithError__handler_ref = DidFail;
				_request_didFailWithError__handler = _request_didFailWithError__handler_ref;
				optionals.Add("request:didFailWithError:");
			}
			if (new System.Action<SKRequest>(DidFinish).Method.DeclaringType != delType) {
				_requestDidFinish__handler_ref = DidFinish;
				_requestDidFinish__handler = _requestDidFinish__handler_ref;
				optionals.Add("requestDidFinish:");
			}
			// With no overrides nothing is sent to native.
			if (optionals.Count > 0) {
				global::TELREVIK.iOS.Native.Internals._IosBaseDelegate.UP_ProtocolBase_add_optionals(Uuid, global::TELREVIK.iOS.Native.Internals._Serializer._Serialize(optionals));
			}
		}
		#endregion  //overrides
		#region callbacks
		private System.Action<SKRequest, NSError> _request_didFailWithError__handler {
			// Null is sent as an empty string; otherwise the handler is stored with the trampoline
			// and its cache key goes to native.
			set { UP_SKRequestDelegate_set__request_didFailWithError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__request_didFailWithError__handler_value_callback, value, null, false)); }
		}
		private static object _set__request_didFailWithError__handler_value_callback(System.Delegate _callbackGeneric, System.Collections.Generic.Dictionary<string, object> args) {
			var block = _callbackGeneric as System.Action<SKRequest, NSError>;
			// The request and error arrive as uuid strings under those keys and are turned back
			// into wrappers through _ObjectCache.
			var request = _ObjectCache._Create(typeof(SKRequest), args["request"] as string) as SKRequest;
			var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
			block(request, error);
			return null;
		}
		private System.Action<SKRequest> _requestDidFinish__handler {
			set { UP_SKRequestDelegate_set__requestDidFinish__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__requestDidFinish__handler_value_callback, value, null, false)); }
		}
		private static object _set__requestDidFinish__handler_value_callback(System.Delegate _callbackGeneric, System.Collections.Generic.Dictionary<string, object> args) {
			var block = _callbackGeneric as System.Action<SKRequest>;
			// Completion passes only the request uuid.
			var request = _ObjectCache._Create(typeof(SKRequest), args["request"] as string) as SKRequest;
			block(request);
			return null;
		}
		#endregion  // callbacks
		#region public methods
		/// <summary>
		/// This is an optional protocol method.
		/// </summary>
		public virtual void DidFail(SKRequest request, NSError error) {
		}
		/// <summary>
		/// This is an optional protocol method.
		/// </summary>
		public virtual void DidFinish(SKRequest request) {
		}
		#endregion  // public methods
	}  // end of class SKRequestDelegate
}  // end of namespace
