/*
 * Wraps a native StoreKit products request, created either empty or from a list of product
 * identifiers that are serialized and passed to the native initializer. Subscribing to DidReceive
 * lazily creates one private delegate object, installs it as the native delegate and adds the
 * handler to that delegate's multicast list. When the native side reports a response, the private
 * delegate raises DidReceive with the request as sender and a wrapped response. Start, Cancel and
 * the failure and completion events come from SKRequest, so attach handlers before calling Start.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.StoreKit {
	public class SKProductsRequest : SKRequest {
		#region properties
		/// <summary>
		/// Removing a handler only shrinks the handler list; the private delegate stays installed
		/// on the native request even when no handlers remain.
		/// </summary>
		public event EventHandler<DidReceiveEventArgs> DidReceive {
			add {
				if (_Delegate == null) {
					_Delegate = new _SKProductsRequestDelegate();
				}
				// The getter asks the native object for its current delegate on every call, so
				// this reinstalls the private delegate if the native delegate was changed after
				// the first subscription.
				if (Delegate != _Delegate) {
					Delegate = _Delegate;
				}
				_Delegate._DidReceiveHandlers += value;
			}
			remove {
				if (_Delegate != null) {
					_Delegate._DidReceiveHandlers -= value;
				}
			}
		}
		/// <summary>
		/// Asks the native runtime by class name; ClassExists is therefore false when instances of
		/// the class do not respond to init.
		/// </summary>
		public static bool InstancesRespondToSelector(string selectorName) { return UP_NSObject_instancesRespondToSelector("SKProductsRequest", selectorName); }
		/// <summary>
		/// Returns true if the available iOS version supports this class.
		/// </summary>
		public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
		private SKProductsRequest._SKProductsRequestDelegate _Delegate;
		[DllImport ("__Internal")]
		protected static extern string UP_SKProductsRequest_get_delegate(string objUuid);
		[DllImport ("__Internal")]
		protected static extern void UP_SKProductsRequest_set_delegate(string objUuid, string value);
		[DllImport ("__Internal")]
		protected static extern string UP_SKProductsRequest_alloc_initWithProductIdentifiers_(string className, string productIdentifiers);
		public virtual SKProductsRequestDelegate Delegate {
			get { var result = UP_SKProductsRequest_get_delegate(Uuid); return _ObjectCache._Create(typeof(SKProductsRequestDelegate), result) as SKProductsRequestDelegate; }
			// Null is sent as an empty string in place of a delegate uuid.
			set { UP_SKProductsRequest_set_delegate(Uuid, value == null ? "" : value.Uuid); }
		}
		#endregion  // properties
		#region ctors
		/// <summary>
		/// This constructor should never be subclassed by user code!
		/// </summary>
		public SKProductsRequest(_IosBaseClass._NewHelper helper) : base(helper) {
		}
		/// <summary>
		/// _ObjectCache calls this constructor to wrap an existing native object.
		/// For internal use only! Do not use! Do not subclass!
		/// </summary>
		/// <param name='uuid'>uuid of the native object.</param>
		public SKProductsRequest(_IosBaseClass._NewHelper helper, string uuid) : base(helper) {
			_Init("SKProductsRequest", uuid);
		}
		/// <summary>
		/// Default constructor, which creates a new native object.
		/// </summary>
		public SKProductsRequest() : base(_newHelper) {
			var uuid = UP_NSObject_alloc_init("SKProductsRequest");
			// A null or empty uuid means native allocation produced nothing, so _uuid is left null
			// and _Init is skipped.
			if (uuid != null && uuid.Length > 0) {
				_Init("SKProductsRequest", uuid);
			} else {
				_uuid = null;
			}
		}
		/// <summary>
		/// This constructor calls the plugin initialization method
		/// and should be part of all classes implemented in this plugin.
		/// </summary>
		static SKProductsRequest() { /* plugin init */ global::TELREVIK.iOS.IAP.IAPXT._Init(); }
		#endregion  // ctors
		#region public
		/// <summary>
		/// Returns a configured and initialized request.
		/// </summary>
		public SKProductsRequest(object[] productIdentifiers) : base(_newHelper) {
			var uuid = UP_SKProductsRequest_alloc_initWithProductIdentifiers_("SKProductsRequest", _Serializer._Serialize(productIdentifiers));
			if (uuid != null && uuid.Length > 0) {
				_Init("SKProductsRequest", uuid);
			} else {
				_uuid = null;
			}
		}
		#endregion  // public
		#region inner classes
		/// <summary>
		/// Helper object for DidReceive event.
		/// </summary>
		public class DidReceiveEventArgs : EventArgs {
			/// <summary>
			/// returns native SKProductsResponse
			/// </summary>
			public readonly SKProductsResponse response;
			/// <summary>
			/// For internal use only!
			/// </summary>
			public DidReceiveEventArgs(SKProductsResponse response) {
				this.response = response;
			}
		}  // end of class DidReceiveEventArgs
		/// <summary>
		/// Private class implementing the C# SKProductsRequestDelegate class and handling callbacks.
		/// For internal use only! Do not use!
		/// </summary>
		internal class _SKProductsRequestDelegate : SKProductsRequestDelegate {
			/// <summary>
			/// Stays null until the first subscription, which is why DidReceive checks it before
			/// invoking.
			/// </summary>
			internal EventHandler<DidReceiveEventArgs> _DidReceiveHandlers;
			public _SKProductsRequestDelegate() {
			}
			public override void DidReceive(SKProductsRequest request, SKProductsResponse response) {
				if (_DidReceiveHandlers != null) _DidReceiveHandlers(request, new DidReceiveEventArgs(response));
			}
		}  // end of class _SKProductsRequestDelegate
		#endregion  // inner classes
	}  // end of class SKProductsRequest
	#region standalone functions
	#endregion  // standalone functions
}  // end of namespace
