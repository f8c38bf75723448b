/*
 * Stand-in for the native side of the in-app-purchase binding: the iOS store framework (StoreKit)
 * and the few UIKit views the binding draws. It is a plain App Store that answers unpaid: a
 * products request finds the products of its catalogue (catalogue.txt beside this library: id,
 * price, title) and returns the other ids as invalid; a payment's transaction fails as not allowed
 * (SKErrorPaymentNotAllowed); a restore finishes with nothing restored; the product page loads, and
 * its Done button ("done") calls its delegate. Objects cross as uuid strings, their properties are
 * read and written by key (valueForKey / setValue:forKey:), and replies reach C# through the one
 * callback function the binding registers, from the run loop the host pumps once a frame.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct Prop { char *key, *value; struct Prop *next; } Prop;
typedef struct Obj { char uuid[24]; char *cls; Prop *props; struct Obj *next; } Obj;
typedef struct Event { char *key, *args; struct Event *next; } Event;
typedef void (*Callback)(const char *key, const char *args);

static Obj *objects;
static Event *events, **eventsTail = &events;
static Callback callback;
static int counter;

static char *copy(const char *s) { return strdup(s ? s : ""); }

static Obj *find(const char *uuid)
{
    for (Obj *o = objects; o && uuid; o = o->next)
        if (strcmp(o->uuid, uuid) == 0) return o;
    return NULL;
}

static Obj *create(const char *cls)
{
    Obj *o = calloc(1, sizeof(Obj));
    snprintf(o->uuid, sizeof o->uuid, "obj-%d", ++counter);
    o->cls = copy(cls);
    o->next = objects;
    objects = o;
    return o;
}

static const char *get(const char *uuid, const char *key)
{
    Obj *o = find(uuid);
    for (Prop *p = o ? o->props : NULL; p; p = p->next)
        if (strcmp(p->key, key) == 0) return p->value;
    return "";
}

static void set(const char *uuid, const char *key, const char *value)
{
    Obj *o = find(uuid);
    if (!o) return;
    for (Prop *p = o->props; p; p = p->next)
        if (strcmp(p->key, key) == 0) { free(p->value); p->value = copy(value); return; }
    Prop *p = calloc(1, sizeof(Prop));
    p->key = copy(key);
    p->value = copy(value);
    p->next = o->props;
    o->props = p;
}

/* A reply to C#, delivered by the next turn of the run loop; no key, no reply. */
static void post(const char *key, const char *args)
{
    if (!key || !*key) return;
    Event *e = calloc(1, sizeof(Event));
    e->key = copy(key);
    e->args = copy(args);
    *eventsTail = e;
    eventsTail = &e->next;
}

/* Appends text to a growing string. */
static void append(char **s, const char *text)
{
    size_t n = *s ? strlen(*s) : 0;
    *s = realloc(*s, n + strlen(text) + 1);
    strcpy(*s + n, text);
}

/* A wrapped object in a JSON list; quoted, for a list that is itself a string value. */
static void appendObject(char **list, Obj *o, int quoted)
{
    char item[128];
    const char *q = quoted ? "\\\"" : "\"";
    snprintf(item, sizeof item, "%s{%sclass%s:%s%s%s,%suuid%s:%s%s%s}", *list && strlen(*list) > 2 ? "," : "",
        q, q, q, o->cls, q, q, q, q, o->uuid, q);
    append(list, item);
}

/* The next quoted string of a JSON array of strings, into out; returns where to go on, or NULL. */
static const char *nextString(const char *s, char *out, size_t size)
{
    s = s ? strchr(s, '"') : NULL;
    if (!s) return NULL;
    size_t n = 0;
    for (s++; *s && *s != '"'; s++)
    {
        if (*s == '\\' && s[1]) s++;
        if (n + 1 < size) out[n++] = *s;
    }
    out[n] = 0;
    return *s ? s + 1 : s;
}

static char *args2(const char *k1, const char *v1, const char *k2, const char *v2, int raw2)
{
    char *s = NULL;
    append(&s, "{\""); append(&s, k1); append(&s, "\":\""); append(&s, v1); append(&s, "\"");
    if (k2)
    {
        append(&s, ",\""); append(&s, k2); append(&s, "\":");
        if (!raw2) append(&s, "\"");
        append(&s, v2);
        if (!raw2) append(&s, "\"");
    }
    append(&s, "}");
    return s;
}

