#if !UNITY_EDITOR

using TELREVIK.iOS.Native.StoreKit;

namespace TELREVIK.iOS.IAP.Helpers
{
	class StoreProductViewControllerDelegate : SKStoreProductViewControllerDelegate
	{
        private static StoreProductViewControllerDelegate _instance;

        public StoreProductViewControllerDelegate() : base()
        {
        }

        public static StoreProductViewControllerDelegate instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new StoreProductViewControllerDelegate();
                }
                return _instance;
            }
        }

        public override void DidFinish(SKStoreProductViewController viewController)
        {
            viewController.presentingViewController.DismissViewController(true, null);
        }
	}
}

#endif
