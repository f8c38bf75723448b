/*
 * Sells one in-app product through the IAPXT plugin and drives loading overlays and warning panels
 * from its events. Start hides both overlays and, only when CoreXT.IsDevice is true, attaches the
 * event handlers and then initializes the plugin with the single ItemId. buy either shows the
 * loading overlays while initialization is pending or requests one unit of ItemId. When
 * initialization completes, its handler hides the overlays and calls buy. A completed transaction
 * runs buySucess, which calls SqlManager.GetAllCard and hides BuyedBtn.
 */
using UnityEngine;
using TELREVIK.iOS.IAP;
using TELREVIK.Core;
using TELREVIK.Utils;

public class ARSeerStore : MonoBehaviour
{
    public GameObject loadingPlan;
    public GameObject loadingPlanBG;
    /// <summary>
    /// Indices 0 to 3 are used, so the array needs at least four entries; 0 is shown with 1 after
    /// success or with 2 after failure.
    /// </summary>
    public GameObject[] WarnShow;
    public GameObject BuyedBtn;
    private bool isBuyIng;
    private bool bInitSucess;

    public string ItemId = "com.Ultraman.FingerGame.gold_10";

    void FinishBuyTis()
    {
        Debug.Log("ACTIVE ALLCARD");
    }
    void Start()
    {
        loadingPlan.SetActive(false);
        loadingPlanBG.SetActive(false);
        if (CoreXT.IsDevice)
        {
            // Handlers are attached before Init so that events raised by initialization already
            // have listeners.
            SubscribeEvents();

            string[] ids = { ItemId };
            IAPXT.Init(ids);
        }
    }
    public void buy()
    {
        WarnShow[0].SetActive(false);
        WarnShow[3].SetActive(false);
        // Until an initialization event sets the flag, only the overlays appear; both
        // initialization handlers hide them again.
        if (!bInitSucess)
        {
            Debug.Log("try later..........");
            loadingPlan.SetActive(true);
            loadingPlanBG.SetActive(true);
            return;
        }
        IAPXT.Buy(ItemId, 1);
        isBuyIng = true;
        loadingPlanBG.SetActive(true);
        Debug.Log("BUy....");
    }
    public void buySucess()
    {
        SqlManager sql = new SqlManager();
        sql.GetAllCard();
        BuyedBtn.SetActive(false);
        FinishBuyTis();
    }
   
    void SubscribeEvents()
    {
        isBuyIng = false;
        IAPXT.InitializationCompleted += (object sender, InitializationEventArgs e) =>
        {
            Debug.Log("InitializationCompleted");
            bInitSucess = true;
            loadingPlan.SetActive(false);
            loadingPlanBG.SetActive(false);
            buy();
        };

        IAPXT.InitializationFailed += (object sender, InitializationEventArgs e) =>
        {
            Debug.Log("InitializationFailed: " + Json.Serialize(e.invalidIDs));
            bInitSucess = true;
            loadingPlan.SetActive(false);
            loadingPlanBG.SetActive(false);
        };

        IAPXT.TransactionCompleted += (object sender, TransactionEventArgs e) =>
        {
            Debug.Log("TransactionCompleted: " + e.productID + ", " + e.quantity);
            buySucess();
            loadingPlan.SetActive(false);
            loadingPlanBG.SetActive(false);
            WarnShow[0].SetActive(true);
            WarnShow[1].SetActive(true);
            // The download path is built only for the log message here.
            if (e.hasDownloads)
            {
                string path = Application.persistentDataPath + "/downloads/" + e.productID;
                Debug.Log("has downloads at: " + path);
            }
        };

        IAPXT.TransactionFailed += (object sender, TransactionEventArgs e) =>
        {
            Debug.Log("TransactionFailed: " + e.productID + ", " + e.quantity + ", " + e.error.LocalizedDescription());
            loadingPlan.SetActive(false);
            loadingPlanBG.SetActive(false);
            WarnShow[0].SetActive(true);
            WarnShow[2].SetActive(true);
        };

        IAPXT.DownloadUpdated += (object sender, DownloadEventArgs e) =>
        {
            // Only the first download entry is read, so the downloads array must not be empty.
            Debug.Log("DownloadUpdated: " + e.downloads[0].downloadState + ", " + e.downloads[0].progress);
        };

        IAPXT.RestorationCompleted += (object sender, System.EventArgs e) =>
        {
            Debug.Log("RestorationCompleted");
        };

        IAPXT.RestorationFailed += (object sender, TELREVIKErrorEventArgs e) =>
        {
            Debug.Log("RestorationFailed: " + e.domain + ", " + e.code + ", " + e.description);
        };
    }
}
