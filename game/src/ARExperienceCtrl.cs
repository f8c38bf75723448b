/*
 * Prepares the AR scene on start: it frees unused assets and memory, publishes the two inspector
 * objects through static fields, and builds GetAllCardDate with a manager whose connection is open
 * only during that call.
 */
using System;
using UnityEngine;

public class ARExperienceCtrl : MonoBehaviour {

    public GameObject CharacterFirstTemp;
    public static GameObject CharacterFirst;
    public GameObject ItemCardWarnTemp;
    public static GameObject ItemCardWarn;

    void Start () {
        Resources.UnloadUnusedAssets();
        GC.Collect();
        SqlManager sqlmanager = new SqlManager();
        CharacterFirst = CharacterFirstTemp;
        ItemCardWarn = ItemCardWarnTemp;
        sqlmanager.OpenSql(sqlmanager.DataBaseName);
        new GetAllCardDate(sqlmanager);
        sqlmanager.CloseSql();

    }
	
	void Update () {
       
        
	}
    private void BackToMainMenu()
    {

        MainMenuUI.loadName = "MainMenu";
        Application.LoadLevel(MainMenuUI.loadSence);
    }
    
}
