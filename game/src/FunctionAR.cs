/*
 * Runs a two-sided, turn-based battle scene. Start spawns the enemy and two player creature
 * prefabs, clones skill, item and tab card buttons from template objects, and tweens six action
 * icons into a ring. Each frame, Update reads static flags set by the click scripts (mainly
 * FunctionClick.NewID and its Is* flags), shows or hides panels, and picks who acts first by
 * comparing SP values from FightControl. The static Round counter starts at 2. The action handlers
 * decrement it and pass the turn through RoundTurnPlayer or RoundTurnEnemy, and when it reaches 0
 * InitRound resets the round. HP and MP are kept only as the x-scale of UI bars, with 255 as full
 * width.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Card;

using Fight;

using UnityEngine;



public class FunctionAR : MonoBehaviour
{
    /// <summary>
    /// Holds the damage amount, not the player's HP. AnimationEmeny sets it to 5 before dividing it
    /// by the player's max HP, so the starting 100 is never read.
    /// </summary>
    private float PlayerHP = 100f;
    /// <summary>
    /// Holds the damage dealt to the enemy. AnimationPlayer sets it to 5 before use.
    /// </summary>
    private float EnemyHP =150;
    /// <summary>
    /// Animation IDs of the player creatures, indexed by TABindex. They become clip suffixes, so 3
    /// gives "idle@003".
    /// </summary>
    private int[] CureeMonster = new int[2]{3,6};
    /// <summary>
    /// Actions left in the current round. InitRound resets it to 2 once it reaches 0.
    /// </summary>
    private static int Round = 2;
    private bool IsPress;
    /// <summary>
    /// One-shot gates. RoundTurnPlayer/RoundTurnEnemy or the action branches set them, and each
    /// handler clears them on the first frame so its bar changes and animation start happen once
    /// per turn.
    /// </summary>
    private static bool Isplay_player;
    private static bool Isplay_Enemy;
    /// <summary>
    /// Set when an attack clip starts and cleared once damage and the hit effect are applied, so
    /// each attack deals damage once.
    /// </summary>
    private bool IsHitAni;
    /// <summary>
    /// Name of the attack clip being polled for its end time. action1 holds the enemy's hurt clip
    /// in AnimationPlayer.
    /// </summary>
    private string action;
    private string action1;
    private bool IsOnTounch;
    /// <summary>
    /// Selects the active player creature in CurrePlayerOBJ and CureeMonster. TabAnmationPlayer
    /// toggles it between 0 and 1.
    /// </summary>
    private int TABindex = 0;
    //function GameObject Icon
    public GameObject act_obj, def_obj, func_obj, save_obj, item_obj, tab_obj;

    //AI
    private static byte Role;
    /// <summary>
    /// Makes sure the enemy's random move is drawn once per round. InitRound resets it.
    /// </summary>
    private static bool isRan;


    //Card GameObject Pref
    public GameObject SkillCardo, ItemCardo,TabIcon;
    /// <summary>
    /// Most recently created clones. The card loops overwrite them on each pass.
    /// </summary>
    private GameObject TabIcon_obj;
    private GameObject SkillCardo_obj;
    private GameObject ItemCardo_obj;

    //Card GameObject Ground
    public GameObject funct_panel, SkillCard_panel, ItemCard_panel,Tab_panel;

    

    //Object Move
    TweenPosition tc = null;


    //function BT Script
    FunctionClick actCL, defCL, funcCL, saveCL, itemCL,tabCL;

    //PlayerSkillcard

    List<Card.SkillCardInfo> newlist;
    

    //Time

    public UISprite Time_icon;
    /// <summary>
    /// Seconds left to choose an action. It is shown by naming the timer sprite after the
    /// rounded-up seconds.
    /// </summary>
    private float time = 10;
    //New SkillCard
    private FightControl fightcontrol;
    private SkillCardClick SCC;
    private ItemCardClick ICC;
    private TabClick TC;

    //AI two
    private int Ran;

    //Monster content
    public GameObject[] CurrePlayerOBJ, CurreMonsterOBJ;

    /// <summary>
    /// True while the creature is still growing in from zero scale at scene start.
    /// </summary>
    private bool IsDebut_E;
    private bool IsDebut_P;
    /// <summary>
    /// Grow-in target scales recorded in Start.
    /// </summary>
    private Vector3 MonsterSize;
    private Vector3 PlayerSize;
	// Use this for initialization

    private float StarTime;


    GameObject aa;

    /// <summary>
    /// The order matters here: the prefabs and bars are set up before the card clones, and the
    /// templates are destroyed only after the clones copy their transforms.
    /// </summary>
    void Start()
    {
        // Supplies the HP and SP values used for bar widths, damage and turn order.
        fightcontrol = new FightControl();

        IsDebut_E = true;
        IsDebut_P = true;
        StarTime = Time.time;

        CurrePlayerOBJ = new GameObject[2];
        CurreMonsterOBJ = new GameObject[1];
         // The enemy is parented under the scene object "EnemyOBJ" and reset to local origin, so
         // that anchor decides where it stands.
         CurreMonsterOBJ[0] = Instantiate(Resources.Load("Prefab/ARSeer_NO_009")) as GameObject;

         CurreMonsterOBJ[0].transform.parent = GameObject.Find("EnemyOBJ").transform;

         CurreMonsterOBJ[0].transform.localPosition = new Vector3 (0,0,0);
         CurreMonsterOBJ[0].transform.localScale = new Vector3(1,1,1);
         CurreMonsterOBJ[0].transform.localEulerAngles = new Vector3(0, 160, 00);
         // Records (1,1,1) as the grow-in target. Update's Lerp starts from zero scale, so the
         // monster appears from nothing.
         MonsterSize = CurreMonsterOBJ[0].transform.localScale;

         
         CurrePlayerOBJ[0] = Instantiate(Resources.Load("Prefab/ARSeer_NO_003")) as GameObject;
         CurrePlayerOBJ[0].transform.parent = GameObject.Find("PlayerOBJ").transform;

         CurrePlayerOBJ[0].transform.localPosition = new Vector3(0, 0, 0);
         CurrePlayerOBJ[0].transform.localScale = new Vector3(1, 1, 1);
         CurrePlayerOBJ[0].transform.localEulerAngles  = new Vector3(0, 25, 0);

         // The second player creature is placed at a fixed world position rather than under
         // PlayerOBJ. It stays inactive until a tab action swaps to it.
         CurrePlayerOBJ[1] = Instantiate(Resources.Load("Prefab/ARSeer_NO_006"), new Vector3(7.2f, -1.3f, -1), Quaternion.Euler(0, 38, 0)) as GameObject;


         // Records the first player creature's scale before zeroing it, so Update can grow it
         // back.
         PlayerSize = CurrePlayerOBJ[0].transform.localScale;
         CurrePlayerOBJ[0].transform.localScale = new Vector3(0, 0, 0);

         CurrePlayerOBJ[1].SetActive(false);

        //init mp

         GameObject.Find("Player_Mp").transform.localScale = new Vector3(1, 26, 0);
         // Both MP bars start at width 1 of the 255 full width.
         GameObject.Find("Enemy_Mp").transform.localScale = new Vector3(1, 26, 0);
        //init hp
          GameObject.Find("Player_Hp").transform.localScale = new Vector3(fightcontrol.GetPlayerHP(TABindex) * 255f,26,0);
          GameObject.Find("Enemy_Hp").transform.localScale = new Vector3(fightcontrol.GetEnemyHP() * 255,26,0);

          NGUIDebug.Log("HP::::" + fightcontrol.GetPlayerHP(TABindex));


          //Create Skill card
          newlist = ((from item in Fight.CardGroupMgr.@group[0].skillCard
                      where item.attr == Card.CardAttr.Normal
                      select item)).ToList<Card.SkillCardInfo>();

          // One clone per Normal-attribute skill card in group 0. Clone a sits at the template's
          // local x, plus the template's world x, plus 100*a, so card 2 is 200 units further right
          // than card 0.
          for (int a = 0; a < newlist.Count; ++a)
        {
            SkillCardo_obj = Instantiate(SkillCardo, transform.position, transform.rotation) as GameObject;
            SkillCardo_obj.transform.parent = SkillCardo.transform.parent;
            SkillCardo_obj.transform.localScale = SkillCardo.transform.localScale;
            SkillCardo_obj.transform.localPosition = SkillCardo.transform.localPosition + new Vector3(SkillCardo.transform.position.x + 100 * a, 0, 0);

            // Setting the component's name renames its GameObject. IDs "0", "1"… become
            // SkillCardClick.ClickID, which FunAnmationPlayer uses to choose the MP cost.
            SCC = SkillCardo_obj.AddComponent<SkillCardClick>();
            SCC.ID = a.ToString();
            SCC.name = "SkillCard" + SCC.ID;

        }

          //Create Item card
          for (int g = 0; g < 2; ++g)
          {
              // Exactly two item cards. Their names "ItemCard0" and "ItemCard1" are what Update
              // looks up to destroy the one that was used.
              ItemCardo_obj = Instantiate(ItemCardo, transform.position, transform.rotation) as GameObject;
              ItemCardo_obj.transform.parent = ItemCardo.transform.parent;
              ItemCardo_obj.transform.localScale = ItemCardo.transform.localScale;
              ItemCardo_obj.transform.localPosition = ItemCardo.transform.localPosition + new Vector3(ItemCardo.transform.position.x + 100 * g, 0, 0);

              ICC = ItemCardo_obj.AddComponent<ItemCardClick>();
              ICC.ID = g.ToString();
              ICC.name = "ItemCard" + ICC.ID;

          }
          
          // Create tab icon

          for (int t = 0; t < 1; ++t)
          {
              // A single tab icon, named "TabCard0".
              TabIcon_obj = Instantiate(TabIcon, transform.position, transform.rotation) as GameObject;
              TabIcon_obj.transform.parent = TabIcon.transform.parent;
              TabIcon_obj.transform.localScale = TabIcon.transform.localScale;
              TabIcon_obj.transform.localPosition = TabIcon.transform.localPosition + new Vector3(TabIcon.transform.position.x + 100 * t, 0, 0);

              TC = TabIcon_obj.AddComponent<TabClick>();
              TC.ID = t.ToString();
              TC.name = "TabCard" + TC.ID;

          }

          
          
        //Sprite
        Destroy(SkillCardo,0.5f);
        // The templates are destroyed half a second later, leaving only the clones.
        Destroy(ItemCardo, 0.5f);
        Destroy(TabIcon, 0.5f);

        //Panel
        SkillCard_panel.SetActive(false);
        // The card panels stay hidden until their icon is clicked.
        ItemCard_panel.SetActive(false);
        Tab_panel.SetActive(false);

        
        //function click script component
        actCL = act_obj.AddComponent<FunctionClick>();
        defCL = def_obj.AddComponent<FunctionClick>();
        funcCL = func_obj.AddComponent<FunctionClick>();
        saveCL = save_obj.AddComponent<FunctionClick>();
        itemCL = item_obj.AddComponent<FunctionClick>(); 
        tabCL = tab_obj.AddComponent<FunctionClick>();
        // These ID strings are the values Update's switch matches on FunctionClick.NewID: 1 act, 2
        // defend, 3 skill, 4 save, 5 item, 6 tab.
        actCL.ID = "1";
        defCL.ID = "2";
        funcCL.ID = "3";
        saveCL.ID = "4";
        itemCL.ID = "5";
        tabCL.ID = "6";


        //init function gameobject

        iTween_Onc(act_obj, new Vector3 (-120, 100, 0), true);
        // Tweens the icons into a ring around the centre: act at top-left, defend at top, skill at
        // top-right, save at bottom-right, item at bottom, tab at bottom-left.
        iTween_Onc(def_obj, new Vector3(0, 140, 0), true);
        iTween_Onc(func_obj, new Vector3(120, 100, 0), true);
        iTween_Onc(save_obj, new Vector3(120, -100, 0), true);
        iTween_Onc(item_obj, new Vector3(0, -140, 0), true);
        iTween_Onc(tab_obj, new Vector3(-120, -100, 0), true);

        

    }





    void Update()
    {




        //Monster idle
        if (IsDebut_E)
        {
            // The Lerp factor reaches 1 two seconds after StarTime. Lerp clamps, so the scale then
            // equals MonsterSize exactly and the grow-in ends. At 1 second the monster is at half
            // size.
            CurreMonsterOBJ[0].transform.localScale = Vector3.Lerp(Vector3.zero, MonsterSize, (Time.time - StarTime) * 0.5f);
            if (CurreMonsterOBJ[0].transform.localScale == MonsterSize)
            {
                IsDebut_E = false;
            }
        }

        if (IsDebut_P)
        {
            // Only slot 0 grows in. Slot 1 keeps its prefab scale.
            CurrePlayerOBJ[0].transform.localScale = Vector3.Lerp(Vector3.zero, PlayerSize, (Time.time - StarTime) * 0.5f);
            if (CurrePlayerOBJ[0].transform.localScale == PlayerSize)
            {
                IsDebut_P = false;
            }
        }


        //time

        if (!IsPress)
        {
            if (time > 0)
            {
                // Counts down by frame time. 9.3 seconds left shows the sprite named "10".
                Time_icon.spriteName = Mathf.CeilToInt(time -= 1 * Time.deltaTime).ToString();

            }

            else
            {
                // On timeout the defend action is forced: the panels are closed, and IsDEF with
                // NewID "2" make the defend branch below run as if it had been clicked.
                UIButtonTween.isOnclick = true;
                SkillCard_panel.SetActive(false);
                ItemCard_panel.SetActive(false);
                Tab_panel.SetActive(false);
                FunctionClick.IsDEF = true;
                FunctionClick.NewID = "2";
            }
            Time_icon.gameObject.SetActive(true);
        }

        else
        {
            Time_icon.gameObject.SetActive(false);
        }


        //play opEn script

        if (UIButtonTween.isOnclick == true)
        {
            // For skill, item and tab clicks the icons stay so the matching card panel can open.
            // Any other choice hides and recentres them.
            if (FunctionClick.NewID == "5" || FunctionClick.NewID == "3" || FunctionClick.NewID == "6" )
            {
        


            }
            else

            {
                ViewIcon();
            }
            
            if (FunctionClick.NewID == "3")
            {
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
            // Cleared so the panel handling runs only once per click.
            UIButtonTween.isOnclick = false;
        }


        //click somket animation after view skill card

        if (SkillCardClick.IsDestory)
        {
      
            // The skill action is armed only while the MP bar is wider than 2. Otherwise the flag
            // is cleared and nothing is armed.
            Vector3 mpBarScale = GameObject.Find("Player_Mp").transform.localScale;
            if (mpBarScale.x > 2)
            {
                ViewIcon();
                FunctionClick.IsFUNC = true;
            }

            SkillCardClick.IsDestory = false;
        }

        //click somket animation after view Item card
        if (ItemCardClick.IsDestory)
        {
            // The used item card is removed after 0.1 s. Case "5" below only logs, so an item
            // choice triggers no turn.
            Destroy(GameObject.Find("ItemCard" + ItemCardClick.ClickID),0.1f);

            ViewIcon();
            ItemCardClick.IsDestory = false;

        }

        //click somket animation after view tab
        if (TabClick.IsDestory)
        {
            // Choosing a tab creature arms the tab branch.
            ViewIcon();
            FunctionClick.IsTAB= true;
            TabClick.IsDestory = false;
        
        }


        // In each action branch, the first frame (its Is* flag set) stops the timer, disables
        // touch and chooses who moves first. The player moves first only if slot 0's SP is
        // strictly greater than the enemy's, so ties go to the enemy. While Role is 1 the handler
        // is then called every frame.
        switch (FunctionClick.NewID)
        {
            case "0":
                break;
            case "1":
                Debug.Log("act1");


                if (FunctionClick.IsACT)
                {
                    IsPress = true;
                    FunctionClick.IsOnTounch = false;

                    if (fightcontrol.GetPlayerSP(0) > fightcontrol.GetEnemySP())
                    {
                        Isplay_player = true;
                        // Role 1 is the player's turn, 2 is the enemy's, and 0 is between rounds
                        // (set by InitRound).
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
                if (Role == 1)
                {
                    // The enemy's animation ID is fixed at 9. FunctionClick.Hit picks normal or
                    // heavy attack inside AnimationPlayer.
                    AnimationPlayer(CureeMonster[TABindex],9, CurrePlayerOBJ[TABindex], CurreMonsterOBJ[0], FunctionClick.Hit, true);
                }




                break;
            case "2":
                Debug.Log("def1");

                if (FunctionClick.IsDEF)
                {
                    IsPress = true;
                    FunctionClick.IsOnTounch = false;

                    if (fightcontrol.GetPlayerSP(0) > fightcontrol.GetEnemySP())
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
                    DefAnimationPlayer(true, CurrePlayerOBJ[TABindex]);
                }
                break;
            case "3":
                Debug.Log("funct1");
                if (FunctionClick.IsFUNC)
                {
                    IsPress = true;
                    FunctionClick.IsOnTounch = false;

                    if (fightcontrol.GetPlayerSP(0) > fightcontrol.GetEnemySP())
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
                    FunAnmationPlayer(false, 9, CurrePlayerOBJ[TABindex], CurreMonsterOBJ[0]);
                }
                break;
            case "4":
                Debug.Log("save1");
                if (FunctionClick.IsSAVE)
                {
                    IsPress = true;
                    FunctionClick.IsOnTounch = false;

                    if (fightcontrol.GetPlayerSP(0) > fightcontrol.GetEnemySP())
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
            case "5":
                Debug.Log("item1");
                // The item choice has no turn logic here.
                break;
            case "6":
                Debug.Log("tab1");
                if (FunctionClick.IsTAB)
                {
                    IsPress = true;
                    FunctionClick.IsOnTounch = false;

                    if (fightcontrol.GetPlayerSP(0) > fightcontrol.GetEnemySP())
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

        //enemy play animation 

        if (Role == 2)
        {

            if (!isRan)
            {
                // The integer Range excludes 4, giving 1 attack, 2 defend or 3 save.
                Ran = UnityEngine.Random.Range(1, 4);
                isRan = true;
                Debug.Log("Random:" + Ran);
            }


            switch (Ran)
            {
                case 1:
                    Debug.Log("1");
                    print("enemy:::" + Isplay_Enemy);
                    AnimationEmeny(CureeMonster[TABindex], 9, CurrePlayerOBJ[TABindex], CurreMonsterOBJ[0], FunctionClick.Hit, true);
                    break;
                case 2:
                    Debug.Log("2");

                    // The defend and save handlers set Ran to 0 after their first run, so later
                    // frames match no case.
                    DefAnimationEnemy( true);
                    break;
                case 3:
                    Debug.Log("3");

                    SaveAnmationEnemy(true);
                    break;
            }
        }

        //return function gameobject after each play action       
        if (FunctionClick.NewID == "0")
        {
            
            // NewID "0" is set by InitRound. This re-shows the icons and tweens them back into the
            // ring every frame until ViewICON clears NewID 0.1 s later.
            act_obj.SetActive(true);
            def_obj.SetActive(true);
            func_obj.SetActive(true);
            save_obj.SetActive(true);
            item_obj.SetActive(true);
            tab_obj.SetActive(true);
            iTween_Onc(act_obj, new Vector3(-120, 100, 0), true);
            iTween_Onc(def_obj, new Vector3(0, 140, 0), true);
            iTween_Onc(func_obj, new Vector3(120, 100, 0), true);
            iTween_Onc(save_obj, new Vector3(120, -100, 0), true);
            iTween_Onc(item_obj, new Vector3(0, -140, 0), true);
            iTween_Onc(tab_obj, new Vector3(-120, -100, 0), true);

        }

        //hp scale
        if (GameObject.Find("Player_Hp").transform.localScale.x < 1)
        {
            // Once the HP bar is under width 1 it is pinned at 0.01. The creature then shrinks by
            // 0.01 per frame until its scale is exactly zero and is destroyed.
            GameObject.Find("Player_Hp").transform.localScale = new Vector3(0.01f,0.01f,0.01f);
            if (CurrePlayerOBJ[TABindex] != null)
            {
                
                if (CurrePlayerOBJ[TABindex].transform.localScale != new Vector3(0,0,0))
                {

                    CurrePlayerOBJ[TABindex].transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
                }

                else
                {
                    // Unity's destroyed objects compare equal to null, so the null checks here and
                    // in idle skip them afterwards.
                    UnityEngine.Object.Destroy(CurrePlayerOBJ[TABindex], 0.1f);
                }
            }
        }

        if (GameObject.Find("Enemy_Hp").transform.localScale.x< 1)
        {
            // The same death shrink for the enemy.
            GameObject.Find("Enemy_Hp").transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            if (CurreMonsterOBJ[0]!=null)
            {
                
                if (CurreMonsterOBJ[0].transform.localScale != new Vector3(0, 0, 0))
                {

                    CurreMonsterOBJ[0].transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
                }

                else
                {
                    UnityEngine.Object.Destroy(CurreMonsterOBJ[0],0.1f);
                }
            }

        }
        
        //func
        if (Round == 0 && !IsInvoking("InitRound"))
        {
            // The IsInvoking guard stops a new InitRound being scheduled on every frame of the
            // one-second wait.
            Invoke("InitRound", 1);
        }
        // Starts idle clips whenever no other clip is playing.
        idle(CureeMonster[TABindex],9);




    }


    //init ViewICON bool

    void ViewICON()
    {
        // Restarts the choice timer at 9 seconds and clears NewID so no action branch runs until
        // the next click.
        IsPress = false;
        FunctionClick.NewID = null;

        
        time = 9;


    }

    //skillCard View
    void ViewSkillCardGround()
    {
        SkillCard_panel.SetActive(true);

        // The background width grows with the card count: 4 cards give 600.
        GameObject.Find("SkillCardBG").transform.localScale = new Vector3(150 * newlist.Count, 160, 0.01f);
        


    }

    //ItemCard View

    void ViewItemCardGround()
    {
        ItemCard_panel.SetActive(true);
        // A fixed width that fits the two item cards.
        GameObject.Find("ItemCardBG").transform.localScale = new Vector3(250, 160, 0.01f);
    }

    //tab
    void ViewTabGround()
    {
        Tab_panel.SetActive(true);
    }


    //FUNC animation player
    void FunAnmationPlayer(bool flag, int Enemy_ID, GameObject player_obj, GameObject enemy_obj)
    {

        // The MP cost depends on the clicked skill card: "0" costs 10, "1" costs 5, "2" costs 6,
        // "3" costs 3, and any other costs nothing. The enemy HP bar then loses 20 width.
        if (Isplay_player)
        {
            switch (SkillCardClick.ClickID)
            {
                case "0":
                    GameObject.Find("Player_Mp").transform.localScale -= new Vector3(10,0,0);
                    break;
                case "1":
                    GameObject.Find("Player_Mp").transform.localScale -= new Vector3(5, 0, 0);
                    break;
                case "2":
                    GameObject.Find("Player_Mp").transform.localScale -= new Vector3(6, 0, 0);
                    break;
                case "3":
                    GameObject.Find("Player_Mp").transform.localScale -= new Vector3(3, 0, 0);
                    break;

            }
            GameObject.Find("Enemy_Hp").transform.localScale -= new Vector3(20, 0, 0);
            Round--;



            // flag is a local copy, so only this call plays the hurt clip. Update passes false on
            // later frames.
            flag = true;

            Isplay_player = false;

        }

        if (flag)
        {
            enemy_obj.animation.Play("hit_hurt@00" + Enemy_ID);

            flag = false;
        }

        if (flag == false && Round > 0 && !IsInvoking("RoundTurnEnemy"))
        {
            // Gives the turn to the enemy after 0.5 s if actions remain. The guard keeps later
            // frames from stacking invokes.
            Invoke("RoundTurnEnemy", 0.5f);

        }
    }

    //FUNC animation Enemy
    void FunAnmationEnemy(bool flag)
    {

        // The block below always runs. It decrements Round and hands the turn straight to the
        // player if any actions remain.
        flag = false;

        if (flag == false)
        {
            Round--;
            if (Round > 0)
            {
                RoundTurnPlayer();
            }
            
        }
    }

    //save animation player
    void SaveAnmationPlayer(bool flag)
    {
        if (Isplay_player)
        {
            
            // Adds 20 to the MP width. A bar already at 254 or more is set to 255 instead, so 100
            // becomes 120.
            if (GameObject.Find("Player_Mp").transform.localScale.x < 254)
            {
                GameObject.Find("Player_Mp").transform.localScale += new Vector3(20, 0, 0);
            }
            else
            {
                GameObject.Find("Player_Mp").transform.localScale = new Vector3(255, 26, 0);
            }

            Isplay_player = false;
        

        }

        flag = false;

        if (flag == false)
        {
            // This runs on every call, so Round drops on each frame this handler runs while Role
            // is 1 and NewID is "4".
            Round--;
            if (Round > 0)
            {
                RoundTurnEnemy();
            }
        }
    }

    //save animation Enemy
    void SaveAnmationEnemy(bool flag)
    {
        if (Isplay_Enemy)
        {
            Round--;
            if (GameObject.Find("Enemy_Mp").transform.localScale.x < 254)
            {
                // Subtracting -20 adds 20 to the enemy's MP width.
                GameObject.Find("Enemy_Mp").transform.localScale -= new Vector3(-20, 0, 0);
            }
            else
            {
                GameObject.Find("Enemy_Mp").transform.localScale = new Vector3(255, 26, 0);
            }
            // Clearing Ran stops Update's enemy switch from calling this again during the turn.
            Ran = 0;

            Isplay_Enemy = false;
            
        }

        flag = false;

        if (flag == false && Round>0 && !IsInvoking("RoundTurnPlayer"))
        {
            // Gives the turn back to the player after half a second. IsInvoking prevents repeat
            // scheduling.
            Invoke("RoundTurnPlayer",0.5f);
        }
    }

    //def animation player

    void DefAnimationPlayer(bool flag, GameObject Player_obj)
    {
        
        // Defend changes no bar here. It only consumes the turn.
        if (Isplay_player)
        {
            Isplay_player = false;
        }
      

        if (flag)
        {
            flag = false;
        }

        if (flag == false)
        {
            // Runs on every call and hands the turn to the enemy at once while actions remain.
            Round--;

            if (Round > 0)
            {
                print("PLAYERDEFROUND::" + Round);
                RoundTurnEnemy();
            }
            
        }

    }

    //def animation Enemy
    void DefAnimationEnemy(bool flag)
    {
        if (Isplay_Enemy)
        {
            // Consumes one action once per enemy turn. Clearing Ran stops further calls.
            Round--;
            Ran = 0;

            Isplay_Enemy = false;

        }

        flag = false;
        if (flag == false && Round > 0 && !IsInvoking("RoundTurnPlayer"))
        {
            Invoke("RoundTurnPlayer",0.5f);
        }
    }

    //TAB APPEAR
    void TabAnmationPlayer(bool flag)
    {
        

        // Swaps the two player creatures. From slot 0 it hides slot 0 and shows slot 1, and from
        // slot 1 it does the reverse, so idle and attack clips follow CureeMonster[TABindex].
        if (Isplay_player)
        {
            Round--;

            if ( TABindex < 1)
            {
                TABindex++;
                CurrePlayerOBJ[TABindex-1].SetActive(false);
                CurrePlayerOBJ[TABindex].SetActive(true);
                
            }
            else
            {
                TABindex = 0;
                CurrePlayerOBJ[TABindex].SetActive(true);
                CurrePlayerOBJ[TABindex + 1].SetActive(false);
            }


            Isplay_player = false;

        }

        flag = false;
        if (flag == false && Round > 0 && !IsInvoking("RoundTurnEnemy"))
        {
            Invoke("RoundTurnEnemy", 0.5f);
        }
    }

    /// <summary>
    /// Plays the enemy attack, applies damage near the clip's end, then ends the enemy's turn.
    /// </summary>
    void AnimationEmeny(int Player_ID, int Enemy_ID, GameObject obj, GameObject enemyobj, int Hit, bool flag)
    {
        print("isplay_enemy how???:"+Isplay_Enemy);
        if (Isplay_Enemy)
        {
            // Hit above 2 plays the normal attack, otherwise the heavy one, so Hit 3 plays
            // "normal_attack@009".
            if (Hit > 2)
            {
                enemyobj.animation.Play("normal_attack@00" + Enemy_ID);
                action = "normal_attack@00" + Enemy_ID;
            }
            else
            {
                enemyobj.animation.Play("heavy_attack@00" + Enemy_ID);
                action = "heavy_attack@00" + Enemy_ID;
            }

        

            IsHitAni = true;
            Isplay_Enemy = false;
      
        }



        // Fires once the clip is within 0.4 s of its end. The bar loses 5 divided by the player's
        // max HP times 255. If that max were 100, the loss would be 12.75.
        if (enemyobj.animation[action].time > enemyobj.animation[action].length - 0.4f && flag)
        {
            
            if (IsHitAni)
            {
                UnityEngine.Object.Instantiate(Resources.Load("Particles/Seer_Effect_Hit01"), obj.transform.position,obj.transform.rotation);
                PlayerHP = 5;

                

                if (FunctionClick.SeclctID == "2")
                {
                    GameObject.Find("Player_Hp").transform.localScale -= new Vector3(PlayerHP / fightcontrol.GetPlayerHP(TABindex) * 255, 0, 0);

                }

                else
                {
                    GameObject.Find("Player_Hp").transform.localScale -= new Vector3(PlayerHP / fightcontrol.GetPlayerHP(TABindex) * 255, 0, 0);
                    NGUIDebug.Log("HPHPHPH:" + GameObject.Find("Player_Hp").transform.localScale.x);
                }

                IsHitAni = false;

            }

             // Starts the player's hurt clip and clears flag, so the turn-ending block below runs
             // in the same call.
             obj.animation.Play("hit_hurt@00" + Player_ID);

            flag = false;
        }

        if (flag == false)
        {
            // Passes the turn to the player immediately while actions remain.
            Round--;
            if (Round>0)
            {
                RoundTurnPlayer();
            }

        }


     } 

    /// <summary>
    /// Plays the player's attack, damages the enemy near the clip's end, and ends the turn only
    /// when the enemy's hurt clip is also nearly done.
    /// </summary>
    void AnimationPlayer(int Player_ID, int Enemy_ID, GameObject obj, GameObject enemyobj, int Hit, bool flag)
    {

        print("isplay_player:" + Isplay_player);

        if (Isplay_player)
        {

            if (Hit > 2)
            {
                obj.animation.Play("normal_attack@00" + Player_ID);
                action = "normal_attack@00" + Player_ID;
            }
            else
            {
                obj.animation.Play("heavy_attack@00" + Player_ID);
                action = "heavy_attack@00" + Player_ID;
            }
            IsHitAni = true;
            Isplay_player = false;
            
        }


        // Polls the attack clip stored in action. IsHitAni keeps the damage to a single
        // application.
        if (obj.animation[action].time > obj.animation[action].length - 0.4f && flag)
        {
           
            
            if (IsHitAni)
            {
                UnityEngine.Object.Instantiate(Resources.Load("Particles/Seer_Effect_Hit01"), enemyobj.transform.position,enemyobj.transform.rotation);

                EnemyHP = 5;
                // Removes 5 HP's share of the enemy's max HP from the 255-wide bar.
                GameObject.Find("Enemy_Hp").transform.localScale -= new Vector3(EnemyHP / fightcontrol.GetEnemyHP() * 255, 0, 0);

                enemyobj.animation.Play("hit_hurt@00" + Enemy_ID);
                action1 = "hit_hurt@00" + Enemy_ID;


                IsHitAni = false;
            }

            print("di fan !!!!!!!!!!!!");
            // The turn ends only when the hurt clip is within 0.7 s of its end, so the enemy's
            // reply waits for the reaction.
            if (enemyobj.animation[action1].time > enemyobj.animation[action1].length - 0.7f)
            {
                flag = false;
            }

 
        }

        if (flag == false)
        {
            // Decrements the round, then gives the enemy its turn at once if actions remain.
            Round--;

            if (Round > 0)
            {
                print("Round??????" + Round);
                RoundTurnEnemy();
            }
        }
    }

    //init each round number and role number

    void InitRound()
    {
        
        // Starts a fresh two-action round. Role 0 stops both turn handlers, NewID "0" re-shows the
        // icons, and isRan allows a new enemy draw.
        Round = 2;
        Role = 0;

        FunctionClick.NewID = "0";

        isRan = false;

        // The timer restarts 0.1 s later, after the icon re-show above has run.
        Invoke("ViewICON", 0.1f);

    }


    /// <summary>
    /// Sets Role to 1 and re-arms the player's one-shot flag, so the handler for the current NewID
    /// replays its effects.
    /// </summary>
    void RoundTurnPlayer()
    {
        
        Role = 1;
        Isplay_player = true;

    }



    /// <summary>
    /// Sets Role to 2 and re-arms the enemy's flag for the move chosen in Ran.
    /// </summary>
    void RoundTurnEnemy()
    {

        Role = 2;
        Isplay_Enemy = true;
        
    }

    /// <summary>
    /// Clip names join the prefix and ID, so 9 gives "idle@009". The monster's idle check sits
    /// inside the player check, so the monster stops idling once the player creature is gone.
    /// </summary>
    void idle(int player_ID, int Enemy_ID)
    {
        if (CurrePlayerOBJ[TABindex] != null)
        {
            if (!CurrePlayerOBJ[TABindex].animation.isPlaying)
            {
                CurrePlayerOBJ[TABindex].animation.Play("idle@00" + player_ID);
            }
            if (CurreMonsterOBJ[0] != null && !CurreMonsterOBJ[0].animation.isPlaying)
            {
                CurreMonsterOBJ[0].animation.Play("idle@00" + Enemy_ID);
            }
        }
    }

    void IsTounch()
    {
        Debug.Log("OIKOKO");
        // Sets FunctionClick.IsOnTounch, the flag the action branches clear when a turn starts.
        FunctionClick.IsOnTounch = true;
    }



    /// <summary>
    /// Hides all six icons and the skill and tab panels, and moves the icons to the world origin so
    /// the next iTween_Onc starts from there.
    /// </summary>
    void ViewIcon()
    {
        act_obj.SetActive(false);
        def_obj.SetActive(false);
        func_obj.SetActive(false);
        save_obj.SetActive(false);
        item_obj.SetActive(false);
        tab_obj.SetActive(false);

        Tab_panel.SetActive(false);
        SkillCard_panel.SetActive(false);

        act_obj.transform.position = new Vector3 (0, 0, 0);
        def_obj.transform.position = new Vector3(0, 0, 0);
        func_obj.transform.position = new Vector3(0, 0, 0);
        save_obj.transform.position = new Vector3(0, 0, 0);
        item_obj.transform.position = new Vector3(0, 0, 0);
        tab_obj.transform.position = new Vector3(0, 0, 0);

    }

    void iTween_Onc(GameObject obj, Vector3 vec, bool forward)
    {
        
        // Begin with duration 0 returns the TweenPosition on obj. The tween below runs once with
        // Faster easing from sp.position to vec, forward or in reverse.
        TweenPosition sp = UITweener.Begin<TweenPosition>(obj, 0);
        tc = obj.GetComponent<TweenPosition>();
        tc.style = UITweener.Style.Once;
        tc.from = sp.position;
        tc.to = vec;
        tc.method = UITweener.Method.Faster;
        tc.Play(forward);

    }





}
