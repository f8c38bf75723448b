/*
 * Shared, lazily created products-request delegate that forwards every response it receives to
 * IAPXT._OnProductResponse.
 */
using TELREVIK.iOS.Native.StoreKit;
using TELREVIK.iOS.IAP;

namespace TELREVIK.iOS.IAP.Helpers {
	internal class ProductsRequestDelegate : SKProductsRequestDelegate {
		private static ProductsRequestDelegate _instance;

		public ProductsRequestDelegate() {
		}

		/// <summary>
		/// Created on first access without locking; later reads return the same instance.
		/// </summary>
		public static ProductsRequestDelegate instance {
			get {
				if (_instance == null) {
					_instance = new ProductsRequestDelegate();
				}
				return _instance;
			}
		}

		public override void DidReceive(SKProductsRequest request, SKProductsResponse response) {
			IAPXT._OnProductResponse(response);
		}


	}

}