/* ------------------------------------------------------------------ the binding's core */

void UP_Internals_setCallback(Callback fn) { callback = fn; }

/* One turn of the main run loop: delivers the replies posted before it began. */
void UP_RunLoop(void)
{
    Event *e = events;
    events = NULL;
    eventsTail = &events;
    while (e)
    {
        Event *next = e->next;
        if (callback) callback(e->key, e->args);
        free(e->key); free(e->args); free(e);
        e = next;
    }
}

char *UP_NSObject_alloc_init(const char *cls) { return copy(create(cls)->uuid); }
int UP_NSObject_instancesRespondToSelector(const char *cls, const char *selector) { return 1; }
char *UP_NSObject_valueForKey_(const char *uuid, const char *key) { return copy(get(uuid, key)); }
void UP_NSObject_setValue_forKey_(const char *uuid, const char *value, const char *key) { set(uuid, key, value); }
void UP_ProtocolBase_add_optionals(const char *uuid, const char *selectors) { set(uuid, "optionals", selectors); }

/* The methods of the views and view controllers, by selector. */
void UP_NSObject_performSelector_withObject_(const char *uuid, const char *selector, const char *arg)
{
    if (strcmp(selector, "addSubview:") == 0) set(arg, "superview", uuid);
    else if (strcmp(selector, "removeFromSuperview") == 0) set(uuid, "superview", "");
    else if (strcmp(selector, "startAnimating") == 0) set(uuid, "isAnimating", "1");
    else if (strcmp(selector, "stopAnimating") == 0) set(uuid, "isAnimating", "0");
    else if (strcmp(selector, "presentViewController:") == 0)
    {
        set(uuid, "presentedViewController", arg);
        set(arg, "presentingViewController", uuid);
    }
    else if (strcmp(selector, "dismissViewController:") == 0)
    {
        char presented[24];
        snprintf(presented, sizeof presented, "%s", get(uuid, "presentedViewController"));
        set(presented, "presentingViewController", "");
        set(uuid, "presentedViewController", "");
        post(arg, "{}");
    }
    else if (strcmp(selector, "done") == 0)
    {
        char *args = args2("viewController", uuid, NULL, NULL, 0);
        post(get(get(uuid, "delegate"), "productViewControllerDidFinish:"), args);
        free(args);
    }
}

/* ------------------------------------------------------------------ UIKit */

/* The application, its key window (the screen) and the game's root view controller and view. */
char *UP_UIApplication_sharedApplication(void)
{
    static Obj *app;
    if (!app)
    {
        app = create("UIApplication");
        Obj *window = create("UIWindow"), *root = create("UIViewController"), *view = create("UIView");
        set(window->uuid, "frame", "0,0,960,640");
        set(view->uuid, "frame", "0,0,960,640");
        set(root->uuid, "view", view->uuid);
        set(window->uuid, "rootViewController", root->uuid);
        set(app->uuid, "keyWindow", window->uuid);
    }
    return copy(app->uuid);
}

/* ------------------------------------------------------------------ StoreKit */

static char *catalogue(void)
{
    Dl_info info;
    static char path[4096];
    dladdr((void *)&UP_RunLoop, &info);
    snprintf(path, sizeof path, "%s", info.dli_fname);
    snprintf(path + strlen(dirname(path)), sizeof path - strlen(path), "/catalogue.txt");
    return path;
}

char *UP_SKProductsRequest_alloc_initWithProductIdentifiers_(const char *cls, const char *ids)
{
    Obj *o = create(cls);
    set(o->uuid, "productIdentifiers", ids);
    return copy(o->uuid);
}

void UP_SKProductsRequest_set_delegate(const char *uuid, const char *value) { set(uuid, "delegate", value); }
void UP_SKProductsRequestDelegate_set__productsRequest_didReceiveResponse__handler(const char *uuid, const char *value) { set(uuid, "productsRequest:didReceiveResponse:", value); }
void UP_SKRequestDelegate_set__request_didFailWithError__handler(const char *uuid, const char *value) { set(uuid, "request:didFailWithError:", value); }
void UP_SKRequestDelegate_set__requestDidFinish__handler(const char *uuid, const char *value) { set(uuid, "requestDidFinish:", value); }

