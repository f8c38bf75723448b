/*
 * Wraps native StoreKit objects (the payment queue, transactions, transaction observers and
 * products) so managed code can use them. Each wrapper holds a string Uuid that names its native
 * counterpart, and every member calls an "__Internal" native entry point with that Uuid. Object
 * arguments go to native code as their Uuid strings, or as an empty string for null; arrays go
 * through _Serializer, and returned objects are rebuilt from a Uuid by _ObjectCache._Create. Each
 * class's static constructor runs IAPXT._Init before any of its members are used. Events flow the
 * other way through observers: overridden observer methods are registered as callbacks in
 * _CallbackCache, and native code invokes static callback methods that turn a dictionary of
 * arguments back into wrappers before calling the override.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.IAP;
namespace TELREVIK.iOS.Native.StoreKit {
/// <summary>
/// Managed handle for the native payment queue. Every instance member sends this wrapper's Uuid as
/// the first native argument, so a wrapper whose Uuid was left null forwards null to native code.
/// </summary>
public class SKPaymentQueue : NSObject {
[DllImport("__Internal", EntryPoint="UP_SKPaymentQueue_canMakePayments")]
protected static extern bool UP_SKPaymentQueue_canMakePayments();
[DllImport("__Internal", EntryPoint="UP_SKPaymentQueue_defaultQueue")]
protected static extern string UP_SKPaymentQueue_defaultQueue();
[DllImport("__Internal", EntryPoint="UP_SKPaymentQueue_get_transactions")]
protected static extern string UP_SKPaymentQueue_get_transactions(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKPaymentQueue_addPayment_")]
protected static extern void UP_SKPaymentQueue_addPayment_(string objUuid, string payment);
[DllImport("__Internal", EntryPoint="UP_SKPaymentQueue_addTransactionObserver_")]
protected static extern void UP_SKPaymentQueue_addTransactionObserver_(string objUuid, string observer);
[DllImport("__Internal", EntryPoint="UP_SKPaymentQueue_cancelDownloads_")]
protected static extern void UP_SKPaymentQueue_cancelDownloads_(string objUuid, string downloads);
[DllImport("__Internal", EntryPoint="UP_SKPaymentQueue_finishTransaction_")]
protected static extern void UP_SKPaymentQueue_finishTransaction_(string objUuid, string transaction);
[DllImport("__Internal", EntryPoint="UP_SKPaymentQueue_pauseDownloads_")]
protected static extern void UP_SKPaymentQueue_pauseDownloads_(string objUuid, string downloads);
[DllImport("__Internal", EntryPoint="UP_SKPaymentQueue_removeTransactionObserver_")]
protected static extern void UP_SKPaymentQueue_removeTransactionObserver_(string objUuid, string observer);
[DllImport("__Internal", EntryPoint="UP_SKPaymentQueue_restoreCompletedTransactions")]
protected static extern void UP_SKPaymentQueue_restoreCompletedTransactions(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKPaymentQueue_resumeDownloads_")]
protected static extern void UP_SKPaymentQueue_resumeDownloads_(string objUuid, string downloads);
[DllImport("__Internal", EntryPoint="UP_SKPaymentQueue_startDownloads_")]
protected static extern void UP_SKPaymentQueue_startDownloads_(string objUuid, string downloads);
/// <summary>
/// Calls only the base constructor and sets no Uuid, so the caller or a subclass must initialize
/// the native side before any member is used.
/// </summary>
public SKPaymentQueue(_IosBaseClass._NewHelper helper) : base(helper) {
}
/// <summary>
/// Wraps an existing native object whose Uuid is already known, without allocating a new one.
/// </summary>
public SKPaymentQueue(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("SKPaymentQueue", uuid); }
/// <summary>
/// Allocates and initializes a new native object by class name and binds this wrapper to the Uuid
/// that comes back.
/// </summary>
public SKPaymentQueue() : base(_IosBaseClass._newHelper) {
string uuid = UP_NSObject_alloc_init("SKPaymentQueue");
// A null or empty Uuid from native allocation means no object exists, so _Init is skipped and the
// wrapper stays unbound.
if (uuid != null && uuid.Length > 0) {
_Init("SKPaymentQueue", uuid);
} else {
_uuid = null;
}
}
/// <summary>
/// Runs IAPXT._Init before the first use of the type, so the native bridge is set up before any
/// static or instance call below reaches native code.
/// </summary>
static SKPaymentQueue() { IAPXT._Init(); }
public static bool InstancesRespondToSelector(string selectorName) {
return NSObject.UP_NSObject_instancesRespondToSelector("SKPaymentQueue", selectorName);
}
/// <summary>
/// Reports whether the native class can be used by asking whether its instances respond to "init";
/// the same check appears in every class of this file.
/// </summary>
public static bool ClassExists => InstancesRespondToSelector("init");
public static bool CanMakePayments() {
return UP_SKPaymentQueue_canMakePayments();
}
/// <summary>
/// Native code returns the Uuid of the shared queue, and _ObjectCache._Create converts that Uuid
/// into an SKPaymentQueue wrapper.
/// </summary>
public static SKPaymentQueue DefaultQueue() {
string retNative = UP_SKPaymentQueue_defaultQueue();
SKPaymentQueue ret = _ObjectCache._Create(typeof(SKPaymentQueue), retNative) as SKPaymentQueue;
return ret;
}
/// <summary>
/// Native code returns the transaction list in serialized form; the result is null if _Serializer
/// does not produce an object array.
/// </summary>
public virtual object[] transactions { get {
string resultNative = UP_SKPaymentQueue_get_transactions(Uuid);
object[] ret = _Serializer._Deserialize(resultNative) as object[];
return ret;
} }
public virtual void AddPayment(SKPayment payment) {
// The native side sees a missing payment as an empty string, not null; the same mapping is used
// for observers and transactions below.
string paymentNative = payment == null ? "" : ((_IosBaseClass)payment).Uuid;
UP_SKPaymentQueue_addPayment_(Uuid, paymentNative);
}
/// <summary>
/// Passes only the observer's Uuid; the observer's managed callbacks were already bound when it was
/// built (see _InitImplementedMethods).
/// </summary>
public virtual void AddTransactionObserver(SKPaymentTransactionObserver observer) {
string observerNative = observer == null ? "" : ((_IosBaseClass)observer).Uuid;
UP_SKPaymentQueue_addTransactionObserver_(Uuid, observerNative);
}
public virtual void CancelDownloads(object[] downloads) {
// Download arrays are passed whole as one serialized string rather than as separate Uuids, and the
// same applies to pause, resume and start.
string downloadsNative = _Serializer._Serialize(downloads);
UP_SKPaymentQueue_cancelDownloads_(Uuid, downloadsNative);
}
/// <summary>
/// Passes the transaction by Uuid, so it must be a wrapper bound to a native transaction, typically
/// one received through an observer callback.
/// </summary>
public virtual void FinishTransaction(SKPaymentTransaction transaction) {
string transactionNative = transaction == null ? "" : ((_IosBaseClass)transaction).Uuid;
UP_SKPaymentQueue_finishTransaction_(Uuid, transactionNative);
}
public virtual void PauseDownloads(object[] downloads) {
string downloadsNative = _Serializer._Serialize(downloads);
UP_SKPaymentQueue_pauseDownloads_(Uuid, downloadsNative);
}
public virtual void RemoveTransactionObserver(SKPaymentTransactionObserver observer) {
string observerNative = observer == null ? "" : ((_IosBaseClass)observer).Uuid;
UP_SKPaymentQueue_removeTransactionObserver_(Uuid, observerNative);
}
/// <summary>
/// Takes no arguments; in StoreKit the outcome is reported to registered observers through the
/// restore-finished or restore-failed callbacks.
/// </summary>
public virtual void RestoreCompletedTransactions() {
UP_SKPaymentQueue_restoreCompletedTransactions(Uuid);
}
public virtual void ResumeDownloads(object[] downloads) {
string downloadsNative = _Serializer._Serialize(downloads);
UP_SKPaymentQueue_resumeDownloads_(Uuid, downloadsNative);
}
public virtual void StartDownloads(object[] downloads) {
string downloadsNative = _Serializer._Serialize(downloads);
UP_SKPaymentQueue_startDownloads_(Uuid, downloadsNative);
}
}
/// <summary>
/// Read-only view of a native payment transaction. Each property fetches its value from native code
/// on every read, so repeated reads can differ while the transaction changes.
/// </summary>
public class SKPaymentTransaction : NSObject {
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransaction_get_downloads")]
protected static extern string UP_SKPaymentTransaction_get_downloads(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransaction_get_error")]
protected static extern string UP_SKPaymentTransaction_get_error(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransaction_get_originalTransaction")]
protected static extern string UP_SKPaymentTransaction_get_originalTransaction(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransaction_get_payment")]
protected static extern string UP_SKPaymentTransaction_get_payment(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransaction_get_transactionDate")]
protected static extern double UP_SKPaymentTransaction_get_transactionDate(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransaction_get_transactionIdentifier")]
protected static extern string UP_SKPaymentTransaction_get_transactionIdentifier(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransaction_get_transactionReceipt")]
protected static extern string UP_SKPaymentTransaction_get_transactionReceipt(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransaction_get_transactionState")]
protected static extern int UP_SKPaymentTransaction_get_transactionState(string objUuid);
public SKPaymentTransaction(_IosBaseClass._NewHelper helper) : base(helper) {
}
/// <summary>
/// Used by _ObjectCache._Create and by the getters in this file to wrap transactions that native
/// code already owns.
/// </summary>
public SKPaymentTransaction(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("SKPaymentTransaction", uuid); }
public SKPaymentTransaction() : base(_IosBaseClass._newHelper) {
string uuid = UP_NSObject_alloc_init("SKPaymentTransaction");
if (uuid != null && uuid.Length > 0) {
_Init("SKPaymentTransaction", uuid);
} else {
_uuid = null;
}
}
static SKPaymentTransaction() { IAPXT._Init(); }
public static bool InstancesRespondToSelector(string selectorName) {
return NSObject.UP_NSObject_instancesRespondToSelector("SKPaymentTransaction", selectorName);
}
public static bool ClassExists => InstancesRespondToSelector("init");
public virtual object[] downloads { get {
string resultNative = UP_SKPaymentTransaction_get_downloads(Uuid);
object[] ret = _Serializer._Deserialize(resultNative) as object[];
return ret;
} }
public virtual NSError error { get {
string retNative = UP_SKPaymentTransaction_get_error(Uuid);
NSError ret = _ObjectCache._Create(typeof(NSError), retNative) as NSError;
return ret;
} }
/// <summary>
/// Comes back as a wrapper from _ObjectCache, the same way error, payment and transactionReceipt
/// are obtained.
/// </summary>
public virtual SKPaymentTransaction originalTransaction { get {
string retNative = UP_SKPaymentTransaction_get_originalTransaction(Uuid);
SKPaymentTransaction ret = _ObjectCache._Create(typeof(SKPaymentTransaction), retNative) as SKPaymentTransaction;
return ret;
} }
public virtual SKPayment payment { get {
string retNative = UP_SKPaymentTransaction_get_payment(Uuid);
SKPayment ret = _ObjectCache._Create(typeof(SKPayment), retNative) as SKPayment;
return ret;
} }
/// <summary>
/// The native value is a double count of seconds. It is scaled by 1e7 into 100-nanosecond ticks and
/// measured from DateTime.MinValue in UTC.
/// </summary>
public virtual DateTime transactionDate { get {
double resultNative = UP_SKPaymentTransaction_get_transactionDate(Uuid);
// Example: 2.5 becomes 25,000,000 ticks, that is 2.5 seconds after DateTime.MinValue. The cast to
// long drops any fraction of a tick, and a negative or too-large tick count makes the DateTime
// constructor throw ArgumentOutOfRangeException.
DateTime ret = new DateTime((long)(resultNative * (1e7)), DateTimeKind.Utc);
return ret;
} }
/// <summary>
/// The string from native code is returned unchanged, with no wrapping or conversion.
/// </summary>
public virtual string transactionIdentifier { get {
string resultNative = UP_SKPaymentTransaction_get_transactionIdentifier(Uuid);
return resultNative;
} }
public virtual NSData transactionReceipt { get {
string retNative = UP_SKPaymentTransaction_get_transactionReceipt(Uuid);
NSData ret = _ObjectCache._Create(typeof(NSData), retNative) as NSData;
return ret;
} }
public virtual SKPaymentTransactionState transactionState { get {
int resultNative = UP_SKPaymentTransaction_get_transactionState(Uuid);
// The integer is cast directly to the enum with no range check, so a value the enum does not name
// passes through as an unnamed enum value.
SKPaymentTransactionState ret = (SKPaymentTransactionState)resultNative;
return ret;
} }
}
/// <summary>
/// Base for transaction observers. A subclass must implement UpdatedTransactions and may override
/// the other virtual methods. At construction, _InitImplementedMethods registers with native code
/// only the methods the subclass actually provides.
/// </summary>
public abstract class SKPaymentTransactionObserver : _IosBaseDelegate {
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransactionObserver_set__paymentQueue_removedTransactions__handler")]
protected static extern void UP_SKPaymentTransactionObserver_set__paymentQueue_removedTransactions__handler(string objUuid, string value);
/// <summary>
/// This and the other _ref fields keep each delegate handed to the callback cache on the observer
/// instance, alongside the native registration.
/// </summary>
private Action<SKPaymentQueue, object[]> _paymentQueue_removedTransactions__handler_ref;
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransactionObserver_set__paymentQueue_restoreCompletedTransactionsFailedWithError__handler")]
protected static extern void UP_SKPaymentTransactionObserver_set__paymentQueue_restoreCompletedTransactionsFailedWithError__handler(string objUuid, string value);
private Action<SKPaymentQueue, NSError> _paymentQueue_restoreCompletedTransactionsFailedWithError__handler_ref;
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransactionObserver_set__paymentQueue_updatedDownloads__handler")]
protected static extern void UP_SKPaymentTransactionObserver_set__paymentQueue_updatedDownloads__handler(string objUuid, string value);
private Action<SKPaymentQueue, object[]> _paymentQueue_updatedDownloads__handler_ref;
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransactionObserver_set__paymentQueue_updatedTransactions__handler")]
protected static extern void UP_SKPaymentTransactionObserver_set__paymentQueue_updatedTransactions__handler(string objUuid, string value);
private Action<SKPaymentQueue, object[]> _paymentQueue_updatedTransactions__handler_ref;
[DllImport("__Internal", EntryPoint="UP_SKPaymentTransactionObserver_set__paymentQueueRestoreCompletedTransactionsFinished__handler")]
protected static extern void UP_SKPaymentTransactionObserver_set__paymentQueueRestoreCompletedTransactionsFinished__handler(string objUuid, string value);
private Action<SKPaymentQueue> _paymentQueueRestoreCompletedTransactionsFinished__handler_ref;
/// <summary>
/// Uses the native class name "UP_SKPaymentTransactionObserver" as the class the base delegate
/// binds to.
/// </summary>
public SKPaymentTransactionObserver() : base(_IosBaseClass._newHelper, "UP_SKPaymentTransactionObserver") {
}
protected SKPaymentTransactionObserver(_IosBaseClass._NewHelper helper, string className) : base(helper, className) {
}
static SKPaymentTransactionObserver() {
IAPXT._Init();
}
/// <summary>
/// Binds handlers for this observer. For each optional method, a delegate is built over the virtual
/// method, and its Method.DeclaringType is compared with this base class to find out whether a
/// subclass overrides it.
/// </summary>
protected override void _InitImplementedMethods() {
base._InitImplementedMethods();
Type type = typeof(SKPaymentTransactionObserver);
List<string> imethods = new List<string>();
// A DeclaringType other than this base class means a subclass supplied the method. Its delegate is
// stored and registered, and its Objective-C selector name is added to the list of optional
// methods.
if (new Action<SKPaymentQueue, object[]>(RemovedTransactions).Method.DeclaringType != type) {
_paymentQueue_removedTransactions__handler_ref = RemovedTransactions;
_paymentQueue_removedTransactions__handler = _paymentQueue_removedTransactions__handler_ref;
imethods.Add("paymentQueue:removedTransactions:");
}
if (new Action<SKPaymentQueue, NSError>(RestoreCompletedTransactionsFailed).Method.DeclaringType != type) {
_paymentQueue_restoreCompletedTransactionsFailedWithError__handler_ref = RestoreCompletedTransactionsFailed;
_paymentQueue_restoreCompletedTransactionsFailedWithError__handler = _paymentQueue_restoreCompletedTransactionsFailedWithError__handler_ref;
imethods.Add("paymentQueue:restoreCompletedTransactionsFailedWithError:");
}
if (new Action<SKPaymentQueue, object[]>(UpdatedDownloads).Method.DeclaringType != type) {
_paymentQueue_updatedDownloads__handler_ref = UpdatedDownloads;
_paymentQueue_updatedDownloads__handler = _paymentQueue_updatedDownloads__handler_ref;
imethods.Add("paymentQueue:updatedDownloads:");
}
// UpdatedTransactions is abstract, so it is always bound. It is not added to imethods because the
// list only names optional selectors.
_paymentQueue_updatedTransactions__handler_ref = UpdatedTransactions;
_paymentQueue_updatedTransactions__handler = _paymentQueue_updatedTransactions__handler_ref;
if (new Action<SKPaymentQueue>(RestoreCompletedTransactionsFinished).Method.DeclaringType != type) {
_paymentQueueRestoreCompletedTransactionsFinished__handler_ref = RestoreCompletedTransactionsFinished;
_paymentQueueRestoreCompletedTransactionsFinished__handler = _paymentQueueRestoreCompletedTransactionsFinished__handler_ref;
imethods.Add("paymentQueueRestoreCompletedTransactionsFinished:");
}
// Sends the serialized selector list only when at least one optional method is overridden; an
// observer with no overrides makes no add_optionals call.
if (imethods.Count > 0) {
UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(imethods));
}
}
public virtual void RemovedTransactions(SKPaymentQueue queue, object[] transactions) {
}
public virtual void RestoreCompletedTransactionsFailed(SKPaymentQueue queue, NSError error) {
}
public virtual void UpdatedDownloads(SKPaymentQueue queue, object[] downloads) {
}
/// <summary>
/// Required override that receives every batch of updated transactions as deserialized objects.
/// </summary>
public abstract void UpdatedTransactions(SKPaymentQueue queue, object[] transactions);
public virtual void RestoreCompletedTransactionsFinished(SKPaymentQueue queue) {
}
/// <summary>
/// Setting a handler stores the delegate in _CallbackCache together with the static callback below,
/// then passes the returned key to native code; a null value sends an empty string instead.
/// </summary>
private Action<SKPaymentQueue, object[]> _paymentQueue_removedTransactions__handler { set { UP_SKPaymentTransactionObserver_set__paymentQueue_removedTransactions__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__paymentQueue_removedTransactions__handler_value_callback, value, null, false)); } }
/// <summary>
/// Called from native code with the cached delegate and a dictionary of named arguments. The
/// "queue" entry is a Uuid turned back into a queue wrapper, and the delegate must be this exact
/// Action type for the invocation to work.
/// </summary>
private static object _set__paymentQueue_removedTransactions__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args) {
Action<SKPaymentQueue, object[]> callback = _callbackGeneric as Action<SKPaymentQueue, object[]>;
// A missing "queue" key throws KeyNotFoundException, and a non-string value becomes null through
// the as cast before being passed to _ObjectCache.
var queueNative = args["queue"] as string;
SKPaymentQueue queue = _ObjectCache._Create(typeof(SKPaymentQueue), queueNative) as SKPaymentQueue;
// The transactions value is passed to _Serializer as it stands, without a string cast, and the
// result becomes null if it is not an object array.
var transactionsNative = args["transactions"];
object[] transactions = _Serializer._Deserialize(transactionsNative) as object[];
callback.Invoke(queue, transactions);
// The native callback expects no result, so it always returns null.
return null;
}
/// <summary>
/// Registers the restore-failure handler through the same cache-and-key path as the other handler
/// setters.
/// </summary>
private Action<SKPaymentQueue, NSError> _paymentQueue_restoreCompletedTransactionsFailedWithError__handler { set { UP_SKPaymentTransactionObserver_set__paymentQueue_restoreCompletedTransactionsFailedWithError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__paymentQueue_restoreCompletedTransactionsFailedWithError__handler_value_callback, value, null, false)); } }
private static object _set__paymentQueue_restoreCompletedTransactionsFailedWithError__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args) {
Action<SKPaymentQueue, NSError> callback = _callbackGeneric as Action<SKPaymentQueue, NSError>;
var queueNative = args["queue"] as string;
SKPaymentQueue queue = _ObjectCache._Create(typeof(SKPaymentQueue), queueNative) as SKPaymentQueue;
// The error arrives as a Uuid string and is wrapped as an NSError, the same way the queue is.
var errorNative = args["error"] as string;
NSError error = _ObjectCache._Create(typeof(NSError), errorNative) as NSError;
callback.Invoke(queue, error);
return null;
}
/// <summary>
/// Same registration as the other handlers, here bound to the download-update callback.
/// </summary>
private Action<SKPaymentQueue, object[]> _paymentQueue_updatedDownloads__handler { set { UP_SKPaymentTransactionObserver_set__paymentQueue_updatedDownloads__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__paymentQueue_updatedDownloads__handler_value_callback, value, null, false)); } }
private static object _set__paymentQueue_updatedDownloads__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args) {
Action<SKPaymentQueue, object[]> callback = _callbackGeneric as Action<SKPaymentQueue, object[]>;
var queueNative = args["queue"] as string;
SKPaymentQueue queue = _ObjectCache._Create(typeof(SKPaymentQueue), queueNative) as SKPaymentQueue;
// Downloads are deserialized like transactions, producing null if the result is not an object
// array.
var downloadsNative = args["downloads"];
object[] downloads = _Serializer._Deserialize(downloadsNative) as object[];
callback.Invoke(queue, downloads);
return null;
}
/// <summary>
/// Bound unconditionally from _InitImplementedMethods, because UpdatedTransactions has no default
/// implementation.
/// </summary>
private Action<SKPaymentQueue, object[]> _paymentQueue_updatedTransactions__handler { set { UP_SKPaymentTransactionObserver_set__paymentQueue_updatedTransactions__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__paymentQueue_updatedTransactions__handler_value_callback, value, null, false)); } }
private static object _set__paymentQueue_updatedTransactions__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args) {
Action<SKPaymentQueue, object[]> callback = _callbackGeneric as Action<SKPaymentQueue, object[]>;
var queueNative = args["queue"] as string;
SKPaymentQueue queue = _ObjectCache._Create(typeof(SKPaymentQueue), queueNative) as SKPaymentQueue;
var transactionsNative = args["transactions"];
object[] transactions = _Serializer._Deserialize(transactionsNative) as object[];
callback.Invoke(queue, transactions);
return null;
}
/// <summary>
/// The restore-finished handler carries only the queue, so its callback reads a single "queue"
/// argument.
/// </summary>
private Action<SKPaymentQueue> _paymentQueueRestoreCompletedTransactionsFinished__handler { set { UP_SKPaymentTransactionObserver_set__paymentQueueRestoreCompletedTransactionsFinished__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__paymentQueueRestoreCompletedTransactionsFinished__handler_value_callback, value, null, false)); } }
private static object _set__paymentQueueRestoreCompletedTransactionsFinished__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args) {
Action<SKPaymentQueue> callback = _callbackGeneric as Action<SKPaymentQueue>;
var queueNative = args["queue"] as string;
SKPaymentQueue queue = _ObjectCache._Create(typeof(SKPaymentQueue), queueNative) as SKPaymentQueue;
callback.Invoke(queue);
return null;
}
}
/// <summary>
/// Read-only view of a native product. Each getter goes to native code on every read and stores
/// nothing on the managed side.
/// </summary>
public class SKProduct : NSObject {
[DllImport("__Internal", EntryPoint="UP_SKProduct_get_downloadable")]
protected static extern bool UP_SKProduct_get_downloadable(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKProduct_get_downloadContentLengths")]
protected static extern string UP_SKProduct_get_downloadContentLengths(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKProduct_get_downloadContentVersion")]
protected static extern string UP_SKProduct_get_downloadContentVersion(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKProduct_get_localizedDescription")]
protected static extern string UP_SKProduct_get_localizedDescription(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKProduct_get_localizedTitle")]
protected static extern string UP_SKProduct_get_localizedTitle(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKProduct_get_price")]
protected static extern double UP_SKProduct_get_price(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKProduct_get_priceLocale")]
protected static extern string UP_SKProduct_get_priceLocale(string objUuid);
[DllImport("__Internal", EntryPoint="UP_SKProduct_get_productIdentifier")]
protected static extern string UP_SKProduct_get_productIdentifier(string objUuid);
public SKProduct(_IosBaseClass._NewHelper helper) : base(helper) {
}
public SKProduct(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("SKProduct", uuid); }
public SKProduct() : base(_IosBaseClass._newHelper) {
string uuid = UP_NSObject_alloc_init("SKProduct");
if (uuid != null && uuid.Length > 0) {
_Init("SKProduct", uuid);
} else {
_uuid = null;
}
}
static SKProduct() { IAPXT._Init(); }
public static bool InstancesRespondToSelector(string selectorName) {
return NSObject.UP_NSObject_instancesRespondToSelector("SKProduct", selectorName);
}
public static bool ClassExists => InstancesRespondToSelector("init");
public virtual bool downloadable { get {
return UP_SKProduct_get_downloadable(Uuid);
} }
/// <summary>
/// Lengths come back as a serialized array and are returned as untyped objects; the result is null
/// if deserialization does not produce an object array.
/// </summary>
public virtual object[] downloadContentLengths { get {
string resultNative = UP_SKProduct_get_downloadContentLengths(Uuid);
return _Serializer._Deserialize(resultNative) as object[];
} }
public virtual string downloadContentVersion { get {
return UP_SKProduct_get_downloadContentVersion(Uuid);
} }
public virtual string localizedDescription { get {
return UP_SKProduct_get_localizedDescription(Uuid);
} }
public virtual string localizedTitle { get {
return UP_SKProduct_get_localizedTitle(Uuid);
} }
/// <summary>
/// The native price arrives as a double and is converted to decimal; a NaN, infinite or
/// out-of-range value makes the conversion throw OverflowException.
/// </summary>
public virtual decimal price { get {
return (decimal)UP_SKProduct_get_price(Uuid);
} }
/// <summary>
/// The locale comes back as a Uuid string and is wrapped through _ObjectCache, like the other
/// object-valued properties in this file.
/// </summary>
public virtual NSLocale priceLocale { get {
string retNative = UP_SKProduct_get_priceLocale(Uuid);
return _ObjectCache._Create(typeof(NSLocale), retNative) as NSLocale;
} }
/// <summary>
/// The product identifier string is returned exactly as native code supplies it.
/// </summary>
public virtual string productIdentifier { get {
return UP_SKProduct_get_productIdentifier(Uuid);
} }
}
}
