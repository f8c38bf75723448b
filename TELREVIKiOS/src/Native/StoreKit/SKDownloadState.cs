/*
 * Integer download states; the members after Waiting take the values one to five in declared
 * order.
 */
using System.Security;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.StoreKit
{
	public enum SKDownloadState : int
	{
		Waiting = 0,
		Active,
		Paused,
		Finished,
		Failed,
		Cancelled
	}
}