/* A products request: each asked id is a product of the catalogue or invalid. */
void UP_SKRequest_start(const char *uuid)
{
    Obj *response = create("SKProductsResponse");
    char *products = NULL, *invalid = NULL, id[256], line[512];
    append(&products, "[");
    append(&invalid, "[");
    for (const char *s = nextString(get(uuid, "productIdentifiers"), id, sizeof id); s; s = nextString(s, id, sizeof id))
    {
        FILE *f = fopen(catalogue(), "r");
        Obj *product = NULL;
        while (f && !product && fgets(line, sizeof line, f))
        {
            char pid[256], price[64];
            int title = 0;
            line[strcspn(line, "\r\n")] = 0;
            if (line[0] != '#' && sscanf(line, "%255s %63s %n", pid, price, &title) == 2 && title && strcmp(pid, id) == 0)
            {
                product = create("SKProduct");
                set(product->uuid, "productIdentifier", pid);
                set(product->uuid, "price", price);
                set(product->uuid, "localizedTitle", line + title);
            }
        }
        if (f) fclose(f);
        if (product) appendObject(&products, product, 0);
        else
        {
            append(&invalid, strlen(invalid) > 1 ? ",\"" : "\"");
            append(&invalid, id);
            append(&invalid, "\"");
        }
    }
    append(&products, "]");
    append(&invalid, "]");
    set(response->uuid, "products", products);
    set(response->uuid, "invalidProductIdentifiers", invalid);
    free(products); free(invalid);
    const char *delegate = get(uuid, "delegate");
    char *args = args2("request", uuid, "response", response->uuid, 0);
    post(get(delegate, "productsRequest:didReceiveResponse:"), args);
    free(args);
    args = args2("request", uuid, NULL, NULL, 0);
    post(get(delegate, "requestDidFinish:"), args);
    free(args);
}

char *UP_SKProduct_get_productIdentifier(const char *uuid) { return copy(get(uuid, "productIdentifier")); }
char *UP_SKProductsResponse_get_products(const char *uuid) { return copy(get(uuid, "products")); }
char *UP_SKProductsResponse_get_invalidProductIdentifiers(const char *uuid) { return copy(get(uuid, "invalidProductIdentifiers")); }

char *UP_SKMutablePayment_paymentWithProductIdentifier_(const char *id)
{
    Obj *o = create("SKMutablePayment");
    set(o->uuid, "productIdentifier", id);
    set(o->uuid, "quantity", "1");
    return copy(o->uuid);
}

void UP_SKMutablePayment_set_quantity(const char *uuid, int value)
{
    char text[16];
    snprintf(text, sizeof text, "%d", value);
    set(uuid, "quantity", text);
}

char *UP_SKPayment_get_productIdentifier(const char *uuid) { return copy(get(uuid, "productIdentifier")); }
int UP_SKPayment_get_quantity(const char *uuid) { return atoi(get(uuid, "quantity")); }

char *UP_SKPaymentQueue_defaultQueue(void)
{
    static Obj *queue;
    if (!queue) queue = create("SKPaymentQueue");
    return copy(queue->uuid);
}

void UP_SKPaymentQueue_addTransactionObserver_(const char *uuid, const char *observer)
{
    char *list = copy(get(uuid, "observers"));
    append(&list, observer);
    append(&list, " ");
    set(uuid, "observers", list);
    free(list);
}

void UP_SKPaymentTransactionObserver_set__paymentQueue_updatedTransactions__handler(const char *uuid, const char *value) { set(uuid, "paymentQueue:updatedTransactions:", value); }
void UP_SKPaymentTransactionObserver_set__paymentQueue_updatedDownloads__handler(const char *uuid, const char *value) { set(uuid, "paymentQueue:updatedDownloads:", value); }
void UP_SKPaymentTransactionObserver_set__paymentQueue_removedTransactions__handler(const char *uuid, const char *value) { set(uuid, "paymentQueue:removedTransactions:", value); }
void UP_SKPaymentTransactionObserver_set__paymentQueueRestoreCompletedTransactionsFinished__handler(const char *uuid, const char *value) { set(uuid, "paymentQueueRestoreCompletedTransactionsFinished:", value); }
void UP_SKPaymentTransactionObserver_set__paymentQueue_restoreCompletedTransactionsFailedWithError__handler(const char *uuid, const char *value) { set(uuid, "paymentQueue:restoreCompletedTransactionsFailedWithError:", value); }

