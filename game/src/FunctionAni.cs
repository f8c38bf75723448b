/*
 * Runs one turn-based battle between a party of player characters and a single enemy, driving the
 * 3D models, the health and mana bars, the card panels and a six-button action menu. Start reads
 * all stats from a FightControl, spawns the models and card clones, wires FunctionClick ids onto
 * the buttons and broadcasts any aura effect. Update then polls static flags raised by the button
 * and card click scripts. A chosen action fixes who moves first by speed, and the matching player
 * or enemy routine is re-called every frame until its animation finishes. Each finished action
 * decrements the shared Round counter and hands the turn to the other side through RoundTurnPlayer
 * or RoundTurnEnemy. When Round reaches zero, InitRound restores the menu and the countdown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class FunctionAni : MonoBehaviour {

	//HP
	public static int[] PlayerHP;
	public static int[] PlayerMP;
	/// <summary>
	/// Filled from FightControl's MP figure, while current MP in PlayerMP starts each battle at 1.
	/// </summary>
	public static int[] PlayerMP_MAX;
	public static int[] PlayerATK;
	public static int[] PlayerDEF;
	public static int[] PlayerSP;
	public static int[] PlayerAttr;
	public static int[] Playerquality;
	public static int[] PlayerLevel;
	
	/// <summary>
	/// Enemy counterparts of the player arrays for the single enemy; EnemyHP is rescaled by the HP
	/// formula at the end of Start.
	/// </summary>
	public static int EnemyHP;
	public static int EnemyMP;
	public static int EnemyMP_MAX;
	public static int EnemyATK;
	public static int EnemyDEF;
	public static int EnemySP;
    public static int EnemyLevel;
    public static int Enemyquality;
	/// <summary>
	/// Set once the player commits an action; while set the countdown stops and its icon is hidden,
	/// and ViewICON clears it for the next round.
	/// </summary>
	bool IsPress = false;
	
	
	/// <summary>
	/// Turn flags: RoundTurnPlayer/RoundTurnEnemy or the action switch raise one, and the side's
	/// routine clears it after its one-time effect, so the effect applies once even though the
	/// routine is called every frame.
	/// </summary>
	static bool Isplay_player = false;
	static  bool Isplay_Enemy = false;
    bool IsHitAni = false;
    //按钮UI类
    public GameObject act_obj;
	public GameObject def_obj;
	public GameObject func_obj;
	public GameObject save_obj;
	public GameObject item_obj;
	public GameObject tab_obj; 
	
	//回合类
    bool IsOnTounch = false;
	int TABindex = 0;
    /// <summary>
    /// Selects what Update drives: 1 runs the player's chosen routine, 2 runs the enemy's random
    /// action, and 0, set by InitRound, runs neither.
    /// </summary>
    static byte Role; //1玩家，2敌方

	/// <summary>
	/// Makes the enemy draw its random action only once per round; InitRound clears it.
	/// </summary>
	static bool isRan = false;

    public GameObject SkillCardo; //技能牌
    public GameObject ItemCardo;//道具牌
	public GameObject TabIcon;  //小妖

	//小妖进度条图片
    public UISprite Skin1;  
	public UISprite Skin2;

    GameObject TabIcon_obj; 
    GameObject SkillCardo_obj;
    GameObject ItemCardo_obj;


    public GameObject funct_panel;   //操作板块面板
    public GameObject SkillCard_panel;  //技能牌面板
    public GameObject ItemCard_panel;   //道具牌面板
    public GameObject Tab_panel;    //队友面板
    public GameObject Win_panel;    //结算面板

    /// <summary>
    /// Raised when the enemy's HP drops below 1; Update then keeps Win_panel active.
    /// </summary>
    bool IsWin = false;     //结算flag

    //动效类
    TweenPosition tc;
    FunctionClick actCL;
    FunctionClick defCL;
    FunctionClick funcCL;
    FunctionClick saveCL;
    FunctionClick itemCL;
    FunctionClick tabCL;

    /// <summary>
    /// Clip names last started: action holds the attack clip and action1 the hurt clip, and their
    /// playback times decide when a hit lands and when the turn passes.
    /// </summary>
    string action;
    string action1;
    /// <summary>
    /// Skill cards of group 0 whose attr matches the active character's sprite card; a card's index
    /// here is the id given to its SkillCardClick and to its grey overlay.
    /// </summary>
    List<Card.SkillCardInfo> Skilllist;
    List<GetAllCardDate> Alllist;
    private int ItemCardCount;
    public UISprite Time_icon;

    //FightContrl中数据
    FightControl fightcontrol;

    //技能牌
	SkillCardClick SCC;

    //道具牌
	ItemCardClick ICC;
   
 	//梅花牌
	TabClick TC;
	int Ran;
	int Ran_monster;

    /// <summary>
    /// Spawned models; the monster array always has exactly one slot.
    /// </summary>
    GameObject[] CurrePlayerOBJ;
    GameObject[] CurreMonsterOBJ;
    private int[] CureeMonster = new int[] { 3, 6};

    /// <summary>
    /// Grow-in flags for the opening entrance; Update lerps scale from zero to the stored original
    /// size while they are set.
    /// </summary>
    bool IsDebut_E = false;
    bool IsDebut_P = false;
    Vector3 MonsterSize;
    Vector3 PlayerSize;
    float StarTime = 0f;
    /// <summary>
    /// Actions left in the current round, one per side; each finished action subtracts one and at
    /// zero Update schedules InitRound, which sets it back to 2. Being static, Start does not reset
    /// it.
    /// </summary>
    static int Round = 2;
    /// <summary>
    /// Maps an aura effect id returned by SqlManager to the Messenger event name broadcast at the
    /// end of Start.
    /// </summary>
    Dictionary<int, string> FuncList = new Dictionary<int, string>();
    public UILabel label;
    public UISprite Player_icon1;
    public UISprite Player_icon2;
    public UISprite Player_icon3;
    public UISprite Enemy_icon1;
    public UILabel Player_name;
    public UILabel Enemy_name;
    /// <summary>
    /// Model suffixes appended to clip names such as "idle@" and "hit_hurt@".
    /// </summary>
    string[] PlayerNum;
    string EnemyNum;
    int PlayerCount;
    public GameObject Notpresscard;
    /// <summary>
    /// Grey overlays, one per Skilllist entry as built in Start, shown over skills the active
    /// character cannot afford.
    /// </summary>
    GameObject[] nopresscard_obj;

    public UILabel PlayerHP_label;
    public UILabel EnemyHP_label;
    public UILabel PlayerMP_label;
    public UILabel EnemyMP_label;
    public bool IsDieMonster;

	void Start () {
        fightcontrol = new FightControl();
        IsDebut_E = true;
        IsDebut_P = true;
        // Every per-player array takes its length from GetPlayerCount, so index i means the same
        // character in all of them.
        PlayerHP = new int[fightcontrol.GetPlayerCount()];

        PlayerMP_MAX = new int[fightcontrol.GetPlayerCount()];
       
        PlayerMP = new int[fightcontrol.GetPlayerCount()];
       
        PlayerATK = new int[fightcontrol.GetPlayerCount()];
       
        PlayerDEF = new int[fightcontrol.GetPlayerCount()];
       
        PlayerSP = new int[fightcontrol.GetPlayerCount()];
        
        PlayerAttr = new int[fightcontrol.GetPlayerCount()];
        
        Playerquality = new int[fightcontrol.GetPlayerCount()];
       
        PlayerLevel = new int[fightcontrol.GetPlayerCount()];
        
        EnemyHP = fightcontrol.GetEnemyHP();
        EnemyMP_MAX = fightcontrol.GetEnemyMP();
        // Both sides start with 1 MP, and the MP bars below are likewise set almost empty.
        EnemyMP = 1;
        EnemyATK = fightcontrol.GetEnemyATK();
        EnemyDEF = fightcontrol.GetEnemyDEF();
        EnemySP = fightcontrol.GetEnemySP();
        EnemyLevel = fightcontrol.GetEnemyLevel();
        Enemyquality = fightcontrol.GetEnemyquality();
        StarTime = Time.time;
        CurrePlayerOBJ = new GameObject[fightcontrol.GetPlayerCount()];
        CurreMonsterOBJ = new GameObject[1];
        PlayerNum = new string[fightcontrol.GetPlayerCount()];
        PlayerCount = fightcontrol.GetPlayerCount();
        EnemyNum = fightcontrol.GetEnemyID();
        Debug.Log("rannm:"+ EnemyNum);
        // The monster prefab is chosen by enemy id and placed at a fixed pose; its scale is saved
        // and then zeroed so Update can grow it in.
        CurreMonsterOBJ[0] = Instantiate(Resources.Load("Characters/ARSeer_NO_" + EnemyNum), new Vector3(20.8f, -1.5f, 4.5f), Quaternion.Euler(0f, 214f, 0f)) as GameObject;
        MonsterSize = CurreMonsterOBJ[0].transform.localScale;
        CurreMonsterOBJ[0].transform.localScale = new Vector3(0f, 0f, 0f);
        for (int i = 0; i < fightcontrol.GetPlayerCount(); i++)
        {
            PlayerHP[i] = fightcontrol.GetPlayerHP(i);
            PlayerMP_MAX[i] = fightcontrol.GetPlayerMP(i);
            PlayerMP[i] = 1;
            PlayerATK[i] = fightcontrol.GetPlayerAtk(i);
            PlayerDEF[i] = fightcontrol.GetPlayerDef(i);
            PlayerSP[i] = fightcontrol.GetPlayerSP(i);
            PlayerAttr[i] = fightcontrol.GetPlayerAttr(i);
            Playerquality[i] = fightcontrol.GetPlayerquality(i);
            PlayerLevel[i] = fightcontrol.GetPlayerLevel(i);
            // All party members spawn at the same spot; only the first stays visible, the rest are
            // deactivated below until TabAnmationPlayer swaps them in.
            CurrePlayerOBJ[i] = Instantiate(Resources.Load("Characters/ARSeer_"+ fightcontrol.GetPlayerID(i)), new Vector3(18f, -1.3f, 0.87f), Quaternion.Euler(0f, 38f, 0f)) as GameObject;
            Debug.Log("MP!!!!!!" + PlayerMP[i]);
            string temp = string.Empty + fightcontrol.GetPlayerID(i);
            // Drops the first three characters of the id, so an id "ABC123" yields "123"; an id
            // shorter than three characters makes Substring throw ArgumentOutOfRangeException.
            PlayerNum[i] = temp.Substring(3, temp.Length - 3);
            Debug.Log("name::"+ PlayerNum[i]);
        }
        /***************玩家****************/
        PlayerSize = CurrePlayerOBJ[0].transform.localScale;
        CurrePlayerOBJ[0].transform.localScale = new Vector3(0f, 0f, 0f);
        for (int i = 1; i < PlayerCount; i++)
            CurrePlayerOBJ[i].SetActive(false);
        // Bars use localScale.x on a 255-unit scale. HP width is current HP over FightControl's
        // HP, which is still 1 here, so both HP bars start at 255.
        GameObject.Find("Player_Mp").transform.localScale = new Vector3(0.01f, 26f, 0f);
        GameObject.Find("Enemy_Mp").transform.localScale = new Vector3(0.01f, 26f, 0f);
        GameObject.Find("Player_Hp").transform.localScale = new Vector3(((float)PlayerHP[TABindex] / fightcontrol.GetPlayerHP(TABindex)) * 255f, 26f, 0f);
        GameObject.Find("Enemy_Hp").transform.localScale = new Vector3(((float)EnemyHP / fightcontrol.GetEnemyHP()) * 255f, 26f, 0f);
        /************弟子*******************/
        Card.SpriteCardInfo spriteID = Fight.CardGroupMgr.group[0].spriteCard.Find((Card.SpriteCardInfo P) => P.id == fightcontrol.GetPlayerID(TABindex));
        Skilllist = Fight.CardGroupMgr.group[0].skillCard.Where(item => (int)item.attr == spriteID.attr).ToList();
        ItemCardCount = Fight.CardGroupMgr.group[0].itemCard.Count;
        // One head icon per party member for up to three; unused icon slots are hidden.
        if (fightcontrol.GetPlayerCount() == 1)
        {
            Player_icon1.spriteName = "Head_" + fightcontrol.GetPlayerID(0);
            Player_icon2.gameObject.SetActive(false);
            Player_icon3.gameObject.SetActive(false);
        }
        else if (fightcontrol.GetPlayerCount() == 2)
        {
            Player_icon1.spriteName = "Head_" + fightcontrol.GetPlayerID(0); ;
            Player_icon2.spriteName = "Head_" + fightcontrol.GetPlayerID(1);
            Player_icon3.gameObject.SetActive(false);
        }
        else if (fightcontrol.GetPlayerCount() == 3)
        {
            Player_icon1.spriteName = "Head_" + fightcontrol.GetPlayerID(0);
            Player_icon2.spriteName = "Head_" + fightcontrol.GetPlayerID(1);
            Player_icon3.spriteName = "Head_" + fightcontrol.GetPlayerID(2);
        }

        Enemy_icon1.spriteName = "Head_NO_" + EnemyNum;
        nopresscard_obj = new GameObject[Skilllist.Count];
        for (int i = 0; i < Skilllist.Count; i++)
        {
            //创建卡片
            SkillCardo_obj = Instantiate(SkillCardo, transform.position, transform.rotation) as GameObject;
            SkillCardo_obj.transform.parent = SkillCardo.transform.parent;
            SkillCardo_obj.transform.localScale = SkillCardo.transform.localScale;
            // Clones sit 100 units apart along x, starting from the template's own x; the id i
            // equals the Skilllist index, so a clicked id can index Skilllist directly.
            SkillCardo_obj.transform.localPosition = SkillCardo.transform.localPosition + new Vector3(SkillCardo.transform.position.x + 100f * i, 0f, 0f);
            //设置颜色
            nopresscard_obj[i] = Instantiate(Notpresscard, transform.position, transform.rotation) as GameObject;
            nopresscard_obj[i].transform.parent = Notpresscard.transform.parent;
            nopresscard_obj[i].transform.localScale = Notpresscard.transform.localScale;
            nopresscard_obj[i].transform.localPosition = Notpresscard.transform.localPosition + new Vector3(Notpresscard.transform.position.x + 100f * i, 0f, 0f);
            nopresscard_obj[i].SetActive(false);
            SCC = SkillCardo_obj.AddComponent<SkillCardClick>();
            SCC.ID = i.ToString();
            SCC.name = "SkillCard" + SCC.ID;
        }
        /***************道具牌*****************/
        for (int i = 0; i < ItemCardCount; i++)
        {
            ItemCardo_obj = Instantiate(ItemCardo, transform.position, transform.rotation) as GameObject;
            ItemCardo_obj.transform.parent = ItemCardo.transform.parent;
            ItemCardo_obj.transform.localScale = ItemCardo.transform.localScale;
            ItemCardo_obj.transform.localPosition = ItemCardo.transform.localPosition + new Vector3(ItemCardo.transform.position.x + 100f * i, 0f, 0f);
            ICC = ItemCardo_obj.AddComponent<ItemCardClick>();
            ICC.ID = i.ToString();
            // The name matters: Update finds and destroys a spent item card by "ItemCard" plus its
            // ClickID.
            ICC.name = "ItemCard" + ICC.ID;
        }
        /***********小妖梅花牌***************/
        if (fightcontrol.GetPlayerCount() > 1)
        {
            // One tab card per benched member (party size minus one), spaced 200 units apart.
            for (int i = 0; i < fightcontrol.GetPlayerCount() - 1; i++)
            {
                TabIcon_obj = Instantiate(TabIcon, transform.position, transform.rotation) as GameObject;
                TabIcon_obj.transform.parent = TabIcon.transform.parent;
                TabIcon_obj.transform.localScale = TabIcon.transform.localScale;
                TabIcon_obj.transform.localPosition = TabIcon.transform.localPosition + new Vector3(TabIcon.transform.position.x + 200f * i, 0f, 0f);
                TC = TabIcon_obj.AddComponent<TabClick>();
                TC.ID = i.ToString();
                TC.name = "TabCard" + TC.ID;
            }
        }
        // Templates are destroyed after a short delay, but TabIcon is only deactivated because
        // Update clones it again after a character dies.
        Destroy(Notpresscard, 0.5f);
        Destroy(SkillCardo, 0.5f);
        Destroy(ItemCardo, 0.5f);
        TabIcon.SetActive(false);
 		SkillCard_panel.SetActive(false);
        ItemCard_panel.SetActive(false);
        Tab_panel.SetActive(false);

        // Ids 1 to 6 are the strings Update's action switch reads back through
        // FunctionClick.NewID: attack, defend, skill, recover, item and switch.
        actCL = act_obj.AddComponent<FunctionClick>();
        defCL = def_obj.AddComponent<FunctionClick>();
        funcCL = func_obj.AddComponent<FunctionClick>();
        saveCL = save_obj.AddComponent<FunctionClick>();
        itemCL = item_obj.AddComponent<FunctionClick>();
        tabCL = tab_obj.AddComponent<FunctionClick>();

        actCL.ID = "1";
        defCL.ID = "2";
        funcCL.ID = "3";
        saveCL.ID = "4";
        itemCL.ID = "5";
        tabCL.ID = "6";

  		// Each button bounces into a ring around the menu centre; the reset branch in Update
  		// replays the same six offsets.
  		iTween_Onc(act_obj, new Vector3(-120f,+100f,0f), true);
        iTween_Onc(def_obj, new Vector3(0f, +140f, 0f), true);
        iTween_Onc(func_obj, new Vector3(+120f, +100f, 0f), true);
        iTween_Onc(save_obj, new Vector3(+120f, -100f, 0f), true);
        iTween_Onc(item_obj, new Vector3(0f, -140f, 0f), true);
        iTween_Onc(tab_obj, new Vector3(-120f, -100f, 0f), true);

        // Defaults to {0,0}, so with a single party member no query runs and hasAura comes out
        // true, broadcasting FuncList[0]; only a {-1,-1} result means no aura.
        int[] IdAndSet = new int[2] {0,0};
        if (fightcontrol.GetPlayerCount() > 1)
        {
            SqlManager sql = new SqlManager();
            IdAndSet = sql.GetAuraInfo(Fight.CardGroupMgr.group[0].spriteCard);
            UnityEngine.Debug.Log("jinlin:" + IdAndSet[0].ToString());
        }
        bool hasAura = !(IdAndSet[0] == -1 && IdAndSet[1] == -1);
        // Keys 0 to 19 and 21 are registered; the Dictionary indexer throws KeyNotFoundException
        // for any other id passed to the broadcast below.
        FuncList.Add(0,"IncreaseArrt");
        FuncList.Add(1,"IncreaseHpMax");
        FuncList.Add(2, "EveryHp");
        FuncList.Add(3, "LowerHpMax");
        FuncList.Add(4, "EveryLowHp");
        FuncList.Add(5, "IncreaseMpMax");
        FuncList.Add(6, "EveryMp");
        FuncList.Add(7, "LowerMpMax");
        FuncList.Add(8, "EveryLowMp");
        FuncList.Add(9, "IncreaseDef");
        FuncList.Add(10, "LowerDef");
        FuncList.Add(11, "IncreaseAtk");
        FuncList.Add(12, "LowerAtk");
        FuncList.Add(13, "IncreaseSpeed");
        FuncList.Add(14, "LowerSpeed");
        FuncList.Add(15, "Atkhurt");
        FuncList.Add(16, "Defhurt");
        FuncList.Add(17, "IncreaseHit");
        FuncList.Add(18, "LowerHit");
        FuncList.Add(19, "IncreaseHitodds");
        FuncList.Add(21, "IncreaseAllAttr");
        if (hasAura)
            Messenger.Broadcast(FuncList[IdAndSet[0]], MessengerMode.REQUIRE_LISTENER);
        /*******HP计算******/
        PlayerHP[TABindex] = (((PlayerHP[TABindex] * 2) + Playerquality[TABindex] + 63) * PlayerLevel[TABindex] / 100 + 10 + PlayerLevel[TABindex])*10;
        // Same formula for the enemy.
        EnemyHP = (((EnemyHP * 2) + Enemyquality + 63) * EnemyLevel / 100 + 10 + EnemyLevel) * 10; ;
    }

    /// <summary>
    /// Each frame: respawn tab cards after a death, grow in models, run the countdown, react to
    /// menu and card clicks, drive the current action routine, handle deaths and round reset, then
    /// refresh the labels.
    /// </summary>
    void Update() {
        //创建换道棒重新生成小妖卡片
        if (IsDieMonster)
        {
            // Clones come from the inactive TabIcon template, so each clone is activated
            // explicitly.
            if (PlayerCount > 1)
            {
                for (int i = 0; i < PlayerCount - 1; i++)
                {
                    TabIcon_obj = Instantiate(TabIcon, transform.position, transform.rotation) as GameObject;
                    TabIcon_obj.SetActive(true);
                    TabIcon_obj.transform.parent = TabIcon.transform.parent;
                    TabIcon_obj.transform.localScale = TabIcon.transform.localScale;
                    TabIcon_obj.transform.localPosition = TabIcon.transform.localPosition + new Vector3(TabIcon.transform.position.x + 200f * i, 0f, 0f);
                    TC = TabIcon_obj.AddComponent<TabClick>();
                    TC.ID = i.ToString();
                    TC.name = "TabCard" + TC.ID;
                }
            }
            IsDieMonster = false;
        }
        //创建新妖和新主角入场
        if (IsDebut_E)
        {
            // t is seconds since Start and Lerp clamps it at 1, so the model reaches full size
            // after one second (half size at 0.5 s); at t = 1 the result equals the stored size
            // exactly and the flag clears.
            CurreMonsterOBJ[0].transform.localScale = Vector3.Lerp(Vector3.zero,MonsterSize,(Time.time - StarTime)*1f);
            if (CurreMonsterOBJ[0].transform.localScale == MonsterSize)
            {
                IsDebut_E = false;
            }
        }
        if (IsDebut_P)
        {
            CurrePlayerOBJ[0].transform.localScale = Vector3.Lerp(Vector3.zero, PlayerSize, (Time.time - StarTime) * 1f);
            if (CurrePlayerOBJ[0].transform.localScale == PlayerSize)
            {
                IsDebut_P = false;
            }
        }
        /************时间条***********/
        if (!IsPress)
        {
            // The icon shows whole seconds rounded up, so 3.2 s left shows sprite "4".
            if (time > 0)
            {
                time -= 1f * Time.deltaTime;
                Time_icon.spriteName = Mathf.CeilToInt(time).ToString();
            }
            else 
            {
                // When time runs out, defend is chosen automatically: panels close, NewID becomes
                // "2" and IsDEF is raised. This repeats each frame until the defend branch sets
                // IsPress.
                UIButtonTween.isOnclick = true;
                SkillCard_panel.SetActive(false);
                ItemCard_panel.SetActive(false);
                FunctionClick.NewID = "2";
                Tab_panel.SetActive(false);
                FunctionClick.IsDEF = true;
            }
            Time_icon.gameObject.SetActive(true);
        }
        else
        {
             Time_icon.gameObject.SetActive(false);
        }
        if (UIButtonTween.isOnclick)
        {
            // A click raised isOnclick: the menu is hidden, except that skill, item and switch
            // open their card panels instead.
            if (FunctionClick.NewID != "5" && FunctionClick.NewID != "3" && FunctionClick.NewID != "6")
            {
                ViewIcon();
            }
            if (FunctionClick.NewID == "3")
            {
                // The list is rebuilt for whoever is active now, then each card whose mp cost
                // exceeds current MP is greyed, so with 10 MP a 15-cost skill is greyed but a
                // 10-cost one is not.
                Card.SpriteCardInfo spriteID = Fight.CardGroupMgr.group[0].spriteCard.Find((Card.SpriteCardInfo P) => P.id == fightcontrol.GetPlayerID(TABindex));
                Skilllist = Fight.CardGroupMgr.group[0].skillCard.Where(item => (int)item.attr == spriteID.attr).ToList();
                for (int i = 0; i < Skilllist.Count; i++) 
                {
                    if (Skilllist[i].mp > PlayerMP[TABindex])
                    {
                        nopresscard_obj[i].SetActive(true);
                    }
                    else
                    {
                        nopresscard_obj[i].SetActive(false);
                    }
                }
                ViewSkillCardGround();
            }
            if (FunctionClick.NewID == "5")
            {
                ViewItemCardGround();
            }
            if (FunctionClick.NewID == "6")
            {
                ViewTabGround();
            }
            UIButtonTween.isOnclick = false;
        }
        /***********************技能************************/

		if (SkillCardClick.IsDestory)
		{
			// A skill only commits while the MP bar is wider than 2 units; otherwise the click is
			// dropped and the flag simply cleared.
			Vector3 scales = GameObject.Find("Player_Mp").transform.localScale;
			if(scales.x > 2f) {
		    ViewIcon();
			FunctionClick.IsFUNC = true;
			}
	        SkillCardClick.IsDestory = false;
		}
        /****************道具牌**********************/
		if (ItemCardClick.IsDestory)
		{
			// The spent item card is removed by name after 0.1 s, then the item action is
			// committed through IsITEM.
			Destroy(GameObject.Find("ItemCard"+ItemCardClick.ClickID),0.1f);
            ViewIcon();
			FunctionClick.IsITEM = true;
	        ItemCardClick.IsDestory = false;
		}
		/********************队友牌 *************************/
		if (TabClick.IsDestory)
		{
			ViewIcon();
			FunctionClick.IsTAB = true;
	        TabClick.IsDestory = false;
		}
		/**********动效是否播放*****************/
		
		Vector3 hps = GameObject.Find("Player_Hp").transform.localScale;
		// Actions are only processed while the player's HP bar is wider than 1 unit.
		if(hps.x > 1f) {
			// Every case works alike. On the frame its Is* flag is raised it marks the press,
			// withdraws touch and sets order: the player goes first only when strictly faster, so
			// a speed tie goes to the enemy. Clearing the flag makes that choice once, and while
			// Role is 1 the player routine runs every frame.
			switch (FunctionClick.NewID)
			{
			case "0":                       //功能未启动
				break;
                //动效统一开头
			case "1":
                Debug.Log("act1");
			    if (FunctionClick.IsACT)
			    {
					
				IsPress = true;
                FunctionClick.IsOnTounch = false;
				    if (PlayerSP[TABindex] > EnemySP)
					{    
						Isplay_player = true;
						Role = 1;
					    FunctionClick.IsACT = false;
					}
					else
					{
						Isplay_Enemy = true;
						Role = 2;
					    FunctionClick.IsACT = false;
					}
				}
				if(Role == 1) {
                // Hit from FunctionClick picks the attack clip inside AnimationPlayer.
                AnimationPlayer (PlayerNum[TABindex], EnemyNum, CurrePlayerOBJ[TABindex], CurreMonsterOBJ[0], FunctionClick.Hit, true);
				}
				break;
			case "2":
                Debug.Log("def1");
				if (FunctionClick.IsDEF)
				{		
					IsPress = true;
                    FunctionClick.IsOnTounch = false;
					if (PlayerSP[TABindex] > EnemySP)
					{
						Isplay_player = true;
						Role = 1;
					    FunctionClick.IsDEF = false;
					}
					else
					{
						Isplay_Enemy = true;
						Role = 2;
					    FunctionClick.IsDEF = false;
					}
				}      
                if (Role == 1)
				{
				    DefAnimationPlayer(true,CurrePlayerOBJ[TABindex]);
				}
				break;
			case "3":
                Debug.Log("funct1");
				if(FunctionClick.IsFUNC)
				{
					IsPress = true;
                    FunctionClick.IsOnTounch = false;
					if (PlayerSP[TABindex] > EnemySP)
					{
						Isplay_player = true;
						Role = 1;
					    FunctionClick.IsFUNC = false;
					}
					else
					{
						Isplay_Enemy = true;
						Role = 2;
					    FunctionClick.IsFUNC = false;
					}
				}
				if (Role == 1)
				{
					FunAnmationPlayer(true, EnemyNum,CurrePlayerOBJ[TABindex], CurreMonsterOBJ[0]);
				}
				break;
			case "4":
                Debug.Log("save1");
				if (FunctionClick.IsSAVE)
				{
					IsPress = true;
                    FunctionClick.IsOnTounch = false;
					if (PlayerSP[TABindex] > EnemySP)
					{
						Isplay_player = true;
						Role = 1;
					    FunctionClick.IsSAVE = false;
					}
					else
					{
						Isplay_Enemy = true;
						Role = 2;
					    FunctionClick.IsSAVE = false;
					}
				}
				if (Role == 1) 
				{
					SaveAnmationPlayer(true);
				}
				break;
			case"5":
                Debug.Log("item1");
				if (FunctionClick.IsITEM)
				{
					IsPress = true;
                    FunctionClick.IsOnTounch = false;
					if (PlayerSP[TABindex] > EnemySP)
					{
						Isplay_player = true;
						Role = 1;
					    FunctionClick.IsITEM = false;
					}
					else
					{
						Isplay_Enemy = true;
						Role = 2;
						FunctionClick.IsITEM = false;
					}
				}
				if (Role == 1)
				{
                    ItemAnmationPlayer(true, CurrePlayerOBJ[TABindex]);
				}
				break;
			case"6":
                Debug.Log("tab1");
				if (FunctionClick.IsTAB)
				{
					IsPress = true;
                    FunctionClick.IsOnTounch = false;
					if (PlayerSP[TABindex] > EnemySP)
					{
						Isplay_player = true;
						Role = 1;
					    FunctionClick.IsTAB = false;
					}
					else
					{
						Isplay_Enemy = true;
						Role = 2;
					    FunctionClick.IsTAB = false;
					}
				}
				if (Role == 1)
				{
				TabAnmationPlayer(true);
				}
				break;
			}
		}
		/***********动效是否播放*****************/
		if (Role == 2)
        {
            if (isRan == false)
            {
                // Integer Random.Range excludes its upper bound, so Ran is 1, 2 or 3: attack,
                // defend or recover. The defend and recover routines set Ran back to 0, which
                // stops this switch matching.
                Ran = Random.Range(1, 4);
                isRan = true;
                Debug.Log("Random:" + Ran);
            }
            switch (Ran.ToString())
            {
				case "1":
                    Debug.Log("1");
					print("enemy:::"+Isplay_Enemy);
                    AnimationEmeny (PlayerNum[TABindex], EnemyNum, CurrePlayerOBJ[TABindex], CurreMonsterOBJ[0], FunctionClick.Hit, true);
					break;
				case "2":
                    Debug.Log("2");
					DefAnimationEnemy(true);
					break;
				case "3":
                    Debug.Log("3");
						SaveAnmationEnemy(true);
					break;
			}
		}
		
		/***********重置到主界面***************/
		if(FunctionClick.NewID == "0")
		{
			act_obj.SetActive(true);
			def_obj.SetActive(true);
			func_obj.SetActive(true);
			save_obj.SetActive(true);
			item_obj.SetActive(true);
			tab_obj.SetActive(true);
			iTween_Onc(act_obj, new Vector3(-120f,+100f,0f), true);
            iTween_Onc(def_obj, new Vector3(0f, +140f, 0f), true);
            iTween_Onc(func_obj, new Vector3(+120f, +100f, 0f), true);
            iTween_Onc(save_obj, new Vector3(+120f, -100f, 0f), true);
            iTween_Onc(item_obj, new Vector3(0f, -140f, 0f), true);
            iTween_Onc(tab_obj, new Vector3(-120f, -100f, 0f), true);
		}
        
        /*******怪物死亡***********/
        if (PlayerHP[TABindex] < 1 && PlayerCount > 1)
        {
            if (CurrePlayerOBJ[TABindex] != null)
            {
                Instantiate(Resources.Load("Particles/Seer_Effect_Dead"), CurrePlayerOBJ[TABindex].transform.position, CurrePlayerOBJ[TABindex].transform.rotation);
                if (CurrePlayerOBJ[TABindex].transform.localScale != new Vector3(0f, 0f, 0f))
                {
                    CurrePlayerOBJ[TABindex].transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
                }
                else
                {
                    Destroy(CurrePlayerOBJ[TABindex] , 0.1f);
                }
            }
            else if (!Tab_panel.activeSelf)
            {
                
                IsDieMonster = true;
                ViewTabGround();
            }
        }
        // The enemy shrinks and is destroyed the same way, and IsWin opens the result panel.
        if (EnemyHP < 1 && CurreMonsterOBJ[0] != null)
        {
            Instantiate(Resources.Load("Particles/Seer_Effect_Dead"), CurreMonsterOBJ[0].transform.position, CurreMonsterOBJ[0].transform.rotation);
            if (CurreMonsterOBJ[0].transform.localScale != new Vector3(0f, 0f, 0f))
            {
                CurreMonsterOBJ[0].transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
            }
            else
            {
                Destroy(CurreMonsterOBJ[0], 0.1f);
            }
            IsWin = true;
        }
		// The IsInvoking check stops a new InitRound being queued on every frame of the 0.4 s
		// delay.
		if(Round == 0 && !IsInvoking("InitRound"))
		{
			base.Invoke("InitRound",0.4f);
		}
		label.text = fightcontrol.GetEnemyName();
		Player_name.text = fightcontrol.GetPlayerName(TABindex);

		Enemy_name.text = fightcontrol.GetEnemyName();
        idle(PlayerNum[TABindex], EnemyNum);
        /***********结束***************/
        if (IsWin)
        {
            Win_panel.SetActive(true);
        }
        // Labels are refreshed every frame from the current values of the active character and the
        // enemy.
        PlayerHP_label.text = string.Empty + PlayerHP[TABindex];
        PlayerMP_label.text = string.Empty + PlayerMP[TABindex];
        EnemyHP_label.text = string.Empty + EnemyHP;
        EnemyMP_label.text = string.Empty + EnemyMP;
    }
    /// <summary>
    /// 结算动画播放
    /// </summary>
    void SumExp()
    {
        // Grants a fixed 1000 experience to one sprite id and to the player.
        SqlManager sql = new SqlManager();
        sql.AddSpriteExp("NO_002",1000);
        sql.AddPlayerExp(1000);
    }
    /************时间条***********/
    int Curreindex;
    float time = 10f;

    /// <summary>
    /// Reopens input: clears the press, sets NewID to null so neither the action switch nor the
    /// reset branch matches, and restarts the countdown at 9 s. InitRound calls it through Invoke.
    /// </summary>
    void ViewICON() {
        IsPress = false;
        FunctionClick.NewID = null;
        time = 9f;
    }
    /************view技能牌库***********/
    void ViewSkillCardGround()
    {
        SkillCard_panel.SetActive(true);
        // Width grows 150 per card beyond the first plus 35, so three skills give 150*2+35 = 335.
        GameObject.Find("SkillCardBG").transform.localScale = new Vector3(150f * (Skilllist.Count - 1) + 35f, 160f, 0f);
    }
    /************view道具牌库***********/
    void ViewItemCardGround()
    {
        ItemCard_panel.SetActive(true);
        // Width is 160 per item card, so four cards give 640.
        GameObject.Find("ItemCardBG").transform.localScale = new Vector3(160f * ItemCardCount, 160f, 0f);
    }
    /************view小妖牌牌库***********/
    void ViewTabGround()
    {
        Tab_panel.SetActive(true);
    }

    /***********玩家道具动效*************/
    void ItemAnmationPlayer(bool flag, GameObject player_obj)
    {
        // Runs one time per turn: each nonzero stat of the clicked item card is added to the
        // active character. Bars grow by the gain's share of FightControl's value times 255, so
        // +50 HP against 500 widens the bar by 25.5. The round action is spent in the same frame.
        if (Isplay_player)
        {
			if(Fight.CardGroupMgr.group[0].itemCard[int.Parse(ItemCardClick.ClickID)].ATK != 0) {
				PlayerATK[TABindex] += Fight.CardGroupMgr.group[0].itemCard[int.Parse(ItemCardClick.ClickID)].ATK;
				Debug.Log("atk!!!!"); 
			}
			if(Fight.CardGroupMgr.group[0].itemCard[int.Parse(ItemCardClick.ClickID)].DEF != 0) {
				PlayerDEF[TABindex] += Fight.CardGroupMgr.group[0].itemCard[int.Parse(ItemCardClick.ClickID)].DEF;
				Debug.Log("DEF!!!!");
			}
			if(Fight.CardGroupMgr.group[0].itemCard[int.Parse(ItemCardClick.ClickID)].hp != 0) {
				PlayerHP[TABindex] += Fight.CardGroupMgr.group[0].itemCard[int.Parse(ItemCardClick.ClickID)].hp;
				GameObject.Find("Player_Hp").transform.localScale +=new Vector3((float)Fight.CardGroupMgr.group[0].itemCard[int.Parse(ItemCardClick.ClickID)].hp / fightcontrol.GetPlayerHP(TABindex) * 255f,0f,0f);
				Debug.Log(PlayerHP[TABindex] + "hp!!!!");
			}
			if(Fight.CardGroupMgr.group[0].itemCard[int.Parse(ItemCardClick.ClickID)].mp != 0) {
				PlayerMP[TABindex] += Fight.CardGroupMgr.group[0].itemCard[int.Parse(ItemCardClick.ClickID)].mp;
                GameObject.Find("Player_Mp").transform.localScale += new Vector3((float)Fight.CardGroupMgr.group[0].itemCard[int.Parse(ItemCardClick.ClickID)].mp / fightcontrol.GetPlayerMP(TABindex) * 255f, 0f, 0f);
				Debug.Log("mp!!!!");
			}
            flag = false;
            Isplay_player = false;
			}

        if (!flag)
        {
        Round--;
            if (Round > 0)
            {
         RoundTurnEnemy();
            }
        }
        else
        {
            return;
        }
    }
    /***********玩家功能动效*************/
    void FunAnmationPlayer(bool flag, string Enemy_ID, GameObject player_obj, GameObject enemy_obj)//atk atk的对象 extra额外效果 pos产生位置 power效果强度
    {
        if (Isplay_player)
        {
            // The clicked skill supplies target text, effect kind, particle position and power;
            // its mp cost is taken from current MP and from the MP bar in raw units.
            string atk = Skilllist[int.Parse(SkillCardClick.ClickID)].objectto.ToString();
            int extra = Skilllist[int.Parse(SkillCardClick.ClickID)].effect;
            int pos = Skilllist[int.Parse(SkillCardClick.ClickID)].inspos;
            int power = Skilllist[int.Parse(SkillCardClick.ClickID)].power;

            // Scaled attack: ATK 40, quality 10, level 20 gives (80+10+63)*20/100 = 30, plus 5,
            // times 10 = 350.
            int PlayerATK_BEFORE = (((PlayerATK[TABindex] * 2) + Playerquality[TABindex] + 63) * PlayerLevel[TABindex] / 100 + 5) * 10;
            PlayerMP[TABindex] -= Skilllist[int.Parse(SkillCardClick.ClickID)].mp;
            GameObject.Find("Player_Mp").transform.localScale -= new Vector3(Skilllist[int.Parse(SkillCardClick.ClickID)].mp, 0f, 0f);
            Debug.Log(atk.Length);
            switch(atk)
            {       
                case "对方":
                    switch (extra)
                    {
                        case 0:
                        // Damage uses integer steps: level 20 gives 40/5+2 = 10, and with power 5,
                        // ATK 350 and EnemyDEF 50 that is 10*5*350/50 = 350. The bar shrinks by
                        // power, not by the damage.
                        EnemyHP -= ((((PlayerLevel[TABindex] * 2) / 5) + 2) * power * PlayerATK_BEFORE) / (EnemyDEF);
                        GameObject.Find("Enemy_Hp").transform.localScale -= new Vector3(power, 0f, 0f);
                            break;
                        case 1:
                        EnemyMP -= power;
                        GameObject.Find("Enemy_Mp").transform.localScale -= new Vector3(power, 0f, 0f);
                            break;
                        case 2:
                        EnemyATK -= power;
                            break;
                        case 3:
                        // Floors EnemyDEF at 1, so this debuff never takes the damage divisor
                        // below 1.
                        EnemyDEF = EnemyDEF - power > 1 ? EnemyDEF - power : 1;
                            break;
                        case 4:
                        EnemySP -= power;
                            break;
                    }

                    break;
                case "已方":
                    switch (extra)
                    {
                        case 0:
                        // Healing reuses the damage formula, still divided by the enemy's DEF.
                        PlayerHP[TABindex] += ((((PlayerLevel[TABindex] * 2) / 5) + 2) * power * PlayerATK_BEFORE) / (EnemyDEF);
                        GameObject.Find("Player_Hp").transform.localScale += new Vector3(power, 0f, 0f);
                            break;
                        case 1:
                        PlayerMP[TABindex] += power;
                        GameObject.Find("Player_Mp").transform.localScale += new Vector3(power, 0f, 0f);
                            break;
                        case 2:
                        PlayerATK[TABindex] += power;
                            break;
                        case 3:
                        PlayerDEF[TABindex] += power;
                            break;
                        case 4:
                        PlayerSP[TABindex] += power;
                            break;
                    }
                    Debug.Log("yifan");
                    break;
                case "对方全体":
                    switch (extra)
                    {
                        case 0:
                        EnemyHP -= ((((PlayerLevel[TABindex] * 2) / 5) + 2) * power * PlayerATK_BEFORE) / (EnemyDEF);
                        GameObject.Find("Enemy_Hp").transform.localScale -= new Vector3(power, 0f, 0f);
                            break;
                        case 1:
                        EnemyMP -= power;
                        GameObject.Find("Enemy_Mp").transform.localScale -= new Vector3(power, 0f, 0f);
                            break;
                        case 2:
                        EnemyATK -= power;
                            break;
                        case 3:
                        EnemyDEF = EnemyDEF - power > 1 ? EnemyDEF - power : 1;
                            break;
                        case 4:
                        EnemySP -= power;
                            break;
                    }
                    break;
                case "已方全体":
                    switch (extra)
                    {
                        case 0:
                            // Party-wide effects use the active character's level and attack for
                            // every member and leave the bars untouched.
                            for (int i = 0; i < fightcontrol.GetPlayerCount(); i++)
                        {   
                            PlayerHP[i] += ((((PlayerLevel[TABindex] * 2) / 5) + 2) * power * PlayerATK_BEFORE) / (EnemyDEF);
                        }
                            break;
                        case 1:
                            for (int i = 0; i < fightcontrol.GetPlayerCount(); i++)
                        {
                            PlayerMP[i] += power;
                        }
                            break;
                        case 2:
                            for (int i = 0; i < fightcontrol.GetPlayerCount(); i++)
                        {
                            PlayerATK[i] += power;
                        }
                            break;
                        case 3:
                            for (int i = 0; i < fightcontrol.GetPlayerCount(); i++)
                        {
                            PlayerDEF[i] += power;
                        }
                            break;
                        case 4:
                            for (int i = 0; i < fightcontrol.GetPlayerCount(); i++)
                        {
                            PlayerSP[i] += power;
                        }
                            break;
                    }
                    break;
            }
            Debug.Log("POP:"+Skilllist[int.Parse(SkillCardClick.ClickID)].id.Replace("Skill","Effect"));
            // The particle prefab name is the skill id with "Skill" replaced by "Effect"; a
            // nonzero pos places it on the enemy, zero on the player.
            if (pos != 0)
            {
                Instantiate(Resources.Load("Particles/" + Skilllist[int.Parse(SkillCardClick.ClickID)].id.Replace("Skill", "Effect")), enemy_obj.transform.position, enemy_obj.transform.rotation);
            }
            else
            {
                Instantiate(Resources.Load("Particles/" + Skilllist[int.Parse(SkillCardClick.ClickID)].id.Replace("Skill", "Effect")), player_obj.transform.position, player_obj.transform.rotation);
            }

            // Hands over to the hurt clip below; once that clip passes 0.3 s, the action is spent
            // and, with actions left, the enemy takes its turn.
            IsHitAni = true;
			Isplay_player = false;
        }
		if (IsHitAni)
        {
            enemy_obj.animation.Play("hit_hurt@" + Enemy_ID);
            action1 = "hit_hurt@" + Enemy_ID;
            IsHitAni = false;
			
        }
        if (enemy_obj.animation[action1].time > 0.3f)
			{
            flag = false;
			}
        if (!flag)
        {
            Round--;
            if (Round > 0)
            {
                RoundTurnEnemy();
            }
        }
        else
        {
            return;
        }
    }
    /********************主角功能动效***********************/
    void FunAnmationEnemy(bool flag)
    {
        // flag is always forced false, so each call spends one action and, with any left, gives
        // the turn to the player.
        flag = false;
        if (!flag)
        {
            Round--;
            if (Round > 0)
            {
                RoundTurnPlayer();
            }
        }
        else
        {
            return;
        }
    }
    /*****************主角恢复***********************/
    void SaveAnmationPlayer(bool flag)
    {
        // Recover adds 15 MP and 20 bar units while the bar is under 254; at 254 or more the bar
        // is set to 255 with no MP gain.
        if (Isplay_player)
        {
            if (GameObject.Find("Player_Mp").transform.localScale.x < 254f)
            {
                PlayerMP[TABindex] += 15;
                GameObject.Find("Player_Mp").transform.localScale += new Vector3(20f, 0f, 0f);
            }
            else
            {
                GameObject.Find("Player_Mp").transform.localScale = new Vector3(255f, 26f, 0f);
            }
			Isplay_player = false;
        }
        // flag is forced false, so every call spends one round action.
        flag = false;
        if (!flag)
        {
            Round--;
            if (Round > 0)
            {
                RoundTurnEnemy();
            }
        }
        else
        {
            return;
        }
    }
    /*****************怪物恢复**************************/
    void SaveAnmationEnemy(bool flag)
    {
		if (Isplay_Enemy)
        {
            // Spends its action only on the frame the enemy's turn flag is set. Subtracting -20
            // widens the bar, while EnemyMP is unchanged; Ran 0 ends the enemy switch.
            Round--;
            if (GameObject.Find("Enemy_Mp").transform.localScale.x < 254f)
            {
                GameObject.Find("Enemy_Mp").transform.localScale -= new Vector3(-20f, 0f, 0f);
            }
            else
            {
                GameObject.Find("Enemy_Mp").transform.localScale = new Vector3(255f, 26f, 0f);
            }
			Ran = 0;
			Isplay_Enemy = false;
        }
        flag = false;
        if (!flag)
        {
            // The handoff to the player waits 0.5 s, and IsInvoking keeps the calls of later
            // frames from queuing it again.
            if (Round > 0 && !IsInvoking("RoundTurnPlayer"))
            {
                base.Invoke("RoundTurnPlayer", 0.5f);
            }
        }
        else
        {
            return;
        }
    }
    /**********************玩家防御***********************/
    void DefAnimationPlayer(bool flag,GameObject Player_obj)
    {
        if (Isplay_player)
        {
            // Defending gives 5 MP, 5 bar units and a shell particle; flag always ends false, so
            // each call spends a round action.
            PlayerMP[TABindex] += 5;
            GameObject.Find("Player_Mp").transform.localScale += new Vector3(5f, 0f, 0f);
            Isplay_player = false;
			Instantiate(Resources.Load("Particles/Seer_Effect_MetalShell"),Player_obj.transform.position, Player_obj.transform.rotation);
        }
        if (flag)
        {
            flag = false;
        }
        if (!flag)
        {
            Round--;
            if (Round > 0)
            {
				Debug.Log("PLAYERDEFROUND::" + Round);
                RoundTurnEnemy();
            }
        }
        else
        {
            return;
        }
    }
    void DefAnimationEnemy(bool flag)
    {
        // Enemy defence only spends its action, once, and clears Ran; it changes no stats and
        // hands over after the same 0.5 s delay.
        if (Isplay_Enemy)
        {
            Round--;
			Ran = 0;
            Isplay_Enemy = false;
        }
        flag = false;
        if (!flag)
        {
            if (Round > 0 && !IsInvoking("RoundTurnPlayer"))
            {
                base.Invoke("RoundTurnPlayer", 0.5f);
            }
        }
        else
        {
            return;
        }
    }

	/*******************************替换玩家动画**************************/
	void TabAnmationPlayer( bool flag)
	{
        if (PlayerCount > 2)
        {
            // Progress skins show FightControl characters 1 and 2 by list position, whatever swaps
            // have happened.
            Skin1.spriteName = "Head_" + fightcontrol.GetPlayerID(1);
            Skin2.spriteName = "Head_" + fightcontrol.GetPlayerID(2);
        }
        else
        {
            Skin1.spriteName = "Head_" + fightcontrol.GetPlayerID(1);
        }
		if (Isplay_player)
		{
            Debug.Log("index1::::"+ TabClick.index1);
            // Card "0" swaps icon slot 1 with slot 2 and card "1" swaps slot 1 with slot 3. From
            // 0,1,2, clicking "0" makes character 1 active, shows its model and hides character
            // 0's.
            if (TabClick.ClickID == "0")
            {
                int temp = iconindex1;
                iconindex1 = iconindex2;
                iconindex2 = temp;
                Player_icon1.spriteName = "Head_" + fightcontrol.GetPlayerID(iconindex1);
                Player_icon2.spriteName = "Head_" + fightcontrol.GetPlayerID(iconindex2);
                CurrePlayerOBJ[iconindex2].SetActive(false);
                CurrePlayerOBJ[iconindex1].SetActive(true);
            }
            if (TabClick.ClickID == "1")
            {
                int temp = iconindex1;
                iconindex1 = iconindex3;
                iconindex3 = temp;
                Player_icon1.spriteName = "Head_" + fightcontrol.GetPlayerID(iconindex1);
                Player_icon3.spriteName = "Head_" + fightcontrol.GetPlayerID(iconindex3);
                CurrePlayerOBJ[iconindex3].SetActive(false);
                CurrePlayerOBJ[iconindex1].SetActive(true);
            }
            // TABindex follows slot 1, so every stat lookup and label switches to the new
            // character. Its HP bar is rebuilt as a ratio times 255, while the MP bar is set to
            // the raw MP value.
            TABindex = iconindex1;
            GameObject.Find("Player_Hp").transform.localScale = new Vector3(((float)PlayerHP[TABindex] / fightcontrol.GetPlayerHP(TABindex)) * 255f, 26f, 0f);
            GameObject.Find("Player_Mp").transform.localScale = new Vector3(PlayerMP[TABindex], 26f, 0f);
			IsHitAni = true;
            Isplay_player = false;
        }
		if (IsHitAni)
		{
			flag = false;
			IsHitAni = false;
		}
		if (!flag)
		{
			Round--;
			if (Round > 0)
			{
				RoundTurnEnemy();
			}
		}
		else {
			return;
		}
	}
    /// <summary>
    /// Party index shown in each head icon slot; slot 1 always holds the active character.
    /// </summary>
    int iconindex1 = 0;
    int iconindex2 = 1;
    int iconindex3 = 2;
	/*************敌方动作播放*****************/
	void AnimationEmeny(string Player_ID, string Enemy_ID, GameObject obj, GameObject enemyobj, int Hit, bool flag)//player, monster
	{
        // A Hit above 2 plays the normal attack, otherwise the heavy one. The hit lands once the
        // attack clip is within its last 0.4 s.
        if (Isplay_Enemy)
        {
            //atk效果，时间效果
            if (Hit > 2)
            {
                enemyobj.animation.Play("normal_attack@" + Enemy_ID);
                action = "normal_attack@" + Enemy_ID;
            }
            else
            {
                enemyobj.animation.Play("heavy_attack@" + Enemy_ID);
                action = "heavy_attack@" + Enemy_ID;
            }
            IsHitAni = true;
            Isplay_Enemy = false;
        }
        if (enemyobj.animation[action].time > enemyobj.animation[action].length - 0.4f && flag)
        {
            if (IsHitAni)
            {
                Instantiate(Resources.Load("Particles/Seer_Effect_Hit01"), obj.transform.position, obj.transform.rotation);
                // If the player's pick was defend, formula damage is doubled and 3 added,
                // otherwise a flat 30. Example: enemy ATK 40, quality 10, level 20 scales to 350;
                // 10*350/PlayerDEF 50 = 70, doubled to 140, total 143, and the bar shrinks by 143.
                if (FunctionClick.NewID == "2")
                {
                    int EnemyATK_BEFORE = (((EnemyATK * 2) + Enemyquality + 63) * EnemyLevel / 100 + 5) * 10;
                    int damage = (((((EnemyLevel * 2) / 5) + 2) * 1 * EnemyATK_BEFORE) / (PlayerDEF[TABindex])) * 2;
                    PlayerHP[TABindex] -= damage;
                    PlayerHP[TABindex] -= 3;
                    GameObject.Find("Player_Hp").transform.localScale -= new Vector3(damage + 3f, 0f, 0f);
                }
                else
                {
                    PlayerHP[TABindex] -= 30;
                    GameObject.Find("Player_Hp").transform.localScale -= new Vector3(30f, 0f, 0f);
                }
                obj.animation.Play("hit_hurt@" + Player_ID);
                action1 = "hit_hurt@" + Player_ID;
                IsHitAni = false;
            }
            // The turn passes only once the hurt clip is past 0.3 s and within its last 0.4 s.
            if (obj.animation[action1].time > 0.3f)
            {
                if (obj.animation[action1].time > obj.animation[action1].length - 0.4f)
                {
                    flag = false;
                }
            }
        }
        if (!flag)
        {
            Round--;
            if (Round > 0)
            {
                RoundTurnPlayer();
            }
        }
        else
        {
            return;
        }
    }
	/**********************玩家动画播放******************/
	void AnimationPlayer(string Player_ID, string Enemy_ID, GameObject obj, GameObject enemyobj, int Hit, bool flag)//player, monster
	{

		if (Isplay_player) 
        {
			//atk效果，时间效果
            if (Hit > 2)
            {
                obj.animation.Play("normal_attack@" + Player_ID);
                action = "normal_attack@" + Player_ID;
            }
            else 
            {
                obj.animation.Play("heavy_attack@" + Player_ID);
                action = "heavy_attack@" + Player_ID;
            }
            Debug.Log("action:" + action);
            IsHitAni = true;
            Isplay_player = false;
		}
        // Damage lands when the attack clip is within its last 0.4 s: always 20 HP, with the bar
        // cut by 20/max*255, so 12.75 units against 400 max. PlayerATK_BEFORE feeds only the log.
        if (obj.animation[action].time > obj.animation[action].length - 0.4f && flag)
        {
            if (IsHitAni)
            {
                Instantiate(Resources.Load("Particles/Seer_Effect_Hit01"), enemyobj.transform.position, enemyobj.transform.rotation);
                int PlayerATK_BEFORE = (((PlayerATK[TABindex] * 2) + Playerquality[TABindex] + 63) * PlayerLevel[TABindex] / 100 + 5) * 10;
				Debug.Log("atk::" + PlayerATK_BEFORE);
                EnemyHP -= 20;
                GameObject.Find("Enemy_Hp").transform.localScale -= new Vector3(20f / fightcontrol.GetEnemyHP() * 255f, 0f, 0f);//一张图片 
                enemyobj.animation.Play("hit_hurt@" + Enemy_ID);
                action1 = "hit_hurt@" + Enemy_ID;
                IsHitAni = false;
            }
			Debug.Log("di fan !!!!!!!!!!!!" + flag + "  " + enemyobj.animation[action1].time + "  " + enemyobj.animation[action1].length);
		}
		
        // IsHitAni drops to false once the hit has landed, which spends the action and passes the
        // turn.
        if (IsHitAni == false)
        {
            flag = false;
        }
		
			if (!flag)
			{
				Round--;
				if(Round > 0)
				{  
					Debug.Log("Round??????" + Round);
					RoundTurnEnemy();
				}
			}
		else
		{
			return;
		}
	}
    ///****************初始化一个回合*************************/
    void InitRound()
    {
        // Restores two actions, clears Role so no routine runs, and sets NewID "0" so Update
        // rebuilds the menu; ViewICON then reopens input 0.1 s later.
        Round = 2;
		Role = 0;
        FunctionClick.NewID = "0";
		isRan = false;
		base.Invoke("ViewICON",0.1f);
    }
    /******************轮玩家回合************************/
    void RoundTurnPlayer()
    {    
        // Sets Role and raises the side's turn flag, so that side's routine applies its effect on
        // the next frame; RoundTurnEnemy mirrors it.
        Role = 1;
        Isplay_player = true;
    }
    /******************轮敌方回合************************/
    void RoundTurnEnemy()
    {    
        Role = 2;
        Isplay_Enemy = true;
    }

    /***********获得触摸权限************/
    void IsTounch()
    { 
        Debug.Log("OIKOKO");
        // Gives touch input back; each action branch in Update withdraws it when an action
        // commits.
        FunctionClick.IsOnTounch = true;
    }
    /****************idle动作执行***********/
    void idle(string player_ID, string Enemy_ID)
    {
        // Restarts the idle clip whenever a model has nothing playing, so idle fills the gaps
        // between attack and hurt clips.
        if (CurrePlayerOBJ[TABindex] != null)
        { 
        //idle玩家动作
        if (!CurrePlayerOBJ[TABindex].animation.isPlaying)
        {
            CurrePlayerOBJ[TABindex].animation.Play("idle@" + player_ID);
        }
          //idle敌方动作
        if (CurreMonsterOBJ[0] != null && !CurreMonsterOBJ[0].animation.isPlaying)
        {
            CurreMonsterOBJ[0].animation.Play("idle@"+ Enemy_ID); 
        }
         }
    }
    /****************界面复原***********/
    void ViewIcon()
    {
        // Hides the menu and all card panels and moves the buttons to world origin, where the next
        // iTween_Onc bounce starts.
        act_obj.SetActive(false);
        def_obj.SetActive(false);
        func_obj.SetActive(false);
        save_obj.SetActive(false);
        item_obj.SetActive(false);
        tab_obj.SetActive(false);
        Tab_panel.SetActive(false);
        ItemCard_panel.SetActive(false);
        SkillCard_panel.SetActive(false);
        act_obj.transform.position = new Vector3(0f,0f,0f);
        def_obj.transform.position = new Vector3(0f, 0f, 0f);
        func_obj.transform.position = new Vector3(0f, 0f, 0f);
        save_obj.transform.position = new Vector3(0f, 0f, 0f);
        item_obj.transform.position = new Vector3(0f, 0f, 0f);
        tab_obj.transform.position = new Vector3(0f, 0f, 0f);
    }

    /***iTween功能***/
    void iTween_Onc(GameObject obj, Vector3 vec, bool forward)
    {
        //生成一个新的ui实例
        TweenPosition twrp = UITweener.Begin<TweenPosition>(obj, 0f);
        tc = obj.GetComponent<TweenPosition>();
        tc.style = UITweener.Style.Once;
        tc.from = twrp.position;
        tc.to = vec;
        tc.method = UITweener.Method.BounceIn;
        tc.Play(forward);
    }
    /*怪物切换的效果*/
    void Turn_Monster()
    {
        // Only writes a log line.
        Debug.Log("monstegr");
    }

}
