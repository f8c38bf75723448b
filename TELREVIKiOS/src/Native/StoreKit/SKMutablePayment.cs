/*
 * Creates and edits a StoreKit payment request held in native code and addressed by the handle
 * string in Uuid. Unlike the base SKPayment, each property also has a setter that calls the native
 * setter with the handle, so the wrapper keeps no copy of the values and a later read returns
 * whatever native code holds. The static Payment factories ask native code to build a payment from
 * a product or a product identifier and wrap the returned handle with _ObjectCache._Create. The
 * type initialiser calls IAPXT._Init once before any of this runs.
 */
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using System;
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.StoreKit
{
    /* A mutable version of SKPayment. */
    public class SKMutablePayment: SKPayment
    {
        // NATIVE INTERFACE
        [DllImport ("__Internal")]
        protected static extern string UP_SKMutablePayment_get_productIdentifier ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern void UP_SKMutablePayment_set_productIdentifier ( string objUuid, string value );
        [DllImport ("__Internal")]
        protected static extern int UP_SKMutablePayment_get_quantity ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern void UP_SKMutablePayment_set_quantity ( string objUuid, int value );
        [DllImport ("__Internal")]
        protected static extern string UP_SKMutablePayment_get_requestData ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern void UP_SKMutablePayment_set_requestData ( string objUuid, string value );
        [DllImport ("__Internal")]
        protected static extern string UP_SKMutablePayment_paymentWithProductIdentifier_ ( string identifier );
        [DllImport ("__Internal")]
        protected static extern string UP_SKMutablePayment_paymentWithProduct_ ( string product );
        public SKMutablePayment(_IosBaseClass._NewHelper helper): base(helper)
        {
        }
        public SKMutablePayment(_IosBaseClass._NewHelper helper, string uuid): base(helper)
        {
            this._Init("SKMutablePayment", uuid);
        }
        /// <summary>
        /// Same allocation pattern as the other wrappers: a null or empty handle from
        /// UP_NSObject_alloc_init leaves _uuid null instead of binding it.
        /// </summary>
        public SKMutablePayment(): base(_IosBaseClass._newHelper)
        {
            string uuid = _IosBaseClass.UP_NSObject_alloc_init("SKMutablePayment");
            if(uuid != null && uuid.Length > 0)
                this._Init("SKMutablePayment", uuid);
            else
                _uuid = null;
        }
        static SKMutablePayment()
        {
            TELREVIK.iOS.IAP.IAPXT._Init();
        }

        public static bool InstancesRespondToSelector(string selectorName)
        {
            return UP_NSObject_instancesRespondToSelector("SKMutablePayment", selectorName);
        }
        static public bool ClassExists { get { return InstancesRespondToSelector("init"); } }
        /// <summary>
        /// The identifier is passed to native code unchanged, null included; the result is null
        /// when _Create gives back no SKMutablePayment.
        /// </summary>
        public static SKMutablePayment Payment(String identifier)
        {
            string tempUuid = UP_SKMutablePayment_paymentWithProductIdentifier_(identifier);
            return _ObjectCache._Create(typeof(SKMutablePayment), tempUuid) as SKMutablePayment;
        }

        public static SKMutablePayment Payment(SKProduct product)
        {
            // A null product is sent as an empty handle string rather than null.
            string tempUuid = UP_SKMutablePayment_paymentWithProduct_(((object)product) == null ? "" : product.Uuid);
            return _ObjectCache._Create(typeof(SKMutablePayment), tempUuid) as SKMutablePayment;
        }

        public virtual String productIdentifier
        {
            get
            {
                return UP_SKMutablePayment_get_productIdentifier(this.Uuid);
            }
            set
            {
                UP_SKMutablePayment_set_productIdentifier(this.Uuid, value);
            }
        }
        
        public virtual Int32 quantity
        {
            get
            {
                return UP_SKMutablePayment_get_quantity(this.Uuid);
            }
            set
            {
                // The value goes to native code unchecked; zero or a negative count is not
                // rejected here.
                UP_SKMutablePayment_set_quantity(this.Uuid, value);
            }
        }
        
        public virtual NSData requestData
        {
            get
            {
                string tempUuid = UP_SKMutablePayment_get_requestData(this.Uuid);
                return _ObjectCache._Create(typeof(NSData), tempUuid) as NSData;
            }
            set
            {
                // Clearing the attached data with null sends an empty handle string, the same
                // convention Payment(SKProduct) uses for a null product.
                UP_SKMutablePayment_set_requestData(this.Uuid, (value == null) ? "" : value.Uuid);
            }
        }
    }
}
