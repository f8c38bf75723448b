/*
 * Wraps an immutable StoreKit payment request that lives in native code and is addressed by the
 * handle string in Uuid. Instances come from the static factories, which ask native code to build
 * a payment from a product or a product identifier and wrap the returned handle via
 * _ObjectCache._Create. The properties only read the product identifier, quantity and attached
 * data back through native getters on every access. SKMutablePayment derives from this type to add
 * setters.
 */
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using System;
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.StoreKit
{
    public class SKPayment: NSObject
    {
        // NATIVE INTERFACE
        [DllImport ("__Internal")]
        protected static extern string UP_SKPayment_paymentWithProduct_ ( string product );
        [DllImport ("__Internal")]
        protected static extern string UP_SKPayment_paymentWithProductIdentifier_ ( string identifier );
        [DllImport ("__Internal")]
        protected static extern string UP_SKPayment_get_productIdentifier ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern int UP_SKPayment_get_quantity ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern string UP_SKPayment_get_requestData ( string objUuid );
        public SKPayment(_IosBaseClass._NewHelper helper): base(helper)
        {
        }
        public SKPayment(_IosBaseClass._NewHelper helper, string uuid): base(helper)
        {
            this._Init("SKPayment", uuid);
        }
        /// <summary>
        /// A null or empty handle from native allocation leaves _uuid null, so the wrapper is not
        /// bound to a native object.
        /// </summary>
        public SKPayment(): base(_IosBaseClass._newHelper)
        {
            string uuid = _IosBaseClass.UP_NSObject_alloc_init("SKPayment");
            if(uuid != null && uuid.Length > 0)
                this._Init("SKPayment", uuid);
            else
                _uuid = null;
        }
        static SKPayment()
        {
            TELREVIK.iOS.IAP.IAPXT._Init();
        }

        public static bool InstancesRespondToSelector(string selectorName)
        {
            return UP_NSObject_instancesRespondToSelector("SKPayment", selectorName);
        }
        static public bool ClassExists { get { return InstancesRespondToSelector("init"); } }
        public static SKPayment Payment(SKProduct product)
        {
            // A null product is passed across as an empty string rather than null, and the as cast
            // yields null if _Create returns anything other than an SKPayment.
            string tempUuid = UP_SKPayment_paymentWithProduct_(((object)product) == null ? "" : product.Uuid);
            return _ObjectCache._Create(typeof(SKPayment), tempUuid) as SKPayment;
        }

        public static SKPayment Payment(String identifier)
        {
            string tempUuid = UP_SKPayment_paymentWithProductIdentifier_(identifier);
            return _ObjectCache._Create(typeof(SKPayment), tempUuid) as SKPayment;
        }

        public virtual String productIdentifier
        {
            get
            {
                return UP_SKPayment_get_productIdentifier(this.Uuid);
            }
        }
        
        public virtual Int32 quantity
        {
            get
            {
                return UP_SKPayment_get_quantity(this.Uuid);
            }
        }
        
        public virtual NSData requestData
        {
            get
            {
                string tempUuid = UP_SKPayment_get_requestData(this.Uuid);
                // Attached data comes back as a handle and is wrapped as NSData; a null result
                // from _Create yields null here.
                return _ObjectCache._Create(typeof(NSData), tempUuid) as NSData;
            }
        }
    }
}
