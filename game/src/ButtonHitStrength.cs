/*
 * Runs a ten-second strength-timing round driven by static flags that other scripts set. While
 * roundTimeGo is true, Update starts a countdown sprite once and pulses the selected ring's scale
 * between 0.5 and 1.0. It also maps the current scale to a band value from 0 to 4. When roundTime
 * reaches 10, the band is forced to 5, and HitStrengthType resets the round state, picks a skill
 * effect name and sets the critical multiplier and hit animation type on FightResult and
 * FightRound. HitStrengthType also raises StopTimeGo, which the next frame consumes to stop the
 * countdown and hide its sprite.
 */
using UnityEngine;
using System.Collections;

public class ButtonHitStrength : MonoBehaviour
{
    /// <summary>
    /// Seconds elapsed in the current round; reset to 0 when the round resolves.
    /// </summary>
    public static float roundTime;
    public static bool roundTimeGo = false;
    /// <summary>
    /// Latch so the countdown starts once per round: cleared when the countdown starts and set
    /// again when the timer expires.
    /// </summary>
    public static bool TimeGo = true;
    public static bool StopTimeGo = false;
    public static int count = 0;

    public GameObject[] TimeNumObj = new GameObject[9];
    public GameObject[] hitStrengthRing;
    public static int hitStrengthValue;
    public static string skillName;
    private float _hitStrengthRingSise;
    public AudioSource[] buttonPress;

    void Start()
    {
        roundTimeGo = false;
    }

    void Update()
    {
        // Deferred stop: HitStrengthType raises the flag, and this frame's check stops the
        // countdown coroutine chain and hides its sprite.
        if(StopTimeGo)
        {
            StopAllCoroutines();
            TimeNumObj[0].SetActive(false);
            StopTimeGo = false;
        }
        if (roundTimeGo)
        {
            if (TimeGo)
            {
                count = 9;
                TimeNumObj[0].SetActive(true);
                StartCoroutine(waitforTimeGo());
                TimeGo = false;
            }

            if (roundTime < 10)
            {
                roundTime += Time.deltaTime;
                // PingPong with length 0.5 rises from 0 to 0.5 over half a second and falls back
                // over the next half, so the scale runs 0.5 to 1.0. E.g. Time.time 0.62 gives
                // 0.38, so the scale is 0.88 and the band is 4.
                _hitStrengthRingSise = Mathf.PingPong(Time.time, 0.5f) + 0.5f;
                hitStrengthRing[FightResourcesLoad.attackOne].transform.localScale = new Vector3(_hitStrengthRingSise, _hitStrengthRingSise, _hitStrengthRingSise);
                 
			
                //60%跳出
                if( _hitStrengthRingSise >= 0.5 &&  _hitStrengthRingSise < 0.55f ){
                    // The bands are half-open steps 0.05 wide from 0.5 up to 0.7, with 0.7 up to 1
                    // as band 4. A scale of exactly 1.0 matches no band and keeps the previous
                    // value.
                    hitStrengthValue = 0;
                }
                //70%祖母绿
                else
                    if (_hitStrengthRingSise >= 0.55f && _hitStrengthRingSise < 0.6f)
                    {
                        hitStrengthValue = 1;
                    }
                //87%淡蓝色
                    else
                        if (_hitStrengthRingSise >= 0.6f && _hitStrengthRingSise < 0.65f)
                        {
                            hitStrengthValue = 2;
                        }
                //100%天蓝色
                        else
                            if (_hitStrengthRingSise >= 0.65f && _hitStrengthRingSise < 0.7f)
                            {
                                hitStrengthValue = 3;
                            }
                            else
                                if (_hitStrengthRingSise >= 0.7f && _hitStrengthRingSise < 1)
                                {
                                    hitStrengthValue = 4;
                                }
            }
            else
            {
                // Timer expiry: TimeGo is rearmed for the next round, and value 5 marks that the
                // round ran out of time.
                TimeGo = true;
                hitStrengthValue = 5;
                HitStrengthType();
            }
        }
        
    }

    private IEnumerator waitforTimeGo()
    {
        // The sprite name is the number itself, so the atlas needs sprites named "9" down to "1".
        // Starting from 9, the countdown shows nine sprites over nine seconds.
        TimeNumObj[0].GetComponent<UISprite>().spriteName = count.ToString();
        yield return new WaitForSeconds(1);

        count--;
        if (count > 0)
        {
            // Each step starts a fresh coroutine instead of looping, and StopAllCoroutines in
            // Update ends the chain.
            StartCoroutine(waitforTimeGo());
        }
    }

    private void HitStrengthType()
    {
        // Clears the shared round flags and timers before resolving, and raises StopTimeGo so the
        // countdown is torn down on the next frame.
        FightResourcesLoad.isHitStrengButtonActive = false;
        FightCheckUp.fightRoundEnd = false;
        roundTimeGo = false;
        roundTime = 0;
        count = 0;
        StopTimeGo = true;
        // Value 5 (timeout) and value 4 (widest band) both give no skill effect. Values 0 to 3
        // each pick a named particle effect and go through SkillHit.
        switch (hitStrengthValue)
        {
            case 5:
                skillName = "nothing";
                TimeOverHit();
                break;
            case 4:
                skillName = "nothing";
                NormalHit();
                break;
            case 3:
                skillName = "Seer_Effect_Appear";
                SkillHit();
                break;
            case 2:
                skillName = "Seer_Effect_LeafStorm";
                SkillHit();
                break;
            case 1:
                skillName = "Seer_Effect_SwingDance";
                SkillHit();
                break;
            case 0:
                skillName = "Seer_Effect_ThunderBird";
                SkillHit();
                break;


		}
        print(hitStrengthValue);
    }

    private void TimeOverHit()
    {
        FightResult.CriticalMultplier = 1;
        FightRound.hitAnimationType = 1; 
    }

    private void NormalHit()
    {
        // Range(0,100) with ints returns 0 to 99, so a < 20 is a 20% chance of a 1.5x critical
        // with animation type 2.
        int a = Random.Range(0, 100);
        if (a < 20)
        {
            FightResult.CriticalMultplier = 1.5f;
            FightRound.hitAnimationType = 2; 
        }
        else
        {
            FightResult.CriticalMultplier = 1;
            FightRound.hitAnimationType = 1; 
        }
    }

    private void SkillHit()
    {
        // Same 20% critical roll, but the animation type is 3 either way; only the multiplier
        // changes.
        int a = Random.Range(0, 100);
        if (a < 20)
        {
            FightResult.CriticalMultplier = 1.5f;
            FightRound.hitAnimationType = 3; 
        }
        else
        {
            FightResult.CriticalMultplier = 1;
            FightRound.hitAnimationType = 3; 
        }
    }

    private void BackToMainMenu()
    {
        MainMenuUI.loadName = "MainMenu";
        Application.LoadLevel(MainMenuUI.loadSence);
    }
}
