/*
 * Integer transaction states with explicit values; TransactionEventArgs checks for Restored to
 * read the original transaction's payment.
 */
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.StoreKit
{
    public enum SKPaymentTransactionState  : int
    {
        Purchasing = 0,
        Restored = 3,
        Purchased = 1,
        Failed = 2
    }
}
