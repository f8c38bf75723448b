#if !UNITY_EDITOR

using System;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.StoreKit;
using System.Linq;

namespace TELREVIK.iOS.IAP
{
    public class TransactionEventArgs : EventArgs
    {
        public readonly string productID;
        public readonly int quantity;
        public readonly NSError error;
        public readonly bool hasDownloads = false;

        public TransactionEventArgs(SKPaymentTransaction transaction, NSError error = null)
        {
            try
            {
                hasDownloads = (transaction.downloads != null);
            }
            catch (Exception)
            {
                // sometimes this property doesn't exist even if iOS version supports it
            }
            
            if (error != null)
            {
                this.error = error;
            }
            else
            {
                this.error = transaction.error;
            }

            if (transaction.transactionState == SKPaymentTransactionState.Restored && transaction.originalTransaction != null)
            {
                transaction = transaction.originalTransaction;
            }
            
            productID = transaction.payment.productIdentifier;
            quantity = transaction.payment.quantity;
        }
    }

    public class DownloadEventArgs : EventArgs
    {
        public readonly SKDownload[] downloads;

        public DownloadEventArgs(object[] downloads)
        {
            this.downloads = downloads.Cast<SKDownload>().ToArray();
        }
    }
}

namespace TELREVIK.iOS.Native.StoreKit
{
    public static class StoreKitConstants
    {
        public const string SKErrorDomain = "SKErrorDomain";
    }
}
#endif
