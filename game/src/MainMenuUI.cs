/*
 * Drives the main menu. Start applies the player's head sprite and the saved sound state. Button
 * handlers either open info panels or set the static loadName and load the scene named in
 * loadingSence, which then reads loadName. GetAreaInfo stores the chosen area in _willLoadNum, and
 * LoadTanXian or LoadSPT later pass it to SetAreaNum. Sound changes flip
 * GlobleManager.playerinfo.soundonoff, save it through SqlManager and re-run AudioOnOff on the
 * main camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MainMenuUI : MonoBehaviour {
	
	public UILabel xxStar;

	public GameObject spriteIcon;
	public GameObject bossIcon;
	public GameObject UIGridParent;
	public UIImageButton playerIcon;
	public GameObject showAreaInfo;
	public GameObject notEnoughVitality;
	/// <summary>
	/// Area index chosen in GetAreaInfo; it stays 0 until an area is opened, so a load before that
	/// uses area 0.
	/// </summary>
	private int _willLoadNum = 0;
	/// <summary>
	/// Minion icons made by GetAreaInfo, kept so that the next call can destroy them before it
	/// builds a new set.
	/// </summary>
	private List< GameObject> smallprego = new List< GameObject>();
	
	
	/// <summary>
	/// Indexed by area number, so valid area indices run from 0 to 4.
	/// </summary>
	private string [] AreaName = new string[]{"克洛斯星","海洋星","火山星","双子阿尔法星","双子贝塔星" };
	public string[] LoadName = new string[]{"ActiveCard", "ARExperience", "FreeFight", "CardGroup", "HandBook"};
	private bool _twoEscFlag = false;



	
	private int IconIndex = -1;

    public string loadingSence = string.Empty;//加载进度条场景

    public static string loadName = string.Empty;
    public static string loadSence = "Loading";

    public GameObject[] showInstruction;//操作说明
    public GameObject soundBtn;
    public GameObject Guide_Star;
    public GameObject Guide_Info;
	
	
	SqlManager _sqlconl = new SqlManager();

	// Use this for initialization
	void Start () {
	
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        // Copies the inspector scene name into the static field so other scripts can still read it
        // after this menu is gone.
        loadSence = loadingSence;

		// 设置玩家的头像
		playerIcon.normalSprite = "Head_NO_00" + GlobleManager.playerinfo.headId;
		playerIcon.hoverSprite = "Head_NO_00" + GlobleManager.playerinfo.headId;
		playerIcon.pressedSprite = "Head_NO_00" + GlobleManager.playerinfo.headId;
		playerIcon.GetComponentInChildren<UISprite>().spriteName = "Head_NO_00" + GlobleManager.playerinfo.headId;

		// 设置玩家的声音是否开启
        GlobleManager.playerinfo.soundonoff =  (GlobleManager.playerinfo.soundonoff == 0) ? 1 : 0;
		SetSoundOnOff();
	
	}

	void Update(){
		// The quit check runs before the flag is set, so the first Escape only arms the flag and a
		// later one quits; nothing here clears the flag.
		if(Input.GetKeyDown(KeyCode.Escape) && _twoEscFlag == true)
		{
			Application.Quit ();
			print ("2");
		}
		if(Input.GetKeyDown(KeyCode.Escape) && _twoEscFlag == false)
		{
			_twoEscFlag = true;
			print ("1");
		}
	}
	void LoadTanXian(){
		// Needs at least 4 vitality: with 3, 3 - 4 = -1, so the warning shows and no scene loads.
		if (GlobleManager.playerinfo.vitality - 4 < 0) {
			StartCoroutine(ShowNotVitality());
		} else {
			SetAreaNum (_willLoadNum);
			loadName = "ChooseSPTTanxian";
			GlobleManager.FlagSptTanxian = true;
			GlobleManager.LoadPicFlag = true;
			Application.LoadLevel (loadingSence);
		}
	}

	void LoadSPT(){
		// Same check as LoadTanXian but with a cost of 8; setting FlagSptTanxian to false makes
		// TypeSeclect build a boss fight.
		if (GlobleManager.playerinfo.vitality - 8 < 0) {
			StartCoroutine(ShowNotVitality());
		} else {
			SetAreaNum (_willLoadNum);
			loadName = "ChooseSPTTanxian";
			GlobleManager.FlagSptTanxian = false;
			GlobleManager.LoadPicFlag = true;
			Application.LoadLevel ( loadingSence );
		}
	}

	IEnumerator ShowNotVitality(){
		notEnoughVitality.SetActive (true);
		yield return new WaitForSeconds (2f);
		notEnoughVitality.SetActive (false);
	}

	void SetAreaNum(int num){
		GlobleManager.globeAreaNum = num;
		GlobleManager.globeAreaName = AreaName [num];
	}

	void LoadRank(){
		loadName = "Rank";
		Application.LoadLevel (loadingSence);
	}

	/// <summary>
	/// Clears the recognition lists and resets the counter before loading, so the next scene starts
	/// with no leftover entries; num indexes LoadName, from 0 to 4.
	/// </summary>
	void LoadSence(int num)
	{
        //清空待测图列表
        GlobleManager.charactersList.Clear();
        GlobleManager.showCharactersList.Clear();
        //清空待测图数字列表
        GlobleManager.charactersNumberList.Clear();
        //清空跟踪中的列表（如果有的话）
        DefaultTrackableEventHandler.trackableMarker.Clear();
        DefaultTrackableEventHandler.trackableShow.Clear();
        //先将已出现总数设为零，之后再走generator处添加。
        GetMaxFramemarkerNumber.currentFramemarkerNumber = 0;

        loadName = LoadName[num];
        Application.LoadLevel(loadingSence);
        CardGroupCtrl.showNullCardGroup = true;
	}

	void GetAreaInfo(int num){
        // While FirstStar is 1 only the guide shows, and the area panel, _willLoadNum and the icon
        // list stay as they were.
        if (GlobleManager.playerinfo.FirstStar == 1)
        {
            Guide_Star.SetActive(true);
            return;
        }
        foreach (GameObject prego in smallprego)
        {
            Destroy(prego);
        }
        smallprego.Clear();


		_willLoadNum = num;
        

		showAreaInfo.SetActive (true);

		xxStar.text = AreaName [num];

		// Card 0 of the area is shown as the boss; the loop below starts at 1, so each remaining
		// card gets a small icon.
		bossIcon.GetComponentInChildren<UISprite>().spriteName = "Head_" + Fight.AreaSpriteMgr.AreaspriteCard [num].spriteCard [0].id;

		for (int i = 1; i < Fight.AreaSpriteMgr.AreaspriteCard [num].spriteCard.Count; ++i) {
			GameObject go = ( GameObject)Instantiate ( spriteIcon );
			go.transform.parent = UIGridParent.transform;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			
			go.GetComponentInChildren<UISprite>().spriteName = "Head_" + Fight.AreaSpriteMgr.AreaspriteCard [num].spriteCard [i].id;

			smallprego.Add( go);
		}

		// Sets the clip range x and the panel's local x to 0 so the list scrolls back to its start
		// for the new area, then asks the grid to lay out the new icons.
		Vector4 vect = UIGridParent.transform.parent.GetComponent<UIPanel>().clipRange;
		vect.x = 0;
		UIGridParent.transform.parent.GetComponent<UIPanel>().clipRange = vect;

		Vector3 vec = UIGridParent.transform.parent.transform.localPosition;
		vec.x = 0;
		UIGridParent.transform.parent.localPosition = vec;
		UIGridParent.GetComponent<UIGrid>().repositionNow = true;
	}

	void CloseAreaShow(){
		showAreaInfo.SetActive (false);
	}


    void ShowInstruction(int num)
    {
        // For the first two panels the odd number opens and the even number closes; 4 and 5 only
        // open, and any other value does nothing.
        switch (num)
        {
            case 0://操作说明-探险
                showInstruction[0].SetActive(false);
                break;
            case 1://操作说明-探险
                showInstruction[0].SetActive(true);
                break;
            
            case 2://操作说明-图鉴
                showInstruction[1].SetActive(false);
                break;
            case 3://操作说明-图鉴
                // While FirstInfo is 1 the guide appears in place of the handbook instruction
                // panel.
                if (GlobleManager.playerinfo.FirstInfo == 1)
                {
                    Guide_Info.SetActive(true);
                    return;
                }
                showInstruction[1].SetActive(true);
                break;

            case 4://操作说明 - 操作区
                showInstruction[2].SetActive(true);
                break;
            case 5:
                showInstruction[3].SetActive(true);//操作说明 - 统计
                break;
        }
    }

    void SetSoundOnOff()
    {
        // Flips 0 to 1 and any other value to 0; a result of 1 gets the sound_1/sound_2 sprites,
        // and anything else gets sound_3/sound_4.
        GlobleManager.playerinfo.soundonoff = 
            (GlobleManager.playerinfo.soundonoff == 0) ? 1 : 0;

        if (GlobleManager.playerinfo.soundonoff == 1)
        {
            soundBtn.GetComponent<UIImageButton>().normalSprite = "sound_1";
            soundBtn.GetComponent<UIImageButton>().hoverSprite = "sound_2";
            soundBtn.GetComponent<UIImageButton>().pressedSprite = "sound_2";

            soundBtn.GetComponentInChildren<UISprite>().spriteName = "sound_1";

        }
        else
        {
            soundBtn.GetComponent<UIImageButton>().normalSprite = "sound_3";
            soundBtn.GetComponent<UIImageButton>().hoverSprite = "sound_4";
            soundBtn.GetComponent<UIImageButton>().pressedSprite = "sound_4";

            soundBtn.GetComponentInChildren<UISprite>().spriteName = "sound_3";
        }

        //notice the change
        StartCoroutine(changeSqlDate("Sound"));

        // Re-runs AudioOnOff.Start so the new setting takes effect at once; it needs an object
        // tagged MainCamera that carries AudioOnOff.
        GameObject.FindWithTag("MainCamera").GetComponent<AudioOnOff>().Start();
    }

    void ResetFunc()
    {
        _sqlconl.SetItemValue<int>("PlayerInfo", "Vitality", 50, 1);
        _sqlconl.SetItemValue<string>("PlayerInfo", "Pwd", string.Empty, 1);
    }
	
	/// <summary>
	/// Only "Sound" is handled; the write runs synchronously before the single yield, so the value
	/// is stored before the coroutine first returns.
	/// </summary>
	IEnumerator changeSqlDate(string str)
	{
		switch(str)
		{
			case "Sound":
			_sqlconl.SetItemValue<int>("PlayerInfo", "SoundOnOff",GlobleManager.playerinfo.soundonoff , 1);
				break;
		}
		
		yield return null;
	}
    

    void ShowGuide()
    {
        showInstruction[4].SetActive(true);
    }

    void CloseGuide()
    {
        showInstruction[4].SetActive(false);
    }
}
