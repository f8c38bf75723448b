/*
 * Runs a one-against-one turn-based fight by passing named messages between handlers. At Start it
 * charges vitality and loads the 11×11 attribute table. ChooseAction queues one player action and
 * one enemy action, ordered by action number and speed. Update sends one queued entry each time
 * nextRound is set. Every handler plays its animation, sound and particles and then calls
 * RunNextRound, directly, through Invoke or through another queued entry, so the next entry is
 * sent. Damage and MP changes pass to the UI through the static UIControl fields and "ChangeUI"
 * broadcasts, and battle state lives in the shared GlobleManager lists, where slot 0 is the active
 * fighter.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class FightRoundCtrl : MonoBehaviour
{
    //检测是否是下一回合
    bool nextRound;
    //粒子类型：0物理攻击，1技能
    int _particelNum;
    //粒子的攻击方和被攻击方坐标
    Transform _particeAtkPos;
    /// <summary>
    /// Set by PlayerAtkAction, EnemyAtkAction and Player_Skill, and read by InsParticel after its
    /// 0.5 s wait. They must be set before that coroutine resumes.
    /// </summary>
    Transform _particeDefPos;
    //暂存的粒子和声音
    GameObject _tempparticel;
    /// <summary>
    /// RunNextRound destroys this sound together with _tempparticel, but only when _tempparticel is
    /// still alive. A sound stored while no particle exists is left to its own timed Destroy, if
    /// one was scheduled.
    /// </summary>
    GameObject _tempSound;
    //数据库操作类
    SqlManager _sqlconl = new SqlManager();
    /// <summary>
    /// 正在进行的动作队列
    /// </summary>
    Queue<FightMsg> _fightMsg = new Queue<FightMsg>();
    //用于储存方法类型和方法名的键值对
    Dictionary<int, string> FuncNameDic = new Dictionary<int, string>();
    //将要执行的技能牌
    Card.SkillCardInfo _willInsSkllCard = new Card.SkillCardInfo();
    //玩家选择的技能牌
    Card.SkillCardInfo _SkillChoose = new Card.SkillCardInfo();
    //玩家选择的道具牌
    Card.ItemCardInfo _ItemChoose = new Card.ItemCardInfo();
    //相克系数
    float attrLimit = 1f;
    //相克关系表
    int[,] attrLimiList = new int[11, 11];
    /// <summary>
    /// Static, so any script can pause dispatch. While it is true, Update returns before clearing
    /// nextRound, so the pending step runs as soon as the flag is cleared.
    /// </summary>
    public static bool StopFightMsg = false;
    /// <summary>
    /// The dictionary keys follow ChooseAction's numbering. Player actions 1–4 are Atk, Skill, Def
    /// and Power, and the enemy action with the same rank sits at key +6, e.g. 2 → Player_Skill, 8
    /// → Enemy_Skill. Keys 5 and 6 are not reachable from ChooseAction.
    /// </summary>
    void Start()
    {
        // Everything in ChangeSqlDate runs before its only yield, so vitality and the attribute
        // table are ready by the time StartCoroutine returns.
        StartCoroutine(ChangeSqlDate());
        FuncNameDic.Add(0, "Idle");
        FuncNameDic.Add(1, "Player_Atk");
        FuncNameDic.Add(3, "Player_Def");
        FuncNameDic.Add(2, "Player_Skill");
        FuncNameDic.Add(4, "Player_Power");
        FuncNameDic.Add(5, "Player_Item");
        FuncNameDic.Add(6, "Player_TabSprite");
        FuncNameDic.Add(7, "Enemy_Atk");
        FuncNameDic.Add(9, "Enemy_Def");
        FuncNameDic.Add(8, "Enemy_Skill");
        FuncNameDic.Add(10, "Enemy_Power");
    }
    IEnumerator ChangeSqlDate()
    {
        // The exploration flag halves the vitality cost of a fight, from 8 to 4.
        if (!GlobleManager.FlagSptTanxian)//【这是带换装【探险】标识的】
        {
            // Clamped at zero before it is stored in the database and in memory. For example,
            // vitality 5 minus 8 gives -3, and 0 is written.
            int updatenum = GlobleManager.playerinfo.vitality - 8;
            _sqlconl.SetItemValue("PlayerInfo", "Vitality", updatenum >= 0 ? updatenum : 0, 1);
            GlobleManager.playerinfo.vitality = updatenum >= 0 ? updatenum : 0;
        }
        else
        {
            int updatenum = GlobleManager.playerinfo.vitality - 4;
            _sqlconl.SetItemValue("PlayerInfo", "Vitality", updatenum >= 0 ? updatenum : 0, 1);
            GlobleManager.playerinfo.vitality = updatenum >= 0 ? updatenum : 0;
        }
        // Fills attrLimiList. PlayerAtkAction and EnemyAtkAction index it with attr - 2, so
        // attributes must lie in 2–12 to fit the 11×11 table.
        _sqlconl.GetAttrLimit(ref attrLimiList, 11, 11);
        // A single frame yield. The coroutine then ends.
        yield return null;
    }

    /// <summary>
    /// Sends at most one queued action per RunNextRound call. Each handler calls RunNextRound again
    /// when its effects finish, so the queue empties one step at a time.
    /// </summary>
    void Update()
    {
        //判断是否为下一个回合
        if (nextRound)
        {
            if (StopFightMsg) return;//如果战斗中执行了捕获操作，则停止战力延时
            // Cleared before dispatch, so nothing else is sent until some handler sets it again.
            nextRound = false;
            //判断队列中是否还有操作
            if (_fightMsg.Count > 0)
            {
                //用于判断类型，如果是下面四中状态则不用传任何参数过去
                switch (_fightMsg.Peek().Index)
                {
                    // Index 0 and 1 send the stored name with no argument. ChooseAction and AddRun
                    // use these for ordinary actions such as "Player_Atk" or "WaitRun".
                    case 0:
                        Messenger.Broadcast(_fightMsg.Dequeue().FuncName);
                        break;
                    case 1:
                        Messenger.Broadcast(_fightMsg.Dequeue().FuncName);
                        break;
                    case 2:
                        // Sends the player's active sprite. In this class the only listener that
                        // takes one GameObject is SpriteDeath. An Index outside 0–5 matches no
                        // case, so the entry is neither sent nor removed.
                        Messenger<GameObject>.Broadcast(_fightMsg.Dequeue().FuncName, GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id]);
                        break;
                    case 4:
                        // The enemy sprite is activated before the message that takes a GameObject
                        // and a bool, which in this class is SpriteOpen. Passing true makes
                        // SpriteOpen schedule the next round.
                        GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id].SetActive(true);
                        Messenger<GameObject, bool>.Broadcast(_fightMsg.Dequeue().FuncName, GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id], true);
                        break;
                        //用于判断类型，如果是下面四中状态则Sprite需要传一个参数过去进行相应操作
                    case 3:
                        // Index 3 sends the enemy's active sprite, for example to SpriteDeath.
                        Messenger<GameObject>.Broadcast(_fightMsg.Dequeue().FuncName, GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id]);
                        break;
                    case 5:
                        // Index 5 sends a single bool, false. No listener with that signature is
                        // registered in this class.
                        Messenger<bool>.Broadcast(_fightMsg.Dequeue().FuncName, false);
                        break;
                }
            }
            else//如果没有队列执行时则为idle状态
            {
                // With nothing queued, both fighters idle and the action buttons come back, so the
                // player can choose the next round.
                Messenger.Broadcast("Idle");
                Messenger<bool>.Broadcast("ShowBtn", true);
            }
        }
    }
    //选择回合开始的行动顺序
    private void ChooseAction(int PlayerActionnum)
    {
        // Random.Range with ints excludes the maximum, so the enemy rank x is 1–4. Its handler
        // name is FuncNameDic[x + 6], which is 7–10.
        int x = Random.Range(1, 5);
        if (PlayerActionnum == x)//两边出招一样
        {
            // On equal ranks speed decides, and a tie in speed goes to the player because of >=.
            if (GlobleManager.PlayerList[0].sp >= GlobleManager.EnemyList[0].sp)//玩家先行动【存储的是方法类型FuncName】
            {
                // The first entry gets Index 0 and the second Index 1. Both are sent with no
                // argument, so only the queue order matters.
                _fightMsg.Enqueue(new FightMsg(0, FuncNameDic[PlayerActionnum]));
                _fightMsg.Enqueue(new FightMsg(1, FuncNameDic[x + 6]));
            }
            else//敌方先行动
            {
                _fightMsg.Enqueue(new FightMsg(0, FuncNameDic[x + 6]));
                _fightMsg.Enqueue(new FightMsg(1, FuncNameDic[PlayerActionnum]));
            }
        }
        else if (PlayerActionnum > x)//玩家方攻击
        {
            // A higher rank acts first. For example, player 3 (Def) against x = 2 (Enemy_Skill)
            // queues Player_Def and then Enemy_Skill.
            _fightMsg.Enqueue(new FightMsg(0, FuncNameDic[PlayerActionnum]));
            _fightMsg.Enqueue(new FightMsg(1, FuncNameDic[x + 6]));
        }
        else//敌方攻击
        {
            _fightMsg.Enqueue(new FightMsg(0, FuncNameDic[x + 6]));
            _fightMsg.Enqueue(new FightMsg(1, FuncNameDic[PlayerActionnum]));
        }
        //跳入下一回合
        RunNextRound();
    }
    /// <summary>
    /// 开始下一回合
    /// </summary>
    private void RunNextRound()
    {
        //销毁暂存的粒子和声音
        if (_tempparticel)
        {
            // Clears the effects left by the step that just ended before the next step may create
            // new ones.
            Destroy(_tempparticel);
            Destroy(_tempSound);
        }
        // Picked up by the next Update, which sends the head of _fightMsg.
        nextRound = true;
    }
    /// <summary>
    /// 添加战斗消息：方法类型+方法名
    /// </summary>
    /// <param name="Index">方法类型</param>
    /// <param name="Funcname">方法名</param>
    void AddRun(int Index, string Funcname)
    {
        // Adds to the tail, so the entry runs after everything already queued.
        _fightMsg.Enqueue(new FightMsg(Index, Funcname));
    }
    /// <summary>
    /// 移除战斗消息
    /// </summary>
    void RomoveRun()
    {
        // Removes the head entry without sending it. Does nothing on an empty queue.
        if (_fightMsg.Count > 0)
        {
            _fightMsg.Dequeue();
        }
    }
    void WaitRun()
    {
        // A queued "WaitRun" entry becomes a one-second pause between steps.
        Invoke("RunNextRound", 1f);
    }
    /// <summary>
    /// 休息状态：播放idle动作
    /// </summary>
    void Idle()
    {
        // Plays clip 0 of AnimationCtrlTest.animationNameStr on both active fighters.
        Messenger<animationInfo>.Broadcast("PlayAnimation", new animationInfo(GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id], AnimationCtrlTest.animationNameStr[0], GlobleManager.PlayerList[0].Id));
        Messenger<animationInfo>.Broadcast("PlayAnimation", new animationInfo(GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id], AnimationCtrlTest.animationNameStr[0], GlobleManager.EnemyList[0].Id));
    }
    /// <summary>
    /// 攻击动作的Action
    /// </summary>
    void PlayerAtkAction()
    {
        // The attacker plays clip 1 and the defender clip 4, together in one "PlayAnimationTwo"
        // message.
        Messenger<animationInfo, animationInfo>.Broadcast("PlayAnimationTwo", new animationInfo(GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id], AnimationCtrlTest.animationNameStr[1], GlobleManager.PlayerList[0].Id),
            new animationInfo(GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id], AnimationCtrlTest.animationNameStr[4], GlobleManager.EnemyList[0].Id));
        //设置粒子的坐标
        _particeAtkPos = GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id].transform;
        _particeDefPos = GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id].transform;
        //获取相克关系
        int x = attrLimiList[GlobleManager.EnemyList[0].attr - 2, GlobleManager.PlayerList[0].attr - 2];
        // A stored 0 means neutral (1.0). Any other entry is a percentage, e.g. 150 → 1.5 and 50 →
        // 0.5. The value stays in attrLimit for every later Damagecalculate until the next lookup.
        attrLimit = (x == 0 ? 1f : x / 100f);
    }
    /// <summary>
    /// 玩家物理攻击
    /// </summary>
    void Player_Atk()
    {
        // _particelNum 0 selects the normal hit in InsParticel, and argument 0 marks the player as
        // the attacker.
        PlayerAtkAction();
        _particelNum = 0;
        StartCoroutine("InsParticel", 0);
    }
    /// <summary>
    /// 玩家防御状态
    /// </summary>
    void Player_Def()
    {
        // Damagecalculate divides by UIControl.FightDef, so while it is 2 computed damage is
        // halved. This class never sets it back.
        UIControl.FightDef = 2;
        // This sound and the shield particle are destroyed by their own 2 s timers, which match
        // the 2 s wait before the next round.
        _tempSound = (GameObject)Instantiate(Resources.Load("SoundPre/Seer_Sound_MetalShell"));
        _tempSound.GetComponent<AudioSource>().volume = GlobleManager.playerinfo.soundonoff;
        Destroy(_tempSound, 2f);
        GameObject _tempI = Instantiate(Resources.Load("Particles/Seer_Effect_MetalShell")) as GameObject;
        _tempI.transform.parent = GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id].transform;
        _tempI.transform.localRotation = Quaternion.Euler(Vector3.zero);
        _tempI.transform.localPosition = new Vector3(0, 0.6f, 0);
        Destroy(_tempI, 2f);
        Invoke("RunNextRound", 2f);
    }
    /// <summary>
    /// 玩家技能
    /// </summary>
    void Player_Skill()
    {
        //先增加等待，以免卡牌没执行完毕，进入执行卡牌
        AddRun(1, "WaitRun");
        //初始化将会执行的技能牌
        _willInsSkllCard = _SkillChoose;
        //判断蓝量，如果够则执行
        if (GlobleManager.PlayerList[0].currMP >= _willInsSkllCard.mp)
        {
            // Charges the skill's MP as a positive FightMP. Under the subtract rule that
            // SkillDateDoWith uses, this lowers the player's MP.
            UIControl.FightMP = _willInsSkllCard.mp;
            Messenger<int, int>.Broadcast("ChangeUI", 0, 1);
            //如果判断技能对象为对方则执行和物理攻击一样的动作
            if (_willInsSkllCard.objectto.Contains("对方"))
            {
                // Any objectto containing "对方", which includes "对方全体", uses the attack animation,
                // the positions and the attribute factor.
                PlayerAtkAction();
            }
            else//否则初始化粒子的坐标点为自己或者对方的位置
            {
                _particeAtkPos = GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id].transform;
                _particeDefPos = GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id].transform;
                // Only skills aimed at the player's own side schedule the next round here.
                Invoke("RunNextRound", 2f);
            }
            // Skill branch of InsParticel, with the player as the user. Player_Skill_Do must have
            // set _SkillChoose earlier through "Player_Skill_Do".
            _particelNum = 1;
            StartCoroutine("InsParticel", 0);
        }
        else//蓝不够则跳过，进入下一个动作
        {
            // Without enough MP the skill is skipped and nothing is charged. The queued WaitRun
            // still runs later.
            RunNextRound();
        }
    }
    void Player_Skill_Do(string strId)
    {
        // Looks up the card by id in the full card list and stores it for the next Player_Skill.
        _SkillChoose = GetAllCardDate.cardDateBase.skillCard.Find(P => P.id == strId);
    }
    /// <summary>
    /// 蓄力
    /// </summary>
    void Player_Power()
    {
        // Uses the MetalShell sound. Enemy_Power uses the Rage sound.
        _tempSound = (GameObject)Instantiate(Resources.Load("SoundPre/Seer_Sound_MetalShell"));
        _tempSound.GetComponent<AudioSource>().volume = GlobleManager.playerinfo.soundonoff;
        Destroy(_tempSound, 2f);
        GameObject _tempI = Instantiate(Resources.Load("Particles/Seer_Effect_FocusEnergy"), GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id].transform.position, GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id].transform.rotation) as GameObject;
        _tempI.transform.parent = GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id].transform;
        _tempI.transform.localPosition = new Vector3(0, 0f, 0);
        _tempI.transform.localScale = Vector3.one;
        // -15 is subtracted like a cost, so 15 MP is restored.
        UIControl.FightMP = -15;
        Messenger<int, int>.Broadcast("ChangeUI", 0, 1);
        // The next round and the particle's removal both happen after 2 s.
        Invoke("RunNextRound", 2f);
        Destroy(_tempI, 2f);
    }
    /// <summary>
    /// 玩家道具
    /// </summary>
    void Player_Item()
    {
        //初始化道具
        Card.ItemCardInfo playerIteminfo = _ItemChoose;
        // Each non-zero stat below overwrites this name, so the last one of ATK, DEF, hp and mp
        // picks the particle.
        string tempSoundstr = string.Empty;
        if (playerIteminfo.ATK != 0)
        {
            // Percentage buff, truncated to int. ATK 200 with an item value of 20 gives 200 × 1.2
            // = 240. Using it again stacks on the new value.
            GlobleManager.PlayerList[0].ATK = (int)(GlobleManager.PlayerList[0].ATK * (1 + playerIteminfo.ATK / 100f));//道具加成的物攻，防止反复加了叠加载里面
            tempSoundstr = "Seer_Skill_PropsATK";
        }
        if (playerIteminfo.DEF != 0)
        {
            GlobleManager.PlayerList[0].DEF = (int)(GlobleManager.PlayerList[0].DEF * (1 + playerIteminfo.DEF / 100f));//道具加成的物防
            tempSoundstr = "Seer_Skill_PropsDEF";
        }

        if (playerIteminfo.hp != 0)
        {
            // A negative damage value heals. maxHP 500 with hp 30 gives FightDamage -150,
            // restoring 150 HP.
            UIControl.FightDamage = -(int)(GlobleManager.PlayerList[0].maxHP * playerIteminfo.hp / 100f);
            Messenger<int, int>.Broadcast("ChangeUI", 0, 0);
            tempSoundstr = "Seer_Skill_PropsHP";
        }
        if (playerIteminfo.mp != 0)
        {
            // Same rule for MP. maxMP 80 with mp 25 gives FightMP -20, restoring 20.
            UIControl.FightMP = -(int)(GlobleManager.PlayerList[0].maxMP * playerIteminfo.mp / 100f);
            Messenger<int, int>.Broadcast("ChangeUI", 0, 1);
            tempSoundstr = "Seer_Skill_PropsMP";
        }
        // The sound is always MetalShell, whatever the item. It gets no timer, so RunNextRound
        // removes it together with _tempparticel.
        _tempSound = (GameObject)Instantiate(Resources.Load("SoundPre/Seer_Sound_MetalShell"));
        _tempSound.GetComponent<AudioSource>().volume = GlobleManager.playerinfo.soundonoff;
        GameObject _tempI = GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id];
        // The particle path is the chosen name with "Skill" replaced by "Effect", e.g.
        // "Seer_Skill_PropsHP" → "Particles/Seer_Effect_PropsHP".
        _tempparticel = (GameObject)Instantiate(Resources.Load("Particles/" + tempSoundstr.Replace("Skill", "Effect")), _tempI.transform.position, _tempI.transform.rotation);
        _tempparticel.transform.parent = _tempI.transform;
        Invoke("RunNextRound", 2f);
    }
    void Player_Item_Do(string strId)
    {
        // Stores the card for the next Player_Item, looked up by id in the full item list.
        _ItemChoose = GetAllCardDate.cardDateBase.itemCard.Find(P => P.id == strId);
    }
    /// <summary>
    /// 玩家切换护符
    /// </summary>
    void Player_TabSprite()
    {
        // Plays the entrance of whoever is in slot 0. Player_TabSprite_Do must have swapped the
        // chosen fighter in first. The true flag schedules the next round.
        SpriteOpen(GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id], true);
    }
    void Player_TabSprite_Do(int Index)
    {
        // Swaps slot 0 with slot Index, so the old lead keeps its data at Index. The UI for side 0
        // is then rebuilt.
        FightDate _tempDate = GlobleManager.PlayerList[0];
        GlobleManager.PlayerList[0] = GlobleManager.PlayerList[Index];
        GlobleManager.PlayerList[Index] = _tempDate;
        Messenger<int, int>.Broadcast("ResetUI", 0, 0);
    }
    /// <summary>
    /// 敌人攻击动作的Action
    /// </summary>
    void EnemyAtkAction()
    {
        // Mirrors PlayerAtkAction: the enemy plays clip 1, the player clip 4, and the positions
        // are swapped.
        Messenger<animationInfo, animationInfo>.Broadcast("PlayAnimationTwo", new animationInfo(GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id], AnimationCtrlTest.animationNameStr[1], GlobleManager.EnemyList[0].Id),
            new animationInfo(GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id], AnimationCtrlTest.animationNameStr[4], GlobleManager.PlayerList[0].Id));
        //设置粒子的坐标
        _particeDefPos = GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id].transform;
        _particeAtkPos = GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id].transform;
        //获取相克关系
        int x = attrLimiList[GlobleManager.PlayerList[0].attr - 2, GlobleManager.EnemyList[0].attr - 2];
        attrLimit = (x == 0 ? 1f : x / 100f);
    }
    /// <summary>
    /// 敌人物理攻击
    /// </summary>
    void Enemy_Atk()
    {
        // Argument 1 makes InsParticel treat the enemy as the attacker.
        EnemyAtkAction();
        _particelNum = 0;
        StartCoroutine("InsParticel", 1);
    }
    /// <summary>
    /// 敌人防御状态
    /// </summary>
    void Enemy_Def()
    {
        // Sets the same global divisor as Player_Def, so the effect on damage is the same.
        UIControl.FightDef = 2;
        _tempSound = (GameObject)Instantiate(Resources.Load("SoundPre/Seer_Sound_MetalShell"));
        _tempSound.GetComponent<AudioSource>().volume = GlobleManager.playerinfo.soundonoff;
        Destroy(_tempSound, 2f);
        GameObject _tempI = Instantiate(Resources.Load("Particles/Seer_Effect_MetalShell")) as GameObject;
        _tempI.transform.parent = GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id].transform;
        _tempI.transform.localRotation = Quaternion.Euler(Vector3.zero);
        _tempI.transform.localPosition = new Vector3(0, 0.6f, 0);
        // This shield particle is parented to the enemy sprite, and all of its effects end after 2
        // s.
        Invoke("RunNextRound", 2f);
        Destroy(_tempI, 2f);
    }
    /// <summary>
    /// 敌人使用技能
    /// </summary>
    void Enemy_Skill()
    {
        // Candidates are the cards whose attribute equals the enemy's attribute cast to CardAttr,
        // plus Normal cards.
        List<Card.SkillCardInfo> SkillCardInfolist = GetAllCardDate.cardDateBase.skillCard.Where(item => item.attr == (Card.CardAttr)GlobleManager.EnemyList[0].attr || item.attr == Card.CardAttr.Normal).ToList();
        //如果类型和当前英灵类型一样或是通讯则进入一类表
        List<Card.SkillCardInfo> SkillCardInfolistMe = SkillCardInfolist.Where(item => item.objectto.Contains("对方")).ToList();
        //得到可以使用的攻击技能列表【技能班对象是对方的】
        int randomnum = Random.Range(0, SkillCardInfolistMe.Count);
        // Only cards aimed at "对方" are kept. Random.Range(0, Count) picks an index from 0 to
        // Count-1, so at least one card must match.
        _willInsSkllCard = SkillCardInfolistMe[randomnum];
        //是否有蓝，没有则进行蓄力
        if (GlobleManager.EnemyList[0].currMP >= _willInsSkllCard.mp)
        {
            // Charged to side 1, the enemy.
            UIControl.FightMP = _willInsSkllCard.mp;
            Messenger<int, int>.Broadcast("ChangeUI", 1, 1);//扣蓝
            EnemyAtkAction();
            _particelNum = 1;
            StartCoroutine("InsParticel", 1);
        }
        else
        {
            // Without enough MP the enemy charges instead, and Enemy_Power schedules the next
            // round.
            Enemy_Power();
        }
    }
    /// <summary>
    /// 敌人蓄力
    /// </summary>
    void Enemy_Power()
    {
        // Same flow as Player_Power, but with the Rage sound and applied to side 1.
        _tempSound = (GameObject)Instantiate(Resources.Load("SoundPre/Seer_Sound_Rage"));
        _tempSound.GetComponent<AudioSource>().volume = GlobleManager.playerinfo.soundonoff;
        Destroy(_tempSound, 2f);
        GameObject _tempI = Instantiate(Resources.Load("Particles/Seer_Effect_FocusEnergy"), GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id].transform.position, GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id].transform.rotation) as GameObject;
        _tempI.transform.parent = GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id].transform;
        _tempI.transform.localPosition = new Vector3(0, 0f, 0);
        _tempI.transform.localScale = Vector3.one;
        // Restores 15 MP to the enemy.
        UIControl.FightMP = -15;
        Messenger<int, int>.Broadcast("ChangeUI", 1, 1);
        Invoke("RunNextRound", 2f);
        Destroy(_tempI, 2f);
    }
    //AddListener
    void OnEnable()
    {
        // The generic type on each registration must match the one used to send. For example,
        // "SpriteOpen" needs Messenger<GameObject, bool>, which Update's case 4 uses.
        Messenger.AddListener("WaitRun", WaitRun);
        Messenger.AddListener("RomoveRun", RomoveRun);
        Messenger.AddListener("GameOver", GameOver);
        Messenger<int, string>.AddListener("AddRun", AddRun);
        Messenger<GameObject, bool>.AddListener("SpriteOpen", SpriteOpen);
        Messenger<GameObject>.AddListener("SpriteDeath", SpriteDeath);
        Messenger<int>.AddListener("ChooseAction", ChooseAction);
        Messenger.AddListener("RunNextRound", RunNextRound);
        Messenger.AddListener("Idle", Idle);
        Messenger.AddListener("Player_Atk", Player_Atk);
        Messenger.AddListener("Player_Def", Player_Def);
        Messenger.AddListener("Player_Power", Player_Power);
        Messenger.AddListener("Player_Skill", Player_Skill);
        Messenger.AddListener("Player_TabSprite", Player_TabSprite);
        Messenger.AddListener("Enemy_Atk", Enemy_Atk);
        Messenger.AddListener("Enemy_Def", Enemy_Def);
        Messenger.AddListener("Enemy_Skill", Enemy_Skill);
        Messenger.AddListener("Enemy_Power", Enemy_Power);
        Messenger.AddListener("Player_Item", Player_Item);
        Messenger<string>.AddListener("Player_Skill_Do", Player_Skill_Do);
        Messenger<string>.AddListener("Player_Item_Do", Player_Item_Do);
        Messenger<int>.AddListener("Player_TabSprite_Do", Player_TabSprite_Do);
    }
    //RemoveListener
    void OnDisable()
    {
        // Mirrors OnEnable entry for entry with the same signatures, so no handler stays
        // registered after the component is disabled.
        Messenger.RemoveListener("WaitRun", WaitRun);
        Messenger.RemoveListener("RomoveRun", RomoveRun);
        Messenger.RemoveListener("GameOver", GameOver);
        Messenger<int, string>.RemoveListener("AddRun", AddRun);
        Messenger<GameObject, bool>.RemoveListener("SpriteOpen", SpriteOpen);
        Messenger<GameObject>.RemoveListener("SpriteDeath", SpriteDeath);
        Messenger<int>.RemoveListener("ChooseAction", ChooseAction);
        Messenger.RemoveListener("RunNextRound", RunNextRound);
        Messenger.RemoveListener("Idle", Idle);
        Messenger.RemoveListener("Player_Atk", Player_Atk);
        Messenger.RemoveListener("Player_Def", Player_Def);
        Messenger.RemoveListener("Player_Power", Player_Power);
        Messenger.RemoveListener("Player_Skill", Player_Skill);
        Messenger.RemoveListener("Player_TabSprite", Player_TabSprite);
        Messenger.RemoveListener("Enemy_Atk", Enemy_Atk);
        Messenger.RemoveListener("Enemy_Def", Enemy_Def);
        Messenger.RemoveListener("Enemy_Skill", Enemy_Skill);
        Messenger.RemoveListener("Enemy_Power", Enemy_Power);
        Messenger.RemoveListener("Player_Item", Player_Item);
        Messenger<string>.RemoveListener("Player_Skill_Do", Player_Skill_Do);
        Messenger<string>.RemoveListener("Player_Item_Do", Player_Item_Do);
        Messenger<int>.RemoveListener("Player_TabSprite_Do", Player_TabSprite_Do);
    }
    /// <summary>
    /// 精灵出现
    /// </summary>
    /// <param name="_tempOpen"></param>
    void SpriteOpen(GameObject _tempOpen, bool flag = true)
    {
        // The sprite is activated first. The "Open" clip lives on the parent's legacy Animation,
        // and Clamp holds the last frame.
        _tempOpen.SetActive(true);
        _tempOpen.transform.parent.animation["Open"].speed = 1f;
        _tempOpen.transform.parent.animation["Open"].wrapMode = WrapMode.Clamp;
        _tempOpen.transform.parent.animation.Play("Open");
        // The particle is parented to the sprite's grandparent, so it does not move with the
        // animated parent. It is stored for RunNextRound to destroy.
        _tempparticel = (GameObject)Instantiate(Resources.Load("Particles/Seer_Effect_Appear"), _tempOpen.transform.position, _tempOpen.transform.rotation);
        _tempparticel.transform.parent = _tempOpen.transform.parent.parent;
        _tempparticel.transform.localScale = Vector3.one;
        _tempSound = (GameObject)Instantiate(Resources.Load("SoundPre/Seer_Sound_Appear"));
        _tempSound.GetComponent<AudioSource>().volume = GlobleManager.playerinfo.soundonoff;
        // When flag is true, the next round waits for the full clip length.
        if (flag)
            Invoke("RunNextRound", _tempOpen.transform.parent.animation["Open"].length);
    }
    /// <summary>
    /// 精灵死亡
    /// </summary>
    /// <param name="_tempDeath"></param>
    void SpriteDeath(GameObject _tempDeath)
    {
        // The "death" clip is played on the parent's legacy Animation, like "Open" in SpriteOpen.
        _tempDeath.transform.parent.animation["death"].speed = 1f;
        _tempDeath.transform.parent.animation["death"].wrapMode = WrapMode.Clamp;
        _tempDeath.transform.parent.animation.Play("death");
        _tempparticel = (GameObject)Instantiate(Resources.Load("Particles/Seer_Effect_Dead"), _tempDeath.transform.position, _tempDeath.transform.rotation);
        _tempparticel.transform.parent = _tempDeath.transform.parent.parent;
        _tempparticel.transform.localScale = Vector3.one;
        // At game over the rest of the queue is dropped, so no later action runs, and GameOver
        // picks the result panel after the clip.
        if (UIControl.GameOverFlag)
        {
            Invoke("GameOver", _tempDeath.transform.parent.animation["death"].length);
            _fightMsg.Clear();
        }
        else
        {
            // The next round, and the side-1 UI refresh in HideEnmeySprite, both wait for the
            // death clip.
            Invoke("RunNextRound", _tempDeath.transform.parent.animation["death"].length);
            StartCoroutine("HideEnmeySprite", _tempDeath.transform.parent.animation["death"].length);
            // If the enemy lead is dead, the first living enemy after it is swapped into slot 0.
            // If none is alive, the list stays as it is.
            if (GlobleManager.EnemyList[0].curHp <= 0)
            {
                FightDate _tempDate = GlobleManager.EnemyList[0];
                // Example: [A 0 HP, B 0 HP, C 40 HP] becomes [C, B, A] and the loop stops at the
                // first match.
                for (int i = 1; i < GlobleManager.EnemyList.Count; i++)
                {
                    if (GlobleManager.EnemyList[i].curHp > 0)
                    {
                        GlobleManager.EnemyList[0] = GlobleManager.EnemyList[i];
                        GlobleManager.EnemyList[i] = _tempDate;
                        break;
                    }
                }
            }
        }
    }
    void GameOver()
    {
        // A dead enemy lead means the player won and gets panel 0. Otherwise panel 1 is shown.
        if (GlobleManager.EnemyList[0].curHp <= 0)
        {
            Messenger<int>.Broadcast("ShowPanel", 0);
        }
        else
        {
            Messenger<int>.Broadcast("ShowPanel", 1);
        }
    }
    IEnumerator HideEnmeySprite(float sec)
    {
        yield return new WaitForSeconds(sec);
        // Always rebuilds the UI for side 1, the enemy.
        Messenger<int, int>.Broadcast("ResetUI", 1, 0);
    }
    IEnumerator InsParticel(int PlayerOrEnemy)
    {
        //技能列表，和被改变数据之间的中转
        List<FightDate> skilltemp = new List<FightDate>();
        // Both lists are replaced below by references to the GlobleManager lists, so changes go
        // straight to the shared battle state.
        List<FightDate> skillAtktemp = new List<FightDate>();
        // The half-second delay lets the attack animation start before the hit shows.
        yield return new WaitForSeconds(0.5f);
        switch (_particelNum)
        {
            case 0:
                _tempSound = (GameObject)Instantiate(Resources.Load("SoundPre/Seer_Sound_Hit"));
                _tempSound.GetComponent<AudioSource>().volume = GlobleManager.playerinfo.soundonoff;
                _tempparticel = (GameObject)Instantiate(Resources.Load("Particles/Seer_Effect_Hit01"), _particeDefPos.transform.position, _particeDefPos.transform.rotation);
                _tempparticel.transform.parent = _particeDefPos.transform;
                _tempparticel.transform.localScale = Vector3.one;
                if (PlayerOrEnemy == 0)
                {
                    // PlayerOrEnemy 0 means the player attacks and the enemy list defends. 1 means
                    // the reverse.
                    skilltemp = GlobleManager.EnemyList;
                    skillAtktemp = GlobleManager.PlayerList;
                }
                else
                {
                    skilltemp = GlobleManager.PlayerList;
                    skillAtktemp = GlobleManager.EnemyList;
                }
                // A normal hit uses power 1 with the physical ATK and DEF of the two leads,
                // together with the attrLimit and FightDef already set.
                UIControl.FightDamage = Damagecalculate(skillAtktemp[0].level, 1f, skillAtktemp[0].ATK, skilltemp[0].DEF);
                // After 0.8 s the damage is sent to the defending side's HP UI.
                StartCoroutine(waitforNormal(PlayerOrEnemy));
                break;
            case 1:
                GameObject _tempPosition;
                //初始化粒子坐标
                if (_willInsSkllCard.inspos == 0)//自己
                {
                    // inspos 0 places the effect on the user. Any other value places it on the
                    // target.
                    _tempPosition = _particeAtkPos.gameObject;
                }
                else//对方
                {
                    _tempPosition = _particeDefPos.gameObject;
                }
                // The sound and particle names come from the card id, with "Skill" replaced by
                // "Sound" or "Effect".
                _tempSound = (GameObject)Instantiate(Resources.Load("SoundPre/" + _willInsSkllCard.id.Replace("Skill", "Sound")));
                _tempSound.GetComponent<AudioSource>().volume = GlobleManager.playerinfo.soundonoff;
                _tempparticel = (GameObject)Instantiate(Resources.Load("Particles/" + _willInsSkllCard.id.Replace("Skill", "Effect")), _tempPosition.transform.position, _tempPosition.transform.rotation);
                _tempparticel.transform.parent = _tempPosition.transform;
                _tempparticel.transform.localScale = Vector3.one;
                // Exact string match. An objectto that matches none of these four values plays the
                // effects and changes no data.
                switch (_willInsSkllCard.objectto)
                {
                    case "对方":
                        if (PlayerOrEnemy == 0)//判断是来自玩家还是来自敌人
                        {
                            skilltemp = GlobleManager.EnemyList;
                        }
                        else
                        {
                            skilltemp = GlobleManager.PlayerList;
                        }
                        // Flag -1 is harm. The last argument is the side whose UI shows it, which
                        // is the opposing side.
                        SkillDateDoWith(skilltemp, 1, -1, PlayerOrEnemy == 0 ? 1 : 0);
                        break;
                    case "对方全体":
                        if (PlayerOrEnemy == 0)//判断是来自玩家还是来自敌人
                        {
                            skilltemp = GlobleManager.EnemyList;
                        }
                        else
                        {
                            skilltemp = GlobleManager.PlayerList;
                        }
                        // Count equal to the list size reaches every member of the opposing side.
                        SkillDateDoWith(skilltemp, skilltemp.Count, -1, PlayerOrEnemy == 0 ? 1 : 0);
                        break;
                    case "己方":
                        if (PlayerOrEnemy == 0)//判断是来自玩家还是来自敌人
                        {
                            skilltemp = GlobleManager.PlayerList;
                        }
                        else
                        {
                            skilltemp = GlobleManager.EnemyList;
                        }
                        // Flag +1 is a benefit to the user's own side, shown on the user's UI.
                        SkillDateDoWith(skilltemp, 1, 1, PlayerOrEnemy);
                        break;
                    case "己方全体":
                        if (PlayerOrEnemy == 0)//判断是来自玩家还是来自敌人
                        {
                            skilltemp = GlobleManager.PlayerList;
                        }
                        else
                        {
                            skilltemp = GlobleManager.EnemyList;
                        }
                        SkillDateDoWith(skilltemp, skilltemp.Count, 1, PlayerOrEnemy);
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// 用于处理数据的方法
    /// </summary>
    /// <param name="skilltemp">对象集合</param>
    /// <param name="Count">对象数量</param>
    /// <param name="Flag">+-号标识</param>
    /// <param name="PlayerOrEnemy">玩家标识</param>
    void SkillDateDoWith(List<FightDate> skilltemp, int Count, int Flag, int PlayerOrEnemy)
    {
        //判断技能类型
        switch (_willInsSkllCard.effect)
        {
            //伤害，治疗
            case 0:
                // An attack on a whole side uses half the card's power. For example, 80 becomes
                // 40.
                float power;
                if (_willInsSkllCard.objectto == "对方全体")
                {
                    power = (_willInsSkllCard.power / 2f);
                }
                else
                {
                    power = _willInsSkllCard.power;
                }
                // For harm, the attacker is the lead of the other list and the defence is the
                // target lead's specialDEF. -Flag makes FightDamage positive.
                if (Flag < 0)
                {
                    // List Equals is reference equality here, so this only asks whether skilltemp
                    // is GlobleManager.PlayerList itself.
                    UIControl.FightDamage = -Flag * Damagecalculate(skilltemp.Equals(GlobleManager.PlayerList) ? GlobleManager.EnemyList[0].level : GlobleManager.PlayerList[0].level, power,
                        skilltemp.Equals(GlobleManager.PlayerList) ? GlobleManager.EnemyList[0].specialATK : GlobleManager.PlayerList[0].specialATK, skilltemp[0].specialDEF);
                }
                else
                {
                    // For a benefit, the user's own lead supplies level and specialATK against the
                    // opposing lead's specialDEF. The result is negated, so it heals.
                    UIControl.FightDamage = -Flag * Damagecalculate(skilltemp[0].level, power, skilltemp[0].specialATK,
                        skilltemp.Equals(GlobleManager.PlayerList) ? GlobleManager.EnemyList[0].specialDEF : GlobleManager.PlayerList[0].specialDEF);
                }
                // Slot 0 is left to the "ChangeUI" broadcast. The other members are changed here
                // and kept within 0 to maxHP. With damage 40, each extra target loses 40.
                for (int i = 1; i < Count; i++)
                {
                    skilltemp[i].curHp -= UIControl.FightDamage;
                    if (skilltemp[i].curHp > skilltemp[i].maxHP) skilltemp[i].curHp = skilltemp[i].maxHP;
                    if (skilltemp[i].curHp < 0) skilltemp[i].curHp = 0;
                }
                // A change to more than one member requires both sides' UI to be rebuilt.
                if (Count > 1)
                {
                    Messenger<int, int>.Broadcast("ResetUI", 0, 0, MessengerMode.DONT_REQUIRE_LISTENER);
                    Messenger<int, int>.Broadcast("ResetUI", 1, 0, MessengerMode.DONT_REQUIRE_LISTENER);
                }
                // Applies FightDamage to slot 0 of the given side through the UI.
                Messenger<int, int>.Broadcast("ChangeUI", PlayerOrEnemy, 0);
                break;
            //法术攻击，大地回馈
            case 1:
                // Scales by the lead's maxMP and cardGrade. With Flag +1 the value is negative, so
                // MP rises. With Flag -1 it is positive, so MP falls.
                UIControl.FightMP = -Flag * skilltemp[0].maxMP * skilltemp[0].cardGrade;
                Messenger<int, int>.Broadcast("ChangeUI", PlayerOrEnemy, 1);
                // Members after the lead take the same amount, kept within 0 to maxMP.
                for (int i = 1; i < Count; i++)
                {
                    skilltemp[i].currMP -= UIControl.FightMP;
                    if (skilltemp[i].currMP > skilltemp[i].maxMP) skilltemp[i].currMP = skilltemp[i].maxMP;
                    if (skilltemp[i].currMP < 0) skilltemp[i].currMP = 0;
                }
                break;
            //回升阳气
            case 2:
                // The stat changes cover slot 0 too. Each member uses its own cardGrade, so
                // cardGrade 2 with Flag +1 gives ×1.2 and Flag -1 gives ×0.8.
                for (int i = 0; i < Count; i++)
                {
                    // Truncated to int each time, so repeated use compounds. ATK 100 becomes 120,
                    // then 144.
                    skilltemp[i].ATK = (int)(skilltemp[i].ATK * (1 + Flag * skilltemp[i].cardGrade / 10f));
                    skilltemp[i].specialATK = (int)(skilltemp[i].specialATK * (1 + Flag * skilltemp[i].cardGrade / 10f));
                }
                break;
            //回升圣柔
            case 3:
                for (int i = 0; i < Count; i++)
                {
                    skilltemp[i].DEF = (int)(skilltemp[i].DEF * (1 + Flag * skilltemp[i].cardGrade / 10f));
                    skilltemp[i].specialDEF = (int)(skilltemp[i].specialDEF * (1 + Flag * skilltemp[i].cardGrade / 10f));
                }
                break;
            //回升速行
            case 4:
                for (int i = 0; i < Count; i++)
                {
                    // Same ±cardGrade/10 scaling, applied to speed, which ChooseAction uses to
                    // break ties.
                    skilltemp[i].sp = (int)(skilltemp[i].sp * (1 + Flag * skilltemp[i].cardGrade / 10f));
                }
                break;
        }
    }
    /// <summary>
    /// 伤害计算
    /// </summary>
    /// <param name="atklevel">攻击者等级</param>
    /// <param name="power">技能威力</param>
    /// <param name="atk">攻击者物攻/魔攻</param>
    /// <param name="def">被攻击者物/魔攻</param>
    /// <returns></returns>
    int Damagecalculate(int atklevel, float power, int atk, int def)
    {
        // Float formula: (level × 2/5 + 2) × power × atk / def / FightDef × attrLimit × 5,
        // truncated. Level 10, power 1, atk 50, def 25, FightDef 1 and attrLimit 1 give 6 × 2 × 5
        // = 60. With FightDef 2 the result is 30.
        int num = (int)(((atklevel * 2f / 5f + 2f) * power * atk / def / UIControl.FightDef * attrLimit) * 5f);
        // Every hit does at least 1.
        return num < 1 ? 1 : num;
    }
    IEnumerator waitforNormal(int PlayerOrEnemy)
    {
        // Waits 0.8 s after the hit effect before reporting damage.
        yield return new WaitForSeconds(0.8f);
        Damage(PlayerOrEnemy);
    }
    IEnumerator waitforSkill(int PlayerOrEnemy)
    {
        // Same as waitforNormal, but with a 2 s wait.
        yield return new WaitForSeconds(2);
        Damage(PlayerOrEnemy);
    }
    /// <summary>
    /// Sends "ChangeUI" for the side opposite the attacker, with type 0 (HP), so the UI applies the
    /// UIControl.FightDamage set earlier.
    /// </summary>
    void Damage(int PlayerOrEnemy)
    {
        //通知界面更新被攻击方的血量
        Messenger<int, int>.Broadcast("ChangeUI", PlayerOrEnemy == 0 ? 1 : 0, 0);
    }
}
