/*
 * Integer StoreKit error codes; ClientInvalid is declared last but holds the value one.
 */
namespace TELREVIK.iOS.Native.StoreKit
{
	public enum SKError : int
	{
		Unknown = 0,
		PaymentCancelled = 2,
		PaymentInvalid = 3,
		PaymentNotAllowed = 4,
		StoreProductNotAvailable = 5,
		ClientInvalid = 1
	}
}
