/*
 * The UIKit classes the binding draws with: the application's key window and root view
 * controller, views with their frame, colour and hierarchy, a label and an activity indicator, and
 * presenting and dismissing view controllers. Frames cross as "x,y,width,height".
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using UnityEngine;

namespace TELREVIK.iOS.Native.UIKit {
	public enum NSTextAlignment {
		Left = 0,
		Center = 1,
		Right = 2
	}

	public enum UIActivityIndicatorViewStyle {
		WhiteLarge = 0,
		White = 1,
		Gray = 2
	}

	/// <summary>
	/// Each factory call allocates a fresh native UIColor and sets its name key; no instance is
	/// shared between calls.
	/// </summary>
	public class UIColor : NSObject {
		private UIColor(string name) : base(_newHelper) {
			_Alloc("UIColor");
			_SetValue("name", name);
		}
		public static UIColor BlackColor() { return new UIColor("black"); }
		public static UIColor ClearColor() { return new UIColor("clear"); }
		public static UIColor WhiteColor() { return new UIColor("white"); }
	}

	public class UIView : NSObject {
		public UIView(_NewHelper helper) : base(helper) {
		}
		public UIView(_NewHelper helper, string uuid) : base(helper) {
			_Init("UIView", uuid);
		}
		/// <summary>
		/// The native view is allocated first, because the frame setter needs its uuid.
		/// </summary>
		public UIView(Rect frame) : base(_newHelper) {
			_Alloc("UIView");
			this.frame = frame;
		}
		public Rect frame {
			get {
				// The text is parsed with the invariant culture, so a comma-decimal locale cannot
				// break the numbers: "10,20,100,50" gives Rect(10, 20, 100, 50). Fewer than four
				// parts throws IndexOutOfRangeException.
				float[] f = _ValueForKey("frame").Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
				return new Rect(f[0], f[1], f[2], f[3]);
			}
			// Written in the same order and culture as the getter reads, e.g. Rect(0, 0, 37.5, 37)
			// becomes "0,0,37.5,37".
			set { _SetValue("frame", string.Join(",", new[] { value.x, value.y, value.width, value.height }.Select(v => v.ToString(CultureInfo.InvariantCulture)))); }
		}
		public Rect bounds {
			// The origin is zeroed and the size kept, e.g. frame (10, 20, 100, 50) gives (0, 0,
			// 100, 50); each read makes one native call.
			get { Rect f = frame; return new Rect(0, 0, f.width, f.height); }
		}
		public float alpha {
			set { _SetValue("alpha", value.ToString(CultureInfo.InvariantCulture)); }
		}
		public UIColor backgroundColor {
			// A null colour sends "" in place of a uuid.
			set { _SetValue("backgroundColor", value == null ? "" : value.Uuid); }
		}
		public UIView superview {
			// Resolved through the cache: an empty uuid gives null, and a uuid wrapped earlier
			// returns that wrapper even if it is a subclass such as UIWindow.
			get { return _ObjectCache._Create(typeof(UIView), _ValueForKey("superview")) as UIView; }
		}
		public void AddSubview(UIView view) {
			// The subview crosses by its uuid, so a null view throws NullReferenceException here.
			_Perform("addSubview:", view.Uuid);
		}
		public void RemoveFromSuperview() {
			_Perform("removeFromSuperview", null);
		}
	}

	public class UIWindow : UIView {
		public UIWindow(_NewHelper helper, string uuid) : base(helper) {
			_Init("UIWindow", uuid);
		}
		public UIViewController rootViewController {
			get { return _ObjectCache._Create(typeof(UIViewController), _ValueForKey("rootViewController")) as UIViewController; }
		}
	}

	public class UILabel : UIView {
		public UILabel(Rect frame) : base(_newHelper) {
			_Alloc("UILabel");
			this.frame = frame;
		}
		public string text {
			set { _SetValue("text", value); }
		}
		public NSTextAlignment textAlignment {
			// The enum crosses as its integer, e.g. Center is sent as "1".
			set { _SetValue("textAlignment", ((int)value).ToString()); }
		}
		public UIColor textColor {
			set { _SetValue("textColor", value == null ? "" : value.Uuid); }
		}
		public int numberOfLines {
			set { _SetValue("numberOfLines", value.ToString()); }
		}
	}

	public class UIActivityIndicatorView : UIView {
		/// <summary>
		/// The large indicator is 37 points square.
		/// </summary>
		public UIActivityIndicatorView(UIActivityIndicatorViewStyle style) : base(_newHelper) {
			_Alloc("UIActivityIndicatorView");
			frame = new Rect(0, 0, 37, 37);
		}
		public bool hidesWhenStopped {
			// The bool crosses as "1" or "0".
			set { _SetValue("hidesWhenStopped", value ? "1" : "0"); }
		}
		public void StartAnimating() {
			_Perform("startAnimating", null);
		}
		public void StopAnimating() {
			_Perform("stopAnimating", null);
		}
	}

	public class UIViewController : NSObject {
		public UIViewController(_NewHelper helper) : base(helper) {
		}
		public UIViewController(_NewHelper helper, string uuid) : base(helper) {
			_Init("UIViewController", uuid);
		}
		public UIView view {
			get { return _ObjectCache._Create(typeof(UIView), _ValueForKey("view")) as UIView; }
		}
		public UIViewController presentingViewController {
			get { return _ObjectCache._Create(typeof(UIViewController), _ValueForKey("presentingViewController")) as UIViewController; }
		}
		public void PresentViewController(UIViewController viewController, bool animated) {
			// The presented controller crosses by its uuid.
			_Perform("presentViewController:", viewController.Uuid);
		}
		/// <summary>
		/// Dismisses the view controller this one presents; the completion runs after.
		/// </summary>
		public void DismissViewController(bool animated, Action completion) {
			// With a completion, a one-shot callback keyed under this controller's uuid is
			// registered and its key is sent; native code can call it once, and then the entry is
			// dropped. Without a completion, "" is sent.
			_Perform("dismissViewController:", completion == null ? "" : _CallbackCache._Add(_dismiss_completion_callback, completion, Uuid, true));
		}
		/// <summary>
		/// The trampoline ignores the arguments and casts the stored delegate back to Action; any
		/// exception it throws is logged by _CallbackCache._Invoke.
		/// </summary>
		private static object _dismiss_completion_callback(Delegate completion, System.Collections.Generic.Dictionary<string, object> args) {
			((Action)completion)();
			return null;
		}
	}

	public class UIApplication : NSObject {
		[DllImport ("__Internal")]
		private static extern string UP_UIApplication_sharedApplication();

		public UIApplication(_NewHelper helper, string uuid) : base(helper) {
			_Init("UIApplication", uuid);
		}
		public static UIApplication SharedApplication() {
			// The native side is asked for the uuid on every call, but the cache returns the same
			// wrapper as long as that uuid stays the same.
			return _ObjectCache._Create(typeof(UIApplication), UP_UIApplication_sharedApplication()) as UIApplication;
		}
		public UIWindow keyWindow {
			// Null when native code sends an empty uuid.
			get { return _ObjectCache._Create(typeof(UIWindow), _ValueForKey("keyWindow")) as UIWindow; }
		}
	}
}
