/*
 * Runs the battle screen in a Unity scene. Start spawns a model for each sprite card in the
 * current deck and for each entry of GlobleManager.EnemyList, then draws the HP, MP, name and
 * level widgets, where side 0 is the player and side 1 the enemy. Other code drives it through the
 * Messenger events registered in OnEnable, and it reports the player's choices by broadcasting
 * "ChooseAction" with a numeric code. A nine-second choice countdown is started and stopped only
 * through the static flags TimeGo and TimeStop, which Update polls, so any class can control it.
 * HP and MP changes are passed in through the static fields FightDamage, FightDef and FightMP,
 * which must be set before ChangeUI runs.
 */
using UnityEngine;
using System.Collections;
using System;
using Card;
using System.Linq;
using TELREVIK.Utils;
using Fight;
using System.Collections.Generic;
public class UIControl : MonoBehaviour
{
	public int cardssss;
    /// <summary>
    /// Index 0 is the parent for player models and index 1 the parent for enemy models.
    /// </summary>
    public Transform[] SpritePos;
    /// <summary>
    /// This array and the MP, name and number arrays below are indexed by side: 0 for the player, 1
    /// for the enemy.
    /// </summary>
    public UISlider[] HPslider;
    public UISlider[] MPslider;
    public UILabel[] name;
    public UILabel[] HPnum;
    public UILabel[] MPnum;
    /// <summary>
    /// For the i-th fighter, entry i is its head icon and entry i+3 is a marker that ResetUI turns
    /// on when that fighter's HP is 0 or less; enemyIcon works the same way.
    /// </summary>
    public UISprite[] playerIcon;
    public UISprite[] enemyIcon;
    /// <summary>
    /// Floating damage or heal text, one label per side, which HideBloodLost clears one second
    /// after each HP change.
    /// </summary>
    public UILabel[] bloodlost;
    /// <summary>
    /// Entries 0 to 2 belong to player fighters and entries from 3 onward to enemy fighters, as
    /// ResetUI indexes them.
    /// </summary>
    public UILabel[] Level;
    /// <summary>
    /// Subtracted from HP by ChangeUI, so a negative value heals.
    /// </summary>
    public static int FightDamage = 0;
    /// <summary>
    /// Any value above 1 makes an HP change also add 5 MP, and ChangeUI puts it back to 1
    /// afterwards.
    /// </summary>
    public static int FightDef = 1;
    /// <summary>
    /// Subtracted from MP by ChangeUI, so a negative value restores MP.
    /// </summary>
    public static int FightMP = 0;
	public GameObject Btn_ChooseAction;
	public GameObject TimeNumObj;
	/// <summary>
	/// Set by any code to start a countdown; Update clears it once the coroutine has started.
	/// </summary>
	public static bool TimeGo;
	/// <summary>
	/// Set to end the countdown and close the choice UI on the next Update.
	/// </summary>
	public static bool TimeStop;
	public static bool GameOverFlag;
	public UIAtlas[] cardAtlas;
	public GameObject cardPre;
	public GameObject uiGrid;
	public GameObject choosePanel;
	public GameObject UIBtnClose;
	public GameObject BackSprite;
    public GameObject PanelWin;
    public GameObject PanelLost;
    public GameObject PanelWarn;
    public UILabel[] ExpLabel;
    /// <summary>
    /// When true, Start broadcasts "SpriteOpen" for the first player model and the first enemy
    /// model.
    /// </summary>
    public bool notARMode = true;
    /// <summary>
    /// Seconds left on the countdown; Update sets it back to 9 whenever a countdown starts.
    /// </summary>
    int count = 9;
    /// <summary>
    /// The deck that supplies the sprite, skill and item cards; taken from CardGroupMgr in Start.
    /// </summary>
    CardGroup CurrGroup;
    /// <summary>
    /// The card buttons now shown in the choose panel; ClearList destroys them before each rebuild.
    /// </summary>
    List<GameObject> chooseList = new List<GameObject>();
    void Start()
    {
	//清除内存
	    Resources.UnloadUnusedAssets ();
    	System.GC.Collect ();
        // These shared collections are refilled below, so they are emptied first to drop fighters
        // and models left from an earlier battle.
        GlobleManager.PlayerList.Clear();
		CurrGroup = CardGroupMgr.currGroup;
        GlobleManager.FightSprite.Clear();
        for (int i = 0; i < CurrGroup.spriteCard.Count; i++)
        {
            FightDate _fight = FightDate.SetSpriteDate(CurrGroup.spriteCard[i]);
            GlobleManager.PlayerList.Add(_fight);
            // The prefab path is built from the fighter Id. The dictionary keys "P_"+Id and
            // "E_"+Id must be unique within a side.
            GameObject _Sprite = Instantiate(Resources.Load("Characters/ARSeer_" + _fight.Id)) as GameObject;
            // Assigning transform.parent keeps the world scale and so alters the local scale; the
            // prefab's local scale is saved here and put back after the move.
            Vector3 originalScale = _Sprite.transform.localScale;
            _Sprite.transform.parent = SpritePos[0];
            _Sprite.transform.localRotation = Quaternion.Euler(Vector3.zero);
            _Sprite.transform.localPosition = Vector3.zero;
            _Sprite.transform.localScale = originalScale;
   			// Only player models are moved to layer 9.
   			SetLayerRecursively(_Sprite,9);
            GlobleManager.FightSprite.Add("P_" + _fight.Id, _Sprite);
        }
        for (int i = 0; i < GlobleManager.EnemyList.Count; i++)
        {
            GameObject _Sprite = Instantiate(Resources.Load("Characters/ARSeer_" + GlobleManager.EnemyList[i].Id)) as GameObject;
            Vector3 originalScale = _Sprite.transform.localScale;
            _Sprite.transform.parent = SpritePos[1];
            _Sprite.transform.localRotation = Quaternion.Euler(Vector3.zero);
            _Sprite.transform.localPosition = Vector3.zero;
            _Sprite.transform.localScale = originalScale;
   			GlobleManager.FightSprite.Add("E_" + GlobleManager.EnemyList[i].Id, _Sprite);
        }
        // Shows the first fighter of each side in the bars and hides every other model.
        ResetUI(0, 0);
        ResetUI(1, 0);
        HideBloodLost();
		// The countdown stays off until ShowBtn asks for it.
		TimeGo = false;
        if (notARMode)
        {
            Messenger<GameObject, bool>.Broadcast("SpriteOpen", GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id], false);
            Messenger<GameObject, bool>.Broadcast("SpriteOpen", GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id], true);
        }
		
    }
    /// <summary>
    /// Puts obj and its descendants on newLayer, skipping every child tagged "Particel" together
    /// with that child's whole subtree.
    /// </summary>
    void SetLayerRecursively(GameObject obj, int newLayer)
	{
	    obj.layer = newLayer;
	    
		foreach (Transform child in obj.transform)
		{
			if(child.tag != "Particel")
	        SetLayerRecursively(child.gameObject, newLayer);
		}
	    
	}
	/// <summary>
	/// Runs one step per second. For example, count 9 shows 9, then 8, down to 1, and once it
	/// reaches 0 the code broadcasts the same code 1 that an attack sends and raises TimeStop. Each
	/// step starts the next step as a new coroutine.
	/// </summary>
	IEnumerator waitforTimeGo()//等待选择
	{
		TimeNumObj.GetComponent<UISprite>().spriteName = count.ToString();
		yield return new WaitForSeconds(1f);
		count--;
		if(count>0)
			StartCoroutine(waitforTimeGo());//协同
		else
		{
			Messenger<int>.Broadcast("ChooseAction", 1);
			TimeStop = true;
		}
	}
    void Update()
    {
        // On Space, logs the names of the deck's sprite cards.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            foreach (SpriteCardInfo item in CardGroupMgr.currGroup.spriteCard)
            {
                print(item.name);
            }
        }
		if (TimeGo)
		{
			// Resets the counter before the coroutine starts; TimeGo is cleared after the start so
			// that one request starts only one chain.
			count = 9;            
			TimeNumObj.SetActive(true);
			StartCoroutine(waitforTimeGo());
			TimeGo = false;
		}
		if (TimeStop)
		{
			TimeStop = false;
			Btn_ChooseAction.SetActive(false);
			choosePanel.SetActive(false);
			TimeNumObj.SetActive(false);
			// Also ends the pending waitforTimeGo chain, which would otherwise keep counting and
			// later send a default attack.
			StopAllCoroutines();
		}
    }
    void OnEnable()
    {
        // Every listener added here is removed in OnDisable, so the handlers never outlive an
        // enabled component.
        Messenger<int>.AddListener("ShowPanel", ShowPanel);
        Messenger<bool>.AddListener("InsChooseSprite", InsChooseSprite);
        Messenger<bool>.AddListener("ShowBtn", ShowBtn);
        Messenger<int, int>.AddListener("ResetUI", ResetUI);
        Messenger<int, int>.AddListener("ChangeUI", ChangeUI);
        Messenger.AddListener("GameOver", GameOver);
    }
    void OnDisable()
    {
        Messenger<int>.RemoveListener("ShowPanel", ShowPanel);
        Messenger<bool>.RemoveListener("InsChooseSprite", InsChooseSprite);
        Messenger<bool>.RemoveListener("ShowBtn", ShowBtn);
        Messenger<int, int>.RemoveListener("ResetUI", ResetUI);
        Messenger<int, int>.RemoveListener("ChangeUI", ChangeUI);
        Messenger.RemoveListener("GameOver", GameOver);
    }
    void GameOver()
    {
    }
    /// <summary>
    /// Sets whether the action button shows, and always asks for a new countdown, even when flag is
    /// false.
    /// </summary>
    void ShowBtn(bool flag)
    {
        Btn_ChooseAction.SetActive(flag);
        TimeGo = true;
    }
    /// <summary>
    /// Checks only the front fighter at index 0. If it has no HP, GameOverFlag is set to true
    /// unless any later fighter on that side still has HP. The run queue is then replaced with
    /// side-specific entries.
    /// </summary>
    void IsDeath(int PlayerorEnemy)
    {
        if (PlayerorEnemy == 0)
        {
            if (GlobleManager.PlayerList[0].curHp <= 0)
            {
                GameOverFlag = true;
                for(int i=1;i<GlobleManager.PlayerList.Count;i++)
                {
                    if (GlobleManager.PlayerList[i].curHp > 0)
                    {
                        GameOverFlag = false;
                    }
                }
                Messenger.Broadcast("RomoveRun");
                Messenger<int, string>.Broadcast("AddRun", 2, "SpriteDeath");
                Messenger<int, string>.Broadcast("AddRun", 5, "InsChooseSprite");
            }
        }
        else
        {
            if (GlobleManager.EnemyList[0].curHp <= 0)
            {
                GameOverFlag = true;
                for (int i = 1; i < GlobleManager.EnemyList.Count; i++)
                {
                    if (GlobleManager.EnemyList[i].curHp > 0)
                    {
                        GameOverFlag = false;
                    }
                }
                Messenger.Broadcast("RomoveRun");
                Messenger<int, string>.Broadcast("AddRun", 3, "SpriteDeath");
                Messenger<int, string>.Broadcast("AddRun", 4, "SpriteOpen");
            }
        }
        
    }
    /// <summary>
    /// Always changes the front fighter, index 0, of the chosen side. changeIndex 0 applies
    /// FightDamage to HP and changeIndex 1 applies FightMP to MP.
    /// </summary>
    void ChangeUI(int PlayerorEnemy, int changeIndex)
    {
        int index = 0;
        if (PlayerorEnemy == 0)
        {
            switch (changeIndex)
            {
                case 0:
                    // For the player, zero damage shows "+0"; the enemy branch uses < 0, so zero
                    // damage shows "-0" there.
                    bloodlost[0].text = FightDamage <= 0 ? "+" + Mathf.Abs(FightDamage) : "-" + FightDamage;
                    Invoke("HideBloodLost", 1f);
                    // HP never falls below 0 and is then capped at maxHP. For example, curHp 50
                    // with FightDamage 20 gives 30, and with FightDamage -20 and maxHP 60 it gives
                    // 70, which is capped to 60.
                    GlobleManager.PlayerList[index].curHp = GlobleManager.PlayerList[index].curHp - FightDamage <= 0 ? 0 : GlobleManager.PlayerList[index].curHp - FightDamage;
                    if (GlobleManager.PlayerList[index].curHp > GlobleManager.PlayerList[index].maxHP)
                    {
                        GlobleManager.PlayerList[index].curHp = GlobleManager.PlayerList[index].maxHP;
                    }
                    if (FightDef > 1)
                    {
                        // Replaces any pending FightMP and reuses the MP branch: subtracting -5
                        // adds 5 MP, up to maxMP.
                        FightMP = -5;
                        ChangeUI(0, 1);
                    }
                    HPslider[0].GetComponent<UISlider>().sliderValue = (float)GlobleManager.PlayerList[index].curHp / GlobleManager.PlayerList[index].maxHP;
                    HPnum[0].text = GlobleManager.PlayerList[index].curHp + "/" + GlobleManager.PlayerList[index].maxHP;
                    // Checked after the bars are redrawn, and FightDef is reset only after that,
                    // so every HP change starts with FightDef at 1.
                    IsDeath(0);
                    FightDef = 1;
                    break;
                case 1:
                    // MP is clamped the same way. For example, currMP 10 with FightMP 15 gives 0.
                    GlobleManager.PlayerList[index].currMP = GlobleManager.PlayerList[index].currMP - FightMP <= 0 ? 0 : GlobleManager.PlayerList[index].currMP - FightMP;
                    if (GlobleManager.PlayerList[index].currMP > GlobleManager.PlayerList[index].maxMP)
                    {
                        GlobleManager.PlayerList[index].currMP = GlobleManager.PlayerList[index].maxMP;
                    }
                    MPslider[0].GetComponent<UISlider>().sliderValue = (float)GlobleManager.PlayerList[index].currMP / GlobleManager.PlayerList[index].maxMP;
                    MPnum[0].text = GlobleManager.PlayerList[index].currMP + "/" + GlobleManager.PlayerList[index].maxMP;
                    break;
            }
        }
        else
        {
            switch (changeIndex)
            {
                case 0:
                    // Same clamping rules as the player branch, on the enemy's widgets.
                    bloodlost[1].text = FightDamage < 0 ? "+" + Mathf.Abs(FightDamage) : "-" + FightDamage;
                    Invoke("HideBloodLost", 1f);
                    GlobleManager.EnemyList[index].curHp = GlobleManager.EnemyList[index].curHp - FightDamage <= 0 ? 0 : GlobleManager.EnemyList[index].curHp - FightDamage;
                    if (GlobleManager.EnemyList[index].curHp > GlobleManager.EnemyList[index].maxHP)
                    {
                        GlobleManager.EnemyList[index].curHp = GlobleManager.EnemyList[index].maxHP;
                    }
                    if (FightDef > 1)
                    {
                        FightMP = -5;
                        ChangeUI(1, 1);
                    }
                    HPslider[1].GetComponent<UISlider>().sliderValue = (float)GlobleManager.EnemyList[index].curHp / GlobleManager.EnemyList[index].maxHP;
                    HPnum[1].text = GlobleManager.EnemyList[index].curHp + "/" + GlobleManager.EnemyList[index].maxHP;
                    IsDeath(1);
                    FightDef = 1;
                    break;
                case 1:
                    GlobleManager.EnemyList[index].currMP = GlobleManager.EnemyList[index].currMP - FightMP <= 0 ? 0 : GlobleManager.EnemyList[index].currMP - FightMP;
                    if (GlobleManager.EnemyList[index].currMP > GlobleManager.EnemyList[index].maxMP)
                    {
                        GlobleManager.EnemyList[index].currMP = GlobleManager.EnemyList[index].maxMP;
                    }
                    MPslider[1].GetComponent<UISlider>().sliderValue = (float)GlobleManager.EnemyList[index].currMP / GlobleManager.EnemyList[index].maxMP;
                    MPnum[1].text = GlobleManager.EnemyList[index].currMP + "/" + GlobleManager.EnemyList[index].maxMP;
                    break;
            }
        }
    }
    /// <summary>
    /// Called by name through Invoke one second after each HP change.
    /// </summary>
    void HideBloodLost()
    {
        bloodlost[0].text = string.Empty;
        bloodlost[1].text = string.Empty;
    }
    /// <summary>
    /// Index picks the fighter whose bars and name are shown, while icons and levels are drawn for
    /// every fighter on the side. Models other than list index 0 are hidden whatever Index is. Dead
    /// markers are switched on here and never switched off.
    /// </summary>
    void ResetUI(int PlayerorEnemy, int Index)
    {
        FightDate _fightDate;
        switch (PlayerorEnemy)
        {
            case 0:
                _fightDate = GlobleManager.PlayerList[Index];
                for (int i = 0; i < GlobleManager.PlayerList.Count; i++)
                {
                    if (i != 0)
                    {
                        GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[i].Id].SetActive(false);
                    }
                    playerIcon[i].gameObject.SetActive(true);
                    playerIcon[i].GetComponent<UISprite>().spriteName = "Head_" + GlobleManager.PlayerList[i].Id;
                    Level[i].gameObject.SetActive(true);
                     Level[i].text = "Lv:" + GlobleManager.PlayerList[i].level;
                     if (GlobleManager.PlayerList[i].curHp <= 0)
                     {
                         playerIcon[i + 3].gameObject.SetActive(true);
                     }
                }
                break;
            default:
              _fightDate = GlobleManager.EnemyList[Index];
                for (int i = 0; i < GlobleManager.EnemyList.Count; i++)
                {
                    if (i != 0)
                    {
                        GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[i].Id].SetActive(false);
                    }
                    enemyIcon[i].gameObject.SetActive(true);
                    enemyIcon[i].GetComponent<UISprite>().spriteName = "Head_" + GlobleManager.EnemyList[i].Id;
                    Level[i+3].gameObject.SetActive(true);
                    Level[i+3].text = "Lv:" + GlobleManager.EnemyList[i].level;
                    if (GlobleManager.EnemyList[i].curHp <= 0)
                    {
                        enemyIcon[i + 3].gameObject.SetActive(true);
                    }
                }
                break;
        }
       
        // PlayerorEnemy indexes the two-entry arrays, so callers pass 0 or 1, although every
        // non-zero value takes the enemy branch above.
        HPslider[PlayerorEnemy].GetComponent<UISlider>().sliderValue = (float)_fightDate.curHp / _fightDate.maxHP;
        MPslider[PlayerorEnemy].GetComponent<UISlider>().sliderValue = (float)_fightDate.currMP / _fightDate.maxMP;
        HPnum[PlayerorEnemy].text = _fightDate.curHp + "/" + _fightDate.maxHP;
        MPnum[PlayerorEnemy].text = _fightDate.currMP + "/" + _fightDate.maxMP;
        name[PlayerorEnemy].text = _fightDate.name;
    }
    /// <summary>
    /// Turns a FightState value into an action. Attack, defend and power send codes 1, 3 and 4 and
    /// stop the timer. Skill, item and sprite only open a choice panel, so the countdown keeps
    /// running while the player chooses.
    /// </summary>
    void SetChooseAction(int num)
    {
        switch ((FightState)num)
        {
            case FightState.Atk: //攻击
                Messenger<int>.Broadcast("ChooseAction", 1);
				TimeStop = true;
                break;
            case FightState.Def://防御
                Messenger<int>.Broadcast("ChooseAction", 3);
				TimeStop = true;
                break;
            case FightState.Skill:
                InsChooseSkill();
                break;
            case FightState.Power://力量转换
                Messenger<int>.Broadcast("ChooseAction", 4);
				TimeStop = true;
                break;
            case FightState.Item:
                InsChooseItem();
                break;
            case FightState.TabSprite:
                InsChooseSprite();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Destroys the previous cards so that rebuilt panels do not stack up in the grid.
    /// </summary>
    void ClearList()
    {
        foreach (GameObject item in chooseList)
        {
            Destroy(item);
        }
        chooseList.Clear();
    }
	void CloseChoosePanel()
	{
		choosePanel.SetActive(false);
	}
    /// <summary>
    /// When flag is false the close button is hidden, so the panel can be left only by picking a
    /// sprite. Index 0 is the active fighter, so only indices 1 onward are listed. Each card sends
    /// its list index as a string, and SetChooseSprite parses it back.
    /// </summary>
    void InsChooseSprite(bool flag=true)
    {
        UIBtnClose.SetActive(flag);
        ClearList();
        choosePanel.SetActive(true);
        SetPanelSize(GlobleManager.PlayerList.Count - 1);
        for (int i = 1; i < GlobleManager.PlayerList.Count; i++)
        {
            GameObject go = Instantiate(cardPre) as GameObject;
            go.transform.parent = uiGrid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            if (GlobleManager.PlayerList[i].curHp > 0)
            {
                go.GetComponentInChildren<UISprite>().atlas = cardAtlas[0];
                
            }
            else
            {
                // A fighter with no HP gets the grey atlas and a disabled button, so it stays
                // visible but cannot be chosen.
                go.GetComponentInChildren<UISprite>().atlas = cardAtlas[1];
                go.GetComponentInChildren<UIButtonMessageWithString>().enabled = false;
            }
            go.GetComponentInChildren<UIButtonMessageWithString>().functionName = "SetChooseSprite";
            go.GetComponentInChildren<UIButtonMessageWithString>().sendString = i.ToString();
            go.GetComponentInChildren<UIButtonMessageWithString>().target = this.gameObject;
            go.GetComponentInChildren<UISprite>().spriteName = GlobleManager.PlayerList[i].Id;
            chooseList.Add(go);
        }
        uiGrid.GetComponent<UIGrid>().repositionNow = true;
    }
    void InsChooseSkill()
    {
        UIBtnClose.SetActive(true);
        ClearList();
        choosePanel.SetActive(true);
        // Keeps skills whose attribute matches the active fighter's or that are Normal. The two
        // attribute types are compared through their byte values.
        List<SkillCardInfo> skillCardList = CurrGroup.skillCard.Where(item => (byte)item.attr == (byte)GlobleManager.PlayerList[0].attr || item.attr == CardAttr.Normal).ToList();
        SetPanelSize(skillCardList.Count);
		for (int i = 0; i < skillCardList.Count; i++)
		{
			GameObject go = Instantiate(cardPre) as GameObject;
			go.transform.parent = uiGrid.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
            go.GetComponentInChildren<UIButtonMessageWithString>().functionName = "SetChooseSkill";
            go.GetComponentInChildren<UIButtonMessageWithString>().sendString = skillCardList[i].id;
            go.GetComponentInChildren<UIButtonMessageWithString>().target = this.gameObject;
            // A skill is usable only when its mp cost is at most the active fighter's current MP;
            // otherwise it is shown on atlas 3 with its button disabled.
            if (skillCardList[i].mp <= GlobleManager.PlayerList[0].currMP)
            {
                go.GetComponentInChildren<UISprite>().atlas = cardAtlas[2];
            }
            else
            {
                go.GetComponentInChildren<UISprite>().atlas = cardAtlas[3];
                go.GetComponentInChildren<UIButtonMessageWithString>().enabled = false;
            }
			go.GetComponentInChildren<UISprite>().spriteName = skillCardList[i].id.Replace("Seer_",string.Empty);
			chooseList.Add(go);
		}
        // An empty list shows one placeholder card with no click target, so the panel never opens
        // empty.
        if (skillCardList.Count == 0)
        {
            GameObject go = Instantiate(cardPre) as GameObject;
            go.transform.parent = uiGrid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.GetComponentInChildren<UISprite>().atlas = cardAtlas[2];
            go.GetComponentInChildren<UISprite>().spriteName = "没有卡牌";
            chooseList.Add(go);
        }
        uiGrid.GetComponent<UIGrid>().repositionNow = true;

    }
    /// <summary>
    /// Lists every item card in the deck with no filtering, using the same placeholder when there
    /// are none.
    /// </summary>
    void InsChooseItem()
    {
        UIBtnClose.SetActive(true);
        ClearList();
        choosePanel.SetActive(true);
        SetPanelSize(CurrGroup.itemCard.Count);
        for (int i = 0; i < CurrGroup.itemCard.Count; i++)
        {
            GameObject go = Instantiate(cardPre) as GameObject;
            go.transform.parent = uiGrid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.GetComponentInChildren<UISprite>().atlas = cardAtlas[4];
            go.GetComponentInChildren<UIButtonMessageWithString>().functionName = "SetChooseItem";
            go.GetComponentInChildren<UIButtonMessageWithString>().sendString = CurrGroup.itemCard[i].id;
            go.GetComponentInChildren<UIButtonMessageWithString>().target = this.gameObject;
            go.GetComponentInChildren<UISprite>().spriteName = CurrGroup.itemCard[i].id.Replace("Props_", string.Empty);
            chooseList.Add(go);
        }
        if (CurrGroup.itemCard.Count == 0)
        {
            GameObject go = Instantiate(cardPre) as GameObject;
            go.transform.parent = uiGrid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.GetComponentInChildren<UISprite>().atlas = cardAtlas[2];
            go.GetComponentInChildren<UISprite>().spriteName = "没有卡牌";
            chooseList.Add(go);
        }
        uiGrid.GetComponent<UIGrid>().repositionNow = true;
    }
    /// <summary>
    /// Lays the grid out in one row of up to 7 cards, or in two rows of ceil(count/2) cards when
    /// there are more, and sizes the clip area, background and close button to fit.
    /// </summary>
    void SetPanelSize(int count)
    {
        int count2 = count;
        if (count2 > 7)
        {
            // For example, 9 cards give 5 per line: clip 900 by 1350, grid x (1-5)*90 = -360,
            // background 960 wide and 560 high, close button at x 480, y 280.
            count2 = Mathf.CeilToInt(count2 / 2f);
            uiGrid.GetComponent<UIGrid>().maxPerLine = count2;
            Vector4 size = uiGrid.transform.parent.GetComponent<UIPanel>().clipRange;
            size.z = count2 * 180;
            size.w = count2 * 270;
            uiGrid.transform.parent.GetComponent<UIPanel>().clipRange = size;
            uiGrid.transform.localPosition = new Vector3((1 - count2) * 90, 120, -15);
            BackSprite.transform.localScale = new Vector3(count2 * 180 + 60, 560, 1);
            UIBtnClose.transform.localPosition = new Vector3(BackSprite.transform.localScale.x / 2, 280, 0);
        }
        else
        {
            // Zero cards are laid out as one slot, to fit the placeholder. For example, 3 cards
            // give clip 540 by 810, grid x -180, background 600 by 280, and close button at (300,
            // 140).
            if (count2 == 0) count2 = 1;
            uiGrid.GetComponent<UIGrid>().maxPerLine = count2;
            Vector4 size = uiGrid.transform.parent.GetComponent<UIPanel>().clipRange;
            size.z = count2 * 180;
            size.w = count2 * 270;
            uiGrid.transform.parent.GetComponent<UIPanel>().clipRange = size;
            uiGrid.transform.localPosition = new Vector3((1 - count2) * 90, 0, -15);
            BackSprite.transform.localScale = new Vector3(count2 * 180 + 60, 280, 1);
            UIBtnClose.transform.localPosition = new Vector3(BackSprite.transform.localScale.x / 2, 140, 0);
        }
    }
    void SetChooseSprite(string strId)
    {
		TimeStop = true;
        // strId is the player-list index set by InsChooseSprite; code 6 follows the sprite
        // broadcast.
        Messenger<int>.Broadcast("Player_TabSprite_Do", int.Parse(strId));
        Messenger<int>.Broadcast("ChooseAction", 6);
    }
    void SetChooseSkill(string strId)
    {
		TimeStop = true;
        // Code 2 reports a skill choice after the chosen skill id is broadcast.
        Messenger<string>.Broadcast("Player_Skill_Do", strId);
        Messenger<int>.Broadcast("ChooseAction", 2);
    }
    void SetChooseItem(string strId)
    {
		TimeStop = true;
        // The chosen item is removed from the deck before it is used, so each item card can be
        // played once.
        ItemCardInfo carditem = CurrGroup.itemCard.Find(P => P.id == strId);
        CurrGroup.itemCard.Remove(carditem);
        Messenger<string>.Broadcast("Player_Item_Do", strId);
        Messenger<int>.Broadcast("ChooseAction", 5);
	}
	void BackToMainMenu(){
        // ShowPanel case 2 pauses the game with timeScale 0, so it is put back to 1 before the
        // scene changes.
        Time.timeScale = 1;
        MainMenuUI.loadName = "MainMenu";
		Application.LoadLevel(MainMenuUI.loadSence);
	}
    /// <summary>
    /// 0 shows the win panel and awards exp, 1 shows the loss panel, 2 pauses and shows the
    /// warning, and 3 resumes and hides it.
    /// </summary>
    void ShowPanel(int num)
    {
        switch (num)
        {
            case 0:
                float mulit = GlobleManager.EnemyList.Count > 1 ? 1.5f : 1;
                PanelWin.SetActive(true);
                int getexp = 0;
                for (int i = 0;i<GlobleManager.EnemyList.Count ;i++ )
                {
                    // Each enemy adds originexp*level*mulit/7/player count, cut down to an int.
                    // For example, one enemy with originexp 70 at level 3 and two player sprites
                    // gives 70*3*1/7/2 = 15; any battle with more than one enemy multiplies this
                    // by 1.5.
                    getexp += (int)(GlobleManager.EnemyList[i].originexp * GlobleManager.EnemyList[i].level * mulit / 7 / GlobleManager.PlayerList.Count);
                }
                ExpLabel[0].text = getexp.ToString();
                ExpLabel[1].text = getexp.ToString();
                SqlManager _sql = new SqlManager();
                // Player exp is capped at a total of 27000. For example, exp 26990 plus a gain of
                // 15 adds only 10.
                if (GlobleManager.playerinfo.exp + getexp < 27000)
                {
                    _sql.AddPlayerExp(getexp);
                }
                else
                {
                    _sql.AddPlayerExp(27000 - GlobleManager.playerinfo.exp);
                }
                for (int i = 0; i < GlobleManager.PlayerList.Count; i++)
                {
                    // Each sprite on the player side gets the full uncapped gain.
                    _sql.AddSpriteExp(GlobleManager.PlayerList[i].Id, getexp);
                }
                if (!GlobleManager.FlagSptTanxian)
                {
                    _sql.UpdateBossWinflag(GlobleManager.globeAreaNum);
                }
                break;
            case 1:
                PanelLost.SetActive(true);
                break;
            case 2:
                Time.timeScale = 0;
                PanelWarn.SetActive(true);
                break;
            case 3:
                Time.timeScale = 1;
                PanelWarn.SetActive(false);
                break;
            default:
                break;
        }
       
    }
    
}
