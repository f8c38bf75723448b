/*
 * Reads the state of a StoreKit content download that lives in native code and is addressed by the
 * handle string in Uuid. Each property calls its own native getter with that handle on every read,
 * so the wrapper stores no values and repeated reads can differ while a download runs. Getters
 * whose native result is an object (URL, error, transaction) receive another handle and turn it
 * into a managed wrapper through _ObjectCache._Create. A wrapper is either bound to an existing
 * handle by the helper constructors or backed by a new native instance from the parameterless
 * constructor.
 */
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using System;
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.StoreKit
{
    public class SKDownload: NSObject
    {
        /// <summary>
        /// Matches StoreKit's value for a remaining time that cannot be estimated, so a
        /// timeRemaining of -1 means no estimate rather than a negative duration.
        /// </summary>
        public const double TimeRemainingUnknown = -1;
        
        // NATIVE INTERFACE
        [DllImport ("__Internal")]
        protected static extern string UP_SKDownload_get_contentIdentifier ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern long UP_SKDownload_get_contentLength ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern string UP_SKDownload_get_contentURL ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern string UP_SKDownload_get_contentVersion ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern int UP_SKDownload_get_downloadState ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern string UP_SKDownload_get_error ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern float UP_SKDownload_get_progress ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern double UP_SKDownload_get_timeRemaining ( string objUuid );
        [DllImport ("__Internal")]
        protected static extern string UP_SKDownload_get_transaction ( string objUuid );
        public SKDownload(_IosBaseClass._NewHelper helper): base(helper)
        {
        }
        /// <summary>
        /// Binds the wrapper to an already existing native object under the class name "SKDownload"
        /// instead of allocating one.
        /// </summary>
        public SKDownload(_IosBaseClass._NewHelper helper, string uuid): base(helper)
        {
            this._Init("SKDownload", uuid);
        }
        /// <summary>
        /// A null or empty handle from UP_NSObject_alloc_init skips _Init and leaves _uuid null, so
        /// the wrapper is not bound to any native object.
        /// </summary>
        public SKDownload(): base(_IosBaseClass._newHelper)
        {
            string uuid = _IosBaseClass.UP_NSObject_alloc_init("SKDownload");
            if(uuid != null && uuid.Length > 0)
                this._Init("SKDownload", uuid);
            else
                _uuid = null;
        }
        /// <summary>
        /// Runs once, before the type is first used, so IAPXT._Init is called before any native
        /// getter below.
        /// </summary>
        static SKDownload()
        {
            TELREVIK.iOS.IAP.IAPXT._Init();
        }

        public static bool InstancesRespondToSelector(string selectorName)
        {
            return UP_NSObject_instancesRespondToSelector("SKDownload", selectorName);
        }
        static public bool ClassExists { get { return InstancesRespondToSelector("init"); } }
        public virtual String contentIdentifier
        {
            get
            {
                return UP_SKDownload_get_contentIdentifier(this.Uuid);
            }
        }
        
        public virtual Int64 contentLength
        {
            get
            {
                return UP_SKDownload_get_contentLength(this.Uuid);
            }
        }
        
        public virtual NSURL contentURL
        {
            get
            {
                string tempUuid = UP_SKDownload_get_contentURL(this.Uuid);
                // The as cast gives null whenever _Create returns null or an object that is not an
                // NSURL; the error and transaction getters follow the same pattern.
                return _ObjectCache._Create(typeof(NSURL), tempUuid) as NSURL;
            }
        }
        
        public virtual String contentVersion
        {
            get
            {
                return UP_SKDownload_get_contentVersion(this.Uuid);
            }
        }
        
        public virtual SKDownloadState downloadState
        {
            get
            {
                // The native integer is cast straight to the enum without a range check, so a
                // value with no named member comes through as that raw number.
                int tempResult = UP_SKDownload_get_downloadState(this.Uuid);
                return (SKDownloadState)tempResult;
            }
        }
        
        public virtual NSError error
        {
            get
            {
                string tempUuid = UP_SKDownload_get_error(this.Uuid);
                return _ObjectCache._Create(typeof(NSError), tempUuid) as NSError;
            }
        }
        
        public virtual Single progress
        {
            get
            {
                return UP_SKDownload_get_progress(this.Uuid);
            }
        }
        
        public virtual double timeRemaining
        {
            get
            {
                return UP_SKDownload_get_timeRemaining(this.Uuid);
            }
        }
        
        public virtual SKPaymentTransaction transaction
        {
            get
            {
                string tempUuid = UP_SKDownload_get_transaction(this.Uuid);
                return _ObjectCache._Create(typeof(SKPaymentTransaction), tempUuid) as SKPaymentTransaction;
            }
        }
    }
}
