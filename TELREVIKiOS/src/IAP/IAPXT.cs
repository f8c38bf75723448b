/*
 * The in-app purchase API the game calls: Init asks the store for the products, Buy puts a
 * payment on the default queue, and the events tell how each turned out. Native code reaches C#
 * through the one dispatcher _Init registers; every wrapper's static constructor calls it.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.IAP.Helpers;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.StoreKit;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.IAP {
	public static class IAPXT {
		public static event EventHandler<InitializationEventArgs> InitializationCompleted;
		public static event EventHandler<InitializationEventArgs> InitializationFailed;
		public static event EventHandler<TransactionEventArgs> TransactionCompleted;
		public static event EventHandler<TransactionEventArgs> TransactionFailed;
		public static event EventHandler<DownloadEventArgs> DownloadUpdated;
		public static event EventHandler<EventArgs> RestorationCompleted;
		public static event EventHandler<TELREVIKErrorEventArgs> RestorationFailed;

		private delegate void _Dispatcher(string key, string args);
		[DllImport ("__Internal")]
		private static extern void UP_Internals_setCallback(_Dispatcher dispatcher);
		private static _Dispatcher _dispatcher;
		private static _TransactionObserver _observer;
		private static readonly ActivityIndicator _indicator = new ActivityIndicator();

		/// <summary>
		/// Registers the dispatcher of native callbacks, once.
		/// </summary>
		public static void _Init() {
			if (_dispatcher == null) {
				_dispatcher = _CallbackCache._Invoke;
				UP_Internals_setCallback(_dispatcher);
			}
		}

		/// <summary>
		/// Asks the store for the products; InitializationCompleted follows when it knows them all,
		/// InitializationFailed when some are invalid. The transaction observer joins the default
		/// queue the first time.
		/// </summary>
		public static void Init(string[] productIDs) {
			_Init();
			if (_observer == null) {
				_observer = new _TransactionObserver();
				SKPaymentQueue.DefaultQueue().AddTransactionObserver(_observer);
			}
			SKProductsRequest request = new SKProductsRequest(productIDs);
			request.Delegate = ProductsRequestDelegate.instance;
			request.Start();
		}

		internal static void _OnProductResponse(SKProductsResponse response) {
			InitializationEventArgs e = new InitializationEventArgs(response);
			EventHandler<InitializationEventArgs> handler = e.invalidIDs.Length == 0 ? InitializationCompleted : InitializationFailed;
			if (handler != null) {
				handler(null, e);
			}
		}

		/// <summary>
		/// Puts a payment for the product on the default queue, with the activity indicator up
		/// until its transaction ends.
		/// </summary>
		public static void Buy(string productID, int quantity) {
			SKMutablePayment payment = SKMutablePayment.Payment(productID);
			payment.quantity = quantity;
			_indicator.Show("购买中...");
			SKPaymentQueue.DefaultQueue().AddPayment(payment);
		}

		/// <summary>
		/// Opens the store's page of a product over the game; it is dismissed when closed.
		/// </summary>
		public static void ShowProductView(string iTunesID) {
			SKStoreProductViewController viewController = new SKStoreProductViewController();
			viewController.Delegate = StoreProductViewControllerDelegate.instance;
			var parameters = new System.Collections.Generic.Dictionary<object, object> {
				{ SKStoreProductViewController.SKStoreProductParameterITunesItemIdentifier, iTunesID } };
			viewController.LoadProduct(parameters, (result, error) => {
				if (result) {
					UIApplication.SharedApplication().keyWindow.rootViewController.PresentViewController(viewController, true);
				}
			});
		}

		private class _TransactionObserver : SKPaymentTransactionObserver {
			public override void UpdatedTransactions(SKPaymentQueue queue, object[] transactions) {
				foreach (SKPaymentTransaction transaction in transactions) {
					EventHandler<TransactionEventArgs> handler;
					switch (transaction.transactionState) {
						case SKPaymentTransactionState.Purchased:
						case SKPaymentTransactionState.Restored:
							handler = TransactionCompleted;
							break;
						case SKPaymentTransactionState.Failed:
							handler = TransactionFailed;
							break;
						default:
							continue;
					}
					_indicator.Hide();
					if (handler != null) {
						handler(null, new TransactionEventArgs(transaction));
					}
					queue.FinishTransaction(transaction);
				}
			}
			public override void UpdatedDownloads(SKPaymentQueue queue, object[] downloads) {
				if (DownloadUpdated != null) {
					DownloadUpdated(null, new DownloadEventArgs(downloads));
				}
			}
			public override void RestoreCompletedTransactionsFinished(SKPaymentQueue queue) {
				if (RestorationCompleted != null) {
					RestorationCompleted(null, EventArgs.Empty);
				}
			}
			public override void RestoreCompletedTransactionsFailed(SKPaymentQueue queue, NSError error) {
				if (RestorationFailed != null) {
					RestorationFailed(null, new TELREVIKErrorEventArgs(error));
				}
			}
		}
	}
}
