using System;
using TELREVIK.iOS.Native.Foundation;
using UnityEngine;

namespace TELREVIK.Core {
	public static class CoreXT {
		/// <summary>
		/// Whether the game runs on an iOS device, where the native side is there.
		/// </summary>
		public static bool IsDevice {
			get { return Application.platform == RuntimePlatform.IPhonePlayer; }
		}
	}

	/// <summary>
	/// A native error, as an event's data.
	/// </summary>
	public class TELREVIKErrorEventArgs : EventArgs {
		public readonly string domain;
		public readonly long code;
		public readonly string description;

		public TELREVIKErrorEventArgs(NSError error) {
			domain = error.domain;
			code = error.code;
			description = error.LocalizedDescription();
		}
	}
}
