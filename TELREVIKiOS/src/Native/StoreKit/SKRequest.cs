/*
 * Base wrapper for a native StoreKit request: Start and Cancel forward to the native object by
 * uuid, and results come back asynchronously through a delegate. Subscribing to DidFail or
 * DidFinish lazily creates a single private delegate shared by both events, makes it the native
 * delegate if it is not already, and adds the handler to that event's list. The private delegate
 * overrides both optional callbacks, so the native side delivers failure and completion, which it
 * turns into the two events.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.StoreKit {
	public class SKRequest : NSObject {
		#region properties
		public event EventHandler<DidFailEventArgs> DidFail {
			add {
				if (_Delegate == null) {
					_Delegate = new _SKRequestDelegate();
				}
				// Re-checked on every subscription because the getter reads the native delegate,
				// so an outside change is undone here.
				if (Delegate != _Delegate) {
					Delegate = _Delegate;
				}
				_Delegate._DidFailHandlers += value;
			}
			// Removal leaves the delegate installed; with both lists empty the callbacks still
			// arrive and are simply dropped.
			remove {
				if (_Delegate != null) {
					_Delegate._DidFailHandlers -= value;
				}
			}
		}
		public event EventHandler<EventArgs> DidFinish {
			add {
				if (_Delegate == null) {
					_Delegate = new _SKRequestDelegate();
				}
				if (Delegate != _Delegate) {
					Delegate = _Delegate;
				}
				_Delegate._DidFinishHandlers += value;
			}
			remove {
				if (_Delegate != null) {
					_Delegate._DidFinishHandlers -= value;
				}
			}
		}
		public static bool InstancesRespondToSelector(string selectorName) { return UP_NSObject_instancesRespondToSelector("SKRequest", selectorName); }
		/// <summary>
		/// Returns true if the available iOS version supports this class.
		/// </summary>
		public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
		/// <summary>
		/// Shared by DidFail and DidFinish, so both events are served by one native delegate.
		/// </summary>
		private SKRequest._SKRequestDelegate _Delegate;
		[DllImport ("__Internal")]
		protected static extern string UP_SKRequest_get_delegate(string objUuid);
		[DllImport ("__Internal")]
		protected static extern void UP_SKRequest_set_delegate(string objUuid, string value);
		public virtual SKRequestDelegate Delegate {
			get { var result = UP_SKRequest_get_delegate(Uuid); return _ObjectCache._Create(typeof(SKRequestDelegate), result) as SKRequestDelegate; }
			// Null is sent as an empty string instead of a uuid.
			set { UP_SKRequest_set_delegate(Uuid, value == null ? "" : value.Uuid); }
		}
		#endregion  // properties
		#region ctors
		/// <summary>
		/// This constructor should never be subclassed by user code!
		/// </summary>
		public SKRequest(_IosBaseClass._NewHelper helper) : base(helper) {
		}
		/// <summary>
		/// _ObjectCache calls this constructor to wrap an existing native object.
		/// For internal use only! Do not use! Do not subclass!
		/// </summary>
		/// <param name='uuid'>uuid of the native object.</param>
		public SKRequest(_IosBaseClass._NewHelper helper, string uuid) : base(helper) {
			_Init("SKRequest", uuid);
		}
		/// <summary>
		/// Default constructor, which creates a new native object.
		/// </summary>
		public SKRequest() : base(_newHelper) {
			var uuid = UP_NSObject_alloc_init("SKRequest");
			// A null or empty uuid leaves _uuid null and skips _Init.
			if (uuid != null && uuid.Length > 0) {
				_Init("SKRequest", uuid);
			} else {
				_uuid = null;
			}
		}
		/// <summary>
		/// This constructor calls the plugin initialization method
		/// and should be part of all classes implemented in this plugin.
		/// </summary>
		static SKRequest() { /* plugin init */ global::TELREVIK.iOS.IAP.IAPXT._Init(); }
		#endregion  // ctors
		#region public
		[DllImport ("__Internal")]
		protected static extern void UP_SKRequest_cancel(string objUuid);
		[DllImport ("__Internal")]
		protected static extern void UP_SKRequest_start(string objUuid);
		/// <summary>
		/// Aborts the request, if possible. Any outstanding replies will be ignored.
		/// </summary>
		public virtual void Cancel() {
			UP_SKRequest_cancel(Uuid);
		}
		/// <summary>
		/// Starts the request.
		/// </summary>
		public virtual void Start() {
			// Attach event handlers before this call so the native delegate is in place when
			// callbacks arrive.
			UP_SKRequest_start(Uuid);
		}
		#endregion  // public
		#region inner classes
		/// <summary>
		/// Helper object for DidFail event.
		/// </summary>
		public class DidFailEventArgs : EventArgs {
			/// <summary>
			/// returns native NSError
			/// </summary>
			public readonly NSError error;
			/// <summary>
			/// For internal use only!
			/// </summary>
			public DidFailEventArgs(NSError error) {
				this.error = error;
			}
		}  // end of class DidFailEventArgs
		/// <summary>
		/// Private class implementing the C# SKRequestDelegate class and handling callbacks.
		/// For internal use only! Do not use!
		/// </summary>
		internal class _SKRequestDelegate : SKRequestDelegate {
			internal EventHandler<DidFailEventArgs> _DidFailHandlers;
			internal EventHandler<EventArgs> _DidFinishHandlers;
			public _SKRequestDelegate() {
			}
			public override void DidFail(SKRequest request, NSError error) {
				// Builds a new DidFailEventArgs per call and passes the request as sender; with no
				// subscribers nothing is raised.
				if (_DidFailHandlers != null) _DidFailHandlers(request, new DidFailEventArgs(error));
			}
			public override void DidFinish(SKRequest request) {
				// Raised with EventArgs.Empty since completion carries no data beyond the request.
				if (_DidFinishHandlers != null) _DidFinishHandlers(request, EventArgs.Empty);
			}
		}  // end of class _SKRequestDelegate
		#endregion  // inner classes
	}  // end of class SKRequest
	#region standalone functions
	#endregion  // standalone functions
}  // end of namespace
