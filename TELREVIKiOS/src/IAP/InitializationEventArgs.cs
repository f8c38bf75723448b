/*
 * Event data built from a products response, copying its unrecognised identifiers and valid
 * products into typed arrays.
 */
using UnityEngine;
using System;
using System.Linq;


using TELREVIK.iOS.IAP;
using TELREVIK.iOS.Native.StoreKit;

namespace TELREVIK.iOS.IAP {
	public class InitializationEventArgs : EventArgs {
		public readonly string[] invalidIDs;
		public readonly SKProduct[] products;

		public InitializationEventArgs(SKProductsResponse response) {
			// Cast throws if an element has another type.
			invalidIDs = response.invalidProductIdentifiers.Cast<string>().ToArray();
			products = response.products.Cast<SKProduct>().ToArray();
		}
	}

}
