/*
 * Tests the HandBook scene's in-app purchase flow against store objects that the host answers for.
 * AtHandBook stops one frame past the scene's start, so the store script has initialized and
 * subscribed before a test adds its own IAPXT handlers. The native calls declared here let a test
 * read, set or trigger properties of store objects by Uuid. Store replies arrive over frames, so
 * each test advances time with wait before it checks events, panels and the card table.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using TELREVIK.iOS.IAP;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.StoreKit;
using TELREVIK.iOS.Native.UIKit;
using UnityEngine;
using Xunit;
using static Game.Tests.TestGame;

namespace Game.Tests
{
    public class StoreTests
    {
        // The App Store stand-in's objects, reached by key as a test's own way to change them.
        static StoreTests()
        {
            // Routes every DllImport of this assembly to the host's Internal resolver, so the
            // __Internal entries below resolve through the host. The static constructor runs
            // before any of them is first called.
            NativeLibrary.SetDllImportResolver(typeof(StoreTests).Assembly, Host.Shell.Internal);
        }
        /// <summary>
        /// Key-value access by object Uuid: get a property as a string, set one, or send a selector
        /// with one string argument.
        /// </summary>
        [DllImport("__Internal")] static extern string UP_NSObject_valueForKey_(string uuid, string key);
        [DllImport("__Internal")] static extern void UP_NSObject_setValue_forKey_(string uuid, string value, string key);
        [DllImport("__Internal")] static extern void UP_NSObject_performSelector_withObject_(string uuid, string selector, string arg);

        const string Product = "com.Ultraman.FingerGame.gold_10";

        static TestGame AtHandBook()
        {
            var game = new TestGame();
            game.RunUntil("MainMenu");
            game.Run("send MainMenuUI LoadSence 4");
            for (int i = 0; i < 60 && Player.SceneName != "HandBook"; i++) Player.Frame();
            Player.Frame(); // the store script starts and subscribes first
            return game;
        }
        static int ActiveCards() { return TestGame.Read(sql => sql.GetCardSpriteInfo().Count(c => c.active == 1)); }

        [Fact]
        public void TheStoreStartsWithItsProductAndBuysItWithTheLoadingPanelUp()
        {
            using (var game = AtHandBook())
            {
                bool loadingWhileBuying = false;
                // Handlers run in subscription order, so this one runs after the store script's
                // own and sees the loading panel already up for the purchase.
                IAPXT.InitializationCompleted += (s, e) =>
                {
                    Assert.Equal(Product, e.products.Single().productIdentifier);
                    loadingWhileBuying = Get("loadingPlanBG").activeSelf;
                };
                Assert.False(Get("loadingPlanBG").activeSelf);
                game.Run("wait 0.1");
                Assert.True(loadingWhileBuying);
            }
        }

        [Fact]
        public void AnUnpaidPurchaseFailsWithItsWarningAndNoCardChanges()
        {
            using (var game = AtHandBook())
            {
                int active = ActiveCards();
                TransactionEventArgs failed = null;
                IAPXT.TransactionFailed += (s, e) => failed = e;
                game.Run("wait 0.2");
                Assert.Equal(SKErrorDomainCode(failed), ("SKErrorDomain", (long)SKError.PaymentNotAllowed));
                Assert.Equal(Product, failed.productID);
                // Without changes to the transaction, the purchase fails with PaymentNotAllowed.
                // Both warnings show, the loading panel drops, the buy button stays and no card
                // row changes; OnCancel 2 hides both warnings again.
                Assert.True(Get("BuyedWarn0").activeSelf);
                Assert.True(Get("BuyedWarn2").activeSelf);
                Assert.False(Get("loadingPlanBG").activeSelf);
                Assert.True(Get("BuyedBtn").activeSelf);
                Assert.Equal(active, ActiveCards());
                game.Run("send HandBookCtrl OnCancel 2");
                Assert.False(Get("BuyedWarn0").activeSelf || Get("BuyedWarn2").activeSelf);
            }
        }
        static (string, long) SKErrorDomainCode(TransactionEventArgs e) { return (e.error.domain, e.error.code); }

        [Fact]
        public void APaidPurchaseUnlocksEveryCardAndHidesTheBuyButton()
        {
            using (var game = AtHandBook())
            {
                // paid, by the test alone: the payment's transaction is marked purchased before the store answers
                IAPXT.InitializationCompleted += (s, e) =>
                {
                    // This runs after the store script has queued its payment, so each queued
                    // transaction can be changed before the store processes it.
                    foreach (SKPaymentTransaction t in SKPaymentQueue.DefaultQueue().transactions)
                    {
                        UP_NSObject_setValue_forKey_(t.Uuid, "1", "transactionState");
                        UP_NSObject_setValue_forKey_(t.Uuid, "", "error");
                    }
                };
                bool completed = false;
                IAPXT.TransactionCompleted += (s, e) => completed = e.productID == Product && e.quantity == 1;
                game.Run("wait 0.2");
                Assert.True(completed);
                // Every card row becomes active, so the count of all rows equals the count of
                // active ones. The finished transaction leaves the default queue empty.
                Assert.Equal(TestGame.Read(sql => sql.GetCardSpriteInfo().Count), ActiveCards());
                Assert.False(Get("BuyedBtn").activeSelf);
                Assert.Empty(SKPaymentQueue.DefaultQueue().transactions);
            }
        }

        [Fact]
        public void ARestoreThroughThePaymentQueueCompletes()
        {
            using (var game = AtHandBook())
            {
                bool restored = false;
                IAPXT.RestorationCompleted += (s, e) => restored = true;
                game.Run("wait 0.2");
                SKPaymentQueue.DefaultQueue().RestoreCompletedTransactions();
                // The restore reply is not delivered inside the call; it needs frames, so restored
                // stays false until the next wait.
                Assert.False(restored);
                game.Run("wait 0.1");
                Assert.True(restored);
            }
        }

        [Fact]
        public void TheProductPageLoadsShowsAndIsDismissedWhenClosed()
        {
            using (var game = AtHandBook())
            {
                var root = UIApplication.SharedApplication().keyWindow.rootViewController;
                IAPXT.ShowProductView("123456");
                game.Run("wait 0.1");
                // The presented controller is read from root by key and wrapped through the object
                // cache, so its presentingViewController can be compared with root and checked
                // again after done.
                var page = _ObjectCache._Create(typeof(SKStoreProductViewController), UP_NSObject_valueForKey_(root.Uuid, "presentedViewController")) as SKStoreProductViewController;
                Assert.Same(root, page.presentingViewController);
                UP_NSObject_performSelector_withObject_(page.Uuid, "done", "");
                game.Run("wait 0.1");
                Assert.Null(page.presentingViewController);
            }
        }

        [Fact]
        public void AProductOutsideTheCatalogueFailsTheInitialization()
        {
            using (var game = AtHandBook())
            {
                game.Run("wait 0.2");
                string[] invalid = null;
                IAPXT.InitializationFailed += (s, e) => invalid = e.invalidIDs;
                // Subscribed after the first initialization has settled, so only this Init can set
                // invalid. One unknown ID fails it although Product is valid, and only the unknown
                // ID is reported.
                IAPXT.Init(new[] { "no.such.product", Product });
                game.Run("wait 0.1");
                Assert.Equal(new[] { "no.such.product" }, invalid);
            }
        }
    }
}
