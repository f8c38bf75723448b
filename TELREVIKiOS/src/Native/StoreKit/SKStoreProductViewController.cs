/*
 * Wraps the native in-app store product page controller. LoadProduct serializes a parameter
 * dictionary, typically keyed by SKStoreProductParameterITunesItemIdentifier, registers the
 * completion block in _CallbackCache under this controller's uuid, and a static trampoline later
 * converts the native result and error and calls the block. Subscribing to DidFinish follows the
 * same lazy private-delegate pattern as SKRequest: one delegate is created, installed natively and
 * collects the handlers, raising DidFinish with the controller as sender when the native side
 * reports completion.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.StoreKit {
	public class SKStoreProductViewController : UIViewController {
		#region constants
		/// <summary>
		/// Key for the parameters dictionary passed to LoadProduct.
		/// </summary>
		public const string SKStoreProductParameterITunesItemIdentifier = "id";
		#endregion  // constants
		#region properties
		public event EventHandler<EventArgs> DidFinish {
			add {
				if (_Delegate == null) {
					_Delegate = new _SKStoreProductViewControllerDelegate();
				}
				// Reads the native delegate each time, so a replaced delegate is reinstalled on
				// the next subscription.
				if (Delegate != _Delegate) {
					Delegate = _Delegate;
				}
				_Delegate._DidFinishHandlers += value;
			}
			remove {
				// The private delegate stays installed after its last handler is removed.
				if (_Delegate != null) {
					_Delegate._DidFinishHandlers -= value;
				}
			}
		}
		public static bool InstancesRespondToSelector(string selectorName) { return UP_NSObject_instancesRespondToSelector("SKStoreProductViewController", selectorName); }
		/// <summary>
		/// Returns true if the available iOS version supports this class.
		/// </summary>
		public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
		private SKStoreProductViewController._SKStoreProductViewControllerDelegate _Delegate;
		[DllImport ("__Internal")]
		protected static extern string UP_SKStoreProductViewController_get_delegate(string objUuid);
		[DllImport ("__Internal")]
		protected static extern void UP_SKStoreProductViewController_set_delegate(string objUuid, string value);
		public virtual SKStoreProductViewControllerDelegate Delegate {
			get { var result = UP_SKStoreProductViewController_get_delegate(Uuid); return _ObjectCache._Create(typeof(SKStoreProductViewControllerDelegate), result) as SKStoreProductViewControllerDelegate; }
			// Null is sent as an empty string instead of a delegate uuid.
			set { UP_SKStoreProductViewController_set_delegate(Uuid, value == null ? "" : value.Uuid); }
		}
		#endregion  // properties
		#region ctors
		/// <summary>
		/// This constructor should never be subclassed by user code!
		/// </summary>
		public SKStoreProductViewController(_IosBaseClass._NewHelper helper) : base(helper) {
		}
		/// <summary>
		/// _ObjectCache calls this constructor to wrap an existing native object.
		/// For internal use only! Do not use! Do not subclass!
		/// </summary>
		/// <param name='uuid'>uuid of the native object.</param>
		public SKStoreProductViewController(_IosBaseClass._NewHelper helper, string uuid) : base(helper) {
			_Init("SKStoreProductViewController", uuid);
		}
		/// <summary>
		/// Default constructor, which creates a new native object.
		/// </summary>
		public SKStoreProductViewController() : base(_newHelper) {
			var uuid = UP_NSObject_alloc_init("SKStoreProductViewController");
			// A null or empty uuid leaves _uuid null and skips _Init.
			if (uuid != null && uuid.Length > 0) {
				_Init("SKStoreProductViewController", uuid);
			} else {
				_uuid = null;
			}
		}
		/// <summary>
		/// This constructor calls the plugin initialization method
		/// and should be part of all classes implemented in this plugin.
		/// </summary>
		static SKStoreProductViewController() { /* plugin init */ global::TELREVIK.iOS.IAP.IAPXT._Init(); }
		#endregion  // ctors
		#region public
		[DllImport ("__Internal")]
		protected static extern void UP_SKStoreProductViewController_loadProductWithParameters_completionBlock_(string objUuid, string parameters, string block);
		/// <summary>
		/// Loads the product described by the parameters, e.g. with the key
		/// SKStoreProductParameterITunesItemIdentifier. The block is called
		/// with the result and an error, if any.
		/// </summary>
		public virtual void LoadProduct(System.Collections.Generic.Dictionary<object, object> parameters, System.Action<bool, NSError> block) {
			// Unlike the delegate handlers, the block is registered with this controller's uuid
			// and a true flag; a null block sends an empty string, so native receives no callback
			// key.
			UP_SKStoreProductViewController_loadProductWithParameters_completionBlock_(Uuid, _Serializer._Serialize(parameters), block == null ? "" : _CallbackCache._Add(_loadProductWithParameters_completionBlock__block_callback, block, Uuid, true));
		}
		private static object _loadProductWithParameters_completionBlock__block_callback(System.Delegate _callbackGeneric, System.Collections.Generic.Dictionary<string, object> args) {
			var block = _callbackGeneric as System.Action<bool, NSError>;
			// Convert.ChangeType accepts any convertible value, so a native 1 or the string True
			// both become true; a missing key throws KeyNotFoundException before the block runs.
			var result = (bool)System.Convert.ChangeType(args["result"], typeof(bool));
			// The error arrives as a uuid string and is rebuilt through _ObjectCache.
			var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
			block(result, error);
			return null;
		}
		#endregion  // public
		#region inner classes
		/// <summary>
		/// Private class implementing the C# SKStoreProductViewControllerDelegate class and handling callbacks.
		/// For internal use only! Do not use!
		/// </summary>
		internal class _SKStoreProductViewControllerDelegate : SKStoreProductViewControllerDelegate {
			/// <summary>
			/// Null until the first DidFinish subscription.
			/// </summary>
			internal EventHandler<EventArgs> _DidFinishHandlers;
			public _SKStoreProductViewControllerDelegate() {
			}
			public override void DidFinish(SKStoreProductViewController viewController) {
				// Passes the controller as sender and EventArgs.Empty, since the callback carries
				// nothing else.
				if (_DidFinishHandlers != null) _DidFinishHandlers(viewController, EventArgs.Empty);
			}
		}  // end of class _SKStoreProductViewControllerDelegate
		#endregion  // inner classes
	}  // end of class SKStoreProductViewController
	#region standalone functions
	#endregion  // standalone functions
}  // end of namespace
