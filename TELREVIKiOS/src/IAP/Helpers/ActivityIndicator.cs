/*
 * Shows a dimmed full-screen overlay with a spinning indicator and a text label on top of the
 * game's root view, building it once and reusing it for later Show calls until Hide removes it.
 */
using TELREVIK.iOS.IAP;
using TELREVIK.iOS.Native.UIKit;
using UnityEngine;

namespace TELREVIK.iOS.IAP.Helpers {
	internal class ActivityIndicator {

		private UIView _activityView = null;
		private UIActivityIndicatorView _activityIndicator = null;
		private TELREVIK.iOS.Native.UIKit.UILabel _activityLabel = null;

		public ActivityIndicator() {
		}
		
		public void Show(string text) {
			// Uses the root view controller's view when there is one, else the key window itself.
			UIView parentView;
			if (UIApplication.SharedApplication().keyWindow.rootViewController != null
				&& UIApplication.SharedApplication().keyWindow.rootViewController.view != null) {
				parentView = UIApplication.SharedApplication().keyWindow.rootViewController.view;
			} else {
				parentView = UIApplication.SharedApplication().keyWindow;
			}
			
			Rect viewBounds = parentView.bounds;

			if (_activityView == null) {
				_activityView = new UIView(viewBounds);
				_activityView.alpha = 0.8f;
				_activityView.backgroundColor = UIColor.BlackColor();
				
				_activityIndicator = new UIActivityIndicatorView(UIActivityIndicatorViewStyle.WhiteLarge);
				_activityIndicator.hidesWhenStopped = false;
				_activityView.AddSubview(_activityIndicator);
				
				_activityLabel = new TELREVIK.iOS.Native.UIKit.UILabel(viewBounds);
				_activityLabel.textAlignment = NSTextAlignment.Center;
				_activityLabel.backgroundColor = UIColor.ClearColor();
				_activityLabel.textColor = UIColor.WhiteColor();
				_activityLabel.numberOfLines = 2;
				_activityView.AddSubview(_activityLabel);
			}
			
			_activityView.frame = viewBounds;
			Rect aiFrame = _activityIndicator.frame;
			// Centres the indicator and places a label twice its height directly below it; with
			// bounds 400×600 and a 40×40 indicator, the indicator sits at (180, 280) and the label
			// spans y 320 to 400.
			aiFrame.x = viewBounds.width / 2 - (aiFrame.width / 2);
			aiFrame.y = viewBounds.height / 2 - (aiFrame.height / 2);
			_activityIndicator.frame = aiFrame;
			Rect labelFrame = new Rect(0, aiFrame.yMax, viewBounds.width, aiFrame.height * 2);
			_activityLabel.frame = labelFrame;
			_activityLabel.text = text;
			
			// Attaching only when detached lets repeated Show calls update the text and layout
			// without stacking overlays.
			if (_activityView.superview == null) {
				_activityIndicator.StartAnimating();
				parentView.AddSubview(_activityView);
			}
			
		}
		
		public void Hide() {
			// Does nothing if Show never ran or the overlay is already removed.
			if (_activityView != null
				&& _activityView.superview != null) {
				_activityView.RemoveFromSuperview();
				_activityIndicator.StopAnimating();
			}
		}
	}
}
