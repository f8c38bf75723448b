/*
 * Sells one in-app product and, when a purchase completes, unlocks every character in a local
 * SQLite database. Start hides the loading panels and, on a device, subscribes to the store events
 * and initializes the store with the single ItemId. Once initialization completes, its handler
 * calls buy, which starts the purchase. A completed transaction runs buySucess, which opens the
 * database, runs the unlock update and closes it in that order, since GetAllCard and CloseSql rely
 * on the db field that OpenSql sets.
 */
using UnityEngine;
using System.Collections.Generic;
using TELREVIK.iOS.IAP;
using System.Collections;
using System;
using System.IO;
using TELREVIK.Core;
using TELREVIK.Utils;

public class MyStore : MonoBehaviour
{
	public string ItemId = "com.Evbelio.FingerGame.gold_10";

	private bool isBuyIng = false;
	private bool bInitSucess = false;

	public GameObject loadingPlan;
	public GameObject loadingPlanBG;


	public string dbname;
	public string TableName;
	private SQLiteDB db = null;
	private string log = string.Empty;


	#region active
	/// <summary>
	/// When no database exists yet in persistentDataPath, the bundled copy is read from
	/// StreamingAssets, written there and opened; otherwise the existing file is opened. Messages
	/// build up in log, but only the existing-file branch prints it. Exceptions are caught and
	/// written to log, leaving db unopened.
	/// </summary>
	public void OpenSql(){
		db = new SQLiteDB ();
		log = string.Empty;
		string dbPath = Application.persistentDataPath + "/" + dbname;
	 
		if (!File.Exists (dbPath)) { // file not exsit
			byte[] data = null;
			string path = Application.streamingAssetsPath + "/" + dbname;
			log += "asset path is: " + path;
			
			WWW www = new WWW (path);

			Download (www);

			data = www.bytes;
		
		
			// A null byte array skips both the copy and the open, so db stays unopened.
			if (data != null) {

				try {
					// FileMode.Create replaces any partial file already at dbPath.
					using (FileStream fs = new FileStream (dbPath, FileMode.Create, FileAccess.Write)) {
						fs.Write (data, 0, data.Length);
						log += "\nCopy database from streaminAssets to persistentDataPath: " + dbPath;
					}
					db.Open (dbPath);	
		
					log += "\nDatabase created! filename: " + dbPath;		
					return;
				} catch (Exception ex) {
					log += "\nTest Fail with Exception " + ex.ToString ();
					log += "\n\n Did you copy test.db into StreamingAssets ?\n";
				}
			}
		} else {

			try {
				db.Open (dbPath);	
			
				log += "Database created! filename:" + dbPath;
			
				Debug.Log (log);

			} catch (Exception ex) {
				log += "\nTest Fail with Exception " + ex.ToString ();
				log += "\n on WebPlayer it must give an exception, it's normal.";
			}
		}

	}
	public void CloseSql(){
		db.Close ();
		print ("db close");
	}
	private IEnumerator Download(WWW www){
		yield return www;
		
		do {
		} while (!www.isDone);
	}
	public void GetAllCard(){
		// The update sets actived on every row of charactars. Step is called until it returns
		// false so the statement runs to completion before Release frees it.
		string sqlString = "update charactars set actived=1;";
		print (sqlString);
		SQLiteQuery qGetAllCard = new SQLiteQuery(db, sqlString);
		int i = 0;
		while ( qGetAllCard.Step() ) {
			i++;
		}
		qGetAllCard.Release();

	}

	private void FinishBuyTis(){
		Debug.Log ("ACTIVE ALLCARD");
	}

	#endregion

	// Use this for initialization
	void Start ()
	{
		loadingPlan.SetActive (false);
		loadingPlanBG.SetActive (false);
		if (CoreXT.IsDevice)
		{
			SubscribeEvents ();
			IAPXT.Init (new string[]{ItemId});
		}
	}


	public void buy ()
	{
		// Until initialization reports back, a purchase request only shows both loading panels.
		// The InitializationCompleted handler then hides them and calls buy again.
		if (!bInitSucess) {
			Debug.Log ("try later..........");
			loadingPlan.SetActive (true);
			loadingPlanBG.SetActive (true);
			return;
		}
		IAPXT.Buy (ItemId, 1);
		isBuyIng = true;
		loadingPlanBG.SetActive (true);
		Debug.Log ("BUy....");
	}


	public void buySucess ()
	{
		OpenSql ();
		GetAllCard ();
		CloseSql ();
		FinishBuyTis ();
	}

	void SubscribeEvents ()
	{
		isBuyIng = false;
		IAPXT.InitializationCompleted += delegate (object sender, InitializationEventArgs e) {
			Debug.Log ("InitializationCompleted");
			bInitSucess = true;
			loadingPlan.SetActive (false);
			loadingPlanBG.SetActive (false);
			buy ();
		};
		IAPXT.InitializationFailed += delegate (object sender, InitializationEventArgs e) {
			Debug.Log ("InitializationFailed: " + Json.Serialize (e.invalidIDs));
			bInitSucess = true;
			loadingPlan.SetActive (false);
			loadingPlanBG.SetActive (false);
		};
		IAPXT.TransactionCompleted += delegate (object sender, TransactionEventArgs e) {
			Debug.Log ("TransactionCompleted: " + e.productID + ", " + e.quantity);
			// The database unlock runs before the background panel is hidden, so the panel stays
			// visible while that work runs.
			buySucess ();
			loadingPlanBG.SetActive (false);
			if (e.hasDownloads)
			{
				// The hosted-content path is only logged here; nothing is read from it.
				string filePath = Application.persistentDataPath + "/downloads/" + e.productID;
				Debug.Log ("has downloads at: " + filePath);
			}
		};
		IAPXT.TransactionFailed += delegate (object sender, TransactionEventArgs e) {
			Debug.Log ("TransactionFailed: " + e.productID + ", " + e.quantity + ", " + e.error.LocalizedDescription ());
			loadingPlanBG.SetActive (false);
		};
		IAPXT.DownloadUpdated += delegate (object sender, DownloadEventArgs e) {
			// Only the first entry of e.downloads is logged.
			Debug.Log ("DownloadUpdated: " + e.downloads[0].downloadState + ", " + e.downloads[0].progress);
		};
		IAPXT.RestorationCompleted += delegate {
			Debug.Log ("RestorationCompleted");
		};
		IAPXT.RestorationFailed += delegate (object sender, TELREVIKErrorEventArgs e) {
			Debug.Log ("RestorationFailed: " + e.domain + ", " + e.code + ", " + e.description);
		};
	}

}