/* Tells every observer of the queue, by the handler it registered under selector. */
static void notify(const char *queue, const char *selector, const char *key2, const char *value2)
{
    char *observers = copy(get(queue, "observers"));
    for (char *o = strtok(observers, " "); o; o = strtok(NULL, " "))
    {
        char *args = args2("queue", queue, key2, value2, 1);
        post(get(o, selector), args);
        free(args);
    }
    free(observers);
}

/* A payment: its transaction fails, as payments are not allowed here. */
void UP_SKPaymentQueue_addPayment_(const char *uuid, const char *payment)
{
    Obj *transaction = create("SKPaymentTransaction"), *error = create("NSError");
    set(error->uuid, "domain", "SKErrorDomain");
    set(error->uuid, "code", "4");
    set(error->uuid, "localizedDescription", "Payments are not allowed.");
    set(transaction->uuid, "payment", payment);
    set(transaction->uuid, "transactionState", "2");
    set(transaction->uuid, "error", error->uuid);
    char *list = copy(get(uuid, "transactions")), *one = NULL;
    append(&list, transaction->uuid);
    append(&list, " ");
    set(uuid, "transactions", list);
    free(list);
    append(&one, "\"[");
    appendObject(&one, transaction, 1);
    append(&one, "]\"");
    notify(uuid, "paymentQueue:updatedTransactions:", "transactions", one);
    free(one);
}

/* The queue's unfinished transactions. */
char *UP_SKPaymentQueue_get_transactions(const char *uuid)
{
    char *list = copy(get(uuid, "transactions")), *json = NULL;
    append(&json, "[");
    for (char *t = strtok(list, " "); t; t = strtok(NULL, " ")) appendObject(&json, find(t), 0);
    append(&json, "]");
    free(list);
    return json;
}

void UP_SKPaymentQueue_finishTransaction_(const char *uuid, const char *transaction)
{
    char *list = copy(get(uuid, "transactions")), *kept = copy("");
    for (char *t = strtok(list, " "); t; t = strtok(NULL, " "))
        if (strcmp(t, transaction) != 0) { append(&kept, t); append(&kept, " "); }
    set(uuid, "transactions", kept);
    free(list); free(kept);
}

/* A restore: it finishes with nothing restored. */
void UP_SKPaymentQueue_restoreCompletedTransactions(const char *uuid)
{
    notify(uuid, "paymentQueueRestoreCompletedTransactionsFinished:", NULL, NULL);
}

char *UP_SKPaymentTransaction_get_downloads(const char *uuid) { return copy(get(uuid, "downloads")); }
char *UP_SKPaymentTransaction_get_error(const char *uuid) { return copy(get(uuid, "error")); }
char *UP_SKPaymentTransaction_get_payment(const char *uuid) { return copy(get(uuid, "payment")); }
char *UP_SKPaymentTransaction_get_originalTransaction(const char *uuid) { return copy(get(uuid, "originalTransaction")); }
int UP_SKPaymentTransaction_get_transactionState(const char *uuid) { return atoi(get(uuid, "transactionState")); }

void UP_SKStoreProductViewController_set_delegate(const char *uuid, const char *value) { set(uuid, "delegate", value); }
void UP_SKStoreProductViewControllerDelegate_set__productViewControllerDidFinish__handler(const char *uuid, const char *value) { set(uuid, "productViewControllerDidFinish:", value); }

/* The product page loads whatever it is asked for. */
void UP_SKStoreProductViewController_loadProductWithParameters_completionBlock_(const char *uuid, const char *parameters, const char *block)
{
    set(uuid, "parameters", parameters);
    post(block, "{\"result\":\"true\",\"error\":\"\"}");
}
