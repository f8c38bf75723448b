/*
 * Runs the attack, skill and death sequences of the fight. Setting hitAnimationType to 1 or 2
 * plays an attack, and 3 plays a skill: animation names go out for attacker and defender, then a
 * particle and sound are spawned after a delay. waitforAnimation is scheduled to set
 * FightResult.calculateDamage. Type 4, set by FightResult on a lethal hit, shrinks the defender to
 * nothing, then shows the game-over sprite and raises the restart button. _isAttackAnimation
 * blocks a new attack until waitforAnimation re-enables it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class FightRound : MonoBehaviour
{
	private bool _isSkillAnimation;
	private bool _isAttackAnimation;
	private bool _isSkill2Ready;
	private bool _isRandom;

    public static int hitAnimationType = 0;
    public static bool gameover = false;
    public AudioSource skillSound, hitSound;
    private int animationsOrder = 0;
    private string hitName;
    public UISprite GameOverSprite;
    private GameObject _tempDeath;
    private Vector3 _originScale;

    private float _startTime;

    /// <summary>
    /// _particelNum picks the effect in InsParticel (0 for a hit, 1 for a skill); _particePos is
    /// the defender slot captured when the attack starts.
    /// </summary>
    private int _particelNum;
    private int _particePos;
    public static bool deathFlag = false;


    /// <summary>
    /// True until the death sequence has done its one-time setup; Restart sets it back.
    /// </summary>
    private bool _openflag = true;
    private GameObject _tempparticel;
    private GameObject _tempSound;
    void Start ()
    {
		animationsOrder = 0;
		hitAnimationType = 0;
		_isAttackAnimation = true;
		_isSkillAnimation = true;
		_isSkill2Ready = true;
		_isRandom = true;
        
		Restart ();
	}
	void Update ()
    {
        #region  攻击动画
        // While an attack is running, the request stays in hitAnimationType and is handled once
        // waitforAnimation sets _isAttackAnimation again.
        if (hitAnimationType == 1 && _isAttackAnimation == true)
        {
            broadcastAnimation(AnimationCtrlTest.animationNameStr[1], AnimationCtrlTest.animationNameStr[4]);
            _particelNum = 0;
            _particePos = FightResourcesLoad.defenseOne;
            Invoke("InsParticel",0.5f);
            _isAttackAnimation = false;
			hitAnimationType = 0;
		}
		;
		
		if (hitAnimationType == 2 && _isAttackAnimation == true) {
			broadcastAnimation(AnimationCtrlTest.animationNameStr[2], AnimationCtrlTest.animationNameStr[4]);
            _particelNum = 0;
            _particePos = FightResourcesLoad.defenseOne;
            Invoke("InsParticel",0.5f);
            _isAttackAnimation = false;
			hitAnimationType = 0;
		}
		;

		// A skill also clears _isAttackAnimation, so no plain attack starts before its damage
		// step.
		if (hitAnimationType == 3 && _isSkillAnimation == true) {
            broadcastAnimation(AnimationCtrlTest.animationNameStr[3], AnimationCtrlTest.animationNameStr[4]);
            _particelNum = 1;
            _particePos = FightResourcesLoad.defenseOne;
            Invoke("InsParticel", 0.5f);
            _isAttackAnimation = false;
            hitAnimationType = 0;
		}
		#endregion

		#region 死亡动画
		// On the first death frame this records the start time, the defender and its scale,
		// attaches the death particle, and writes the 0 HP label onto the FreeFightUI HUD.
		if (hitAnimationType == 4) {
            if (_openflag == true)
            {
                _startTime = Time.time;
                _tempDeath = FightResourcesLoad.fightCharactars[FightResourcesLoad.defenseOne];
                _originScale = _tempDeath.transform.localScale;
                _openflag = false;
                deathFlag = true;

                _tempparticel = (GameObject)Instantiate(Resources.Load("Particles/Seer_Effect_Dead"),
                    _tempDeath.transform.position, _tempDeath.transform.rotation);
                _tempparticel.transform.parent = _tempDeath.transform;

                var temp = GameObject.Find("FreeFightUI").GetComponent<FightResourcesLoad>();
                temp.bloodHP[FightResourcesLoad.defenseOne].text = "0/" + FightResourcesLoad.fightCharactarsTotalHP[FightResourcesLoad.defenseOne];
            }
		    if (_tempDeath)
		    {
                // Lerp clamps its factor at 1, so at the 0.3 rate the model reaches zero scale
                // about 3.3 seconds after the start.
                _tempDeath.transform.localScale = Vector3.Lerp(_originScale, Vector3.zero, (Time.time - _startTime) * 0.3f);//缩小
            }
			// Clearing _isAttackAnimation once the scale is zero makes GameOver run a single time.
			if (_isAttackAnimation == true && _tempDeath.transform.localScale == Vector3.zero) {

				_isAttackAnimation = false;
                Destroy(_tempparticel);
				GameOver ();
			}
		}
		#endregion
	}

    /// <summary>
    /// Sends both animation requests in one PlayAnimationTwo message, attacker first, each with its
    /// card ID and model, using REQUIRE_LISTENER mode.
    /// </summary>
    void broadcastAnimation(string str1, string str2)
    {
        animationInfo temp1;
        animationInfo temp2;
        temp1.animationName = str1;
        temp2.animationName = str2;
        temp1.spriteNO = FightResourcesLoad.fightCharactarsID[FightResourcesLoad.attackOne];
        temp2.spriteNO = FightResourcesLoad.fightCharactarsID[FightResourcesLoad.defenseOne];
        temp1.go = FightResourcesLoad.fightCharactars[FightResourcesLoad.attackOne];
        temp2.go = FightResourcesLoad.fightCharactars[FightResourcesLoad.defenseOne];
        print(temp1.go.name + temp2.go.name);
        Messenger<animationInfo, animationInfo>.Broadcast("PlayAnimationTwo", temp1, temp2, MessengerMode.REQUIRE_LISTENER);        
    }
    /// <summary>
    /// Subscribing only while enabled keeps waitforAnimation from being called on a disabled
    /// component.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener("waitforAnimation", waitforAnimation);        
    }

    void OnDisable()
    {
        Messenger.RemoveListener("waitforAnimation", waitforAnimation);        
    }

    /// <summary>
    /// Called after the effect delay: requests the damage computation and allows the next attack;
    /// the sound object is destroyed only when a particle exists.
    /// </summary>
    void waitforAnimation()
    {
        FightResult.calculateDamage = true;
        _isAttackAnimation = true;
        if (_tempparticel)
        {
            Destroy(_tempparticel);
            Destroy(_tempSound);
        }
    }
    /// <summary>
    /// Spawns the effect for the attack chosen in Update and schedules waitforAnimation 0.5 s after
    /// a plain hit or 2 s after a skill.
    /// </summary>
    void InsParticel()
    {
        switch (_particelNum)
        {
            case 0:
            {
                _tempparticel = (GameObject)Instantiate(Resources.Load("Particles/Seer_Effect_Hit01"),
                    FightResourcesLoad.fightCharactars[_particePos].transform.position,
                    FightResourcesLoad.fightCharactars[_particePos].transform.rotation);//实例化
                _tempparticel.transform.parent = FightResourcesLoad.fightCharactars[_particePos].transform;
                    //父类化

	            //添加一个音效
                _tempSound = (GameObject) Instantiate(Resources.Load("SoundPre/Seer_Sound_Hit"));
	            // Sound volume follows the player's soundonoff setting.
	            _tempSound.GetComponent<AudioSource>().volume = GlobleManager.playerinfo.soundonoff;
	            

                Invoke("waitforAnimation", 0.5f);

            }
                break;
            case 1:
            {
                // The attacker is the slot other than _particePos. The candidate skills are the
                // skill cards sharing its attribute whose objectto contains 对方, and one of them is
                // picked at random.
                Card.SpriteCardInfo _tempSprite = GetAllCardDate.cardDateBase.spriteCard.Find(p => p.id == FightResourcesLoad.fightCharactarsID[(_particePos == 1) ? (0) : (1)]);
                var _tempList = GetAllCardDate.cardDateBase.skillCard.Where(item => (int)item.attr == _tempSprite.attr).ToList();
                var _aList = _tempList.Where(item => item.objectto.Contains("对方")).ToList();

                int b = Random.Range(0, _aList.Count);

                GameObject tempObj;
                // inspos 0 places the effect on the attacker; any other value places it on the
                // defender.
                if (_aList[b].inspos ==0)
                {
                    tempObj = FightResourcesLoad.fightCharactars[((_particePos == 1) ? (0) : (1))];
                }
                else
                {
                    tempObj = FightResourcesLoad.fightCharactars[_particePos];
                    
                }

                // Resource paths come from the skill id: Seer_Skill_X loads
                // Particles/Seer_Effect_X, and likewise SoundPre/Seer_Sound_X.
                _tempparticel = (GameObject)Instantiate(Resources.Load("Particles/"+_aList[b].id.Replace("Skill","Effect")),
                    tempObj.transform.position,
                    tempObj.transform.rotation);//实例化
                    _tempparticel.transform.parent = tempObj.transform;

                    //添加一个音效
                _tempSound = (GameObject)Instantiate(Resources.Load("SoundPre/" + _aList[b].id.Replace("Skill", "Sound")));
                _tempSound.GetComponent<AudioSource>().volume = GlobleManager.playerinfo.soundonoff;


                Invoke("waitforAnimation", 2f);

                
            }
            break;


        }

                
    }
    /// <summary>
    /// Resets the shared flags so FightResourcesLoad rebuilds the HUD on the next fighting frame
    /// and the death sequence can run again. It also sets _appear on the CharacterLoadFreeFight of
    /// each character's parent.
    /// </summary>
    void Restart ()
    {
		FightResourcesLoad.RestartButtonOn = false;
		FightResourcesLoad.hitStrengButtonLoaded = false;
		FightCheckUp.fightRoundEnd = true;
		FightResourcesLoad.reloadedUI = true;
		_isAttackAnimation = true;
		hitAnimationType = 0;
        _openflag = true;
        deathFlag = false;
        
        foreach (var firstKey in GlobleManager.charactersList.Keys)
        {
            
                GlobleManager.charactersList[firstKey].transform.parent.GetComponent<CharacterLoadFreeFight>()._appear=true;
            
        }

	}
	
	void GameOver (){
		StartCoroutine(waitforGameOver());
	}

	/// <summary>
	/// Shows the game-over sprite for one second, then raises RestartButtonOn, which
	/// FightResourcesLoad turns into a visible restart button.
	/// </summary>
	IEnumerator waitforGameOver()
	{
        GameOverSprite.gameObject.SetActive(true);
		yield return new WaitForSeconds (1f);
        GameOverSprite.gameObject.SetActive (false);
		FightResourcesLoad.RestartButtonOn = true;
	}

}
