/*
 * Drives the two-fighter battle HUD. When a fight starts it reads each fighter's card, derives
 * attack, defence and HP, fills the name, icon, HP and MP labels and sliders, and picks a random
 * attacker. Slot 0 holds whichever model is further left on screen through the AR camera, and that
 * order is re-checked each frame. The static arrays and flags are shared state: FightResult reads
 * attack, defence and HP to compute damage and raises bloodDdecrease or bloodToZero. Update then
 * applies that result and swaps attacker and defender, while FightRound reads the fighter objects
 * and IDs for animations and death.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FightResourcesLoad : MonoBehaviour {//战斗UI系列
	public GameObject[] articleBlood;
	public GameObject[] blood;
	/// <summary>
	/// Indexed by slot; only the current attacker's button is shown while a round is active.
	/// </summary>
	public GameObject[] hitStrengButton;
	public UILabel[] bloodNum;//动态伤害
	public UILabel[] bloodHP;//血量
	public UILabel[] bloodMP;//MP值
	public Camera ARcamera;//检测AR镜头
	public GameObject RestartButton;//再来一次
	/// <summary>
	/// Static per-slot arrays, reallocated with length 2 in Start; index 0 is the left fighter,
	/// index 1 the right.
	/// </summary>
	public static GameObject[] fightCharactars;
	public static string[] fightCharactarsID;
	public UILabel[] fightCharactarsNameTextMash;//名字
	/// <summary>
	/// Character keys in left-to-right screen order for this frame.
	/// </summary>
	string[] _checkLeftRight;
	/// <summary>
	/// The keys as last applied to the HUD, compared with _checkLeftRight to detect that the
	/// fighters changed sides.
	/// </summary>
	string[] _lastCheckTemp;
	public static float[] fightCharactarsATK;
	public static float[] fightCharactarsDEF;
	public static float[] fightCharactarsCurrentHP;
	/// <summary>
	/// Scratch copy used while swapping current HP between slots.
	/// </summary>
	public static float[] fightCharactarsCurrentHPtemp;
	public static float[] fightCharactarsTotalHP;
	public UISprite[] fightCharactarsIcon;
	
	public static bool reloadedUI;
	public static bool hitStrengButtonLoaded;
	public static bool isHitStrengButtonActive;
	public static bool bloodDdecrease;
	public static bool RestartButtonOn;
	public static bool bloodToZero;
	/// <summary>
	/// Slot index (0 or 1) of the attacker; defenseOne is the other slot, as set by
	/// JudgementAttackOne and kept by every ChangeAttackDefence swap.
	/// </summary>
	public static int attackOne;
	public static int defenseOne;
	float _bloodChangeTime;
	string[] _temp;
	/// <summary>
	/// Resets the flags and reallocates the shared arrays, so stats from an earlier fight are
	/// discarded; reloadedUI set to true makes the first fighting frame call ReloadUI.
	/// </summary>
	void Start () {
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		hitStrengButton[0].SetActive (false);
		hitStrengButton[1].SetActive (false);
		hitStrengButtonLoaded = false;
		isHitStrengButtonActive = false;
		articleBlood[0].SetActive (false);
		articleBlood[1].SetActive(false);
		bloodNum[0].gameObject.SetActive (false);
		bloodNum[1].gameObject.SetActive (false);
		reloadedUI = true;
		bloodDdecrease = false;
		_checkLeftRight = new string[2];
		_lastCheckTemp = new string[2];
		_lastCheckTemp [0] = null;
		_lastCheckTemp [1] = null;
		fightCharactarsID = new string[2];
		fightCharactars = new GameObject[2];
		fightCharactarsATK = new float[2];
		fightCharactarsDEF = new float[2];
		fightCharactarsCurrentHP = new float[2];
		fightCharactarsCurrentHPtemp = new float[2];
		fightCharactarsTotalHP = new float[2];
	}
	void Update () {
		// While a fight is on, the first frame rebuilds the HUD; later frames start a new round
		// once a damage step has cleared hitStrengButtonLoaded.
		if (FightCheckUp.Gofighting == true) {
			if (reloadedUI == true) {
				ReloadUI ();
			} else {
				// Shows the bars and restarts the ButtonHitStrength round timer from zero, then
				// sets hitStrengButtonLoaded so this runs once per round.
				if (hitStrengButtonLoaded == false) {
					print ("2011");
					articleBlood[0].SetActive (true);
					articleBlood[1].SetActive (true);
					ButtonHitStrength.roundTime = 0f;
					ButtonHitStrength.TimeGo = true;
					ButtonHitStrength.roundTimeGo = true;
					isHitStrengButtonActive = true;
					hitStrengButtonLoaded = true;
				}
				;
			}
			;
			// Both fighter models must be present in charactersList; otherwise the side check is
			// skipped for this frame.
			if (GlobleManager.charactersList.ContainsKey (FightCheckUp.loadedKey [0].ToString ()) == true && 
			    GlobleManager.charactersList.ContainsKey (FightCheckUp.loadedKey [1].ToString ()) == true) {
				
				Vector3 temp1 = ARcamera.WorldToScreenPoint (GlobleManager.charactersList [FightCheckUp.loadedKey [0].ToString ()].transform.position);
				Vector3 temp2 = ARcamera.WorldToScreenPoint (GlobleManager.charactersList [FightCheckUp.loadedKey [1].ToString ()].transform.position);
				
				// The fighter with the smaller screen x goes to slot 0; on a tie the loadedKey
				// order is kept.
				if (temp1.x > temp2.x) {
					_checkLeftRight [0] = FightCheckUp.loadedKey [1];
					_checkLeftRight [1] = FightCheckUp.loadedKey [0];
				} else {
					
					{
						_checkLeftRight [0] = FightCheckUp.loadedKey [0];
						_checkLeftRight [1] = FightCheckUp.loadedKey [1];
					}
				}
				// Slot stats are rebuilt only when both slots now hold different keys than last
				// applied, which with two fighters means they swapped sides.
				if (_checkLeftRight [0] != _lastCheckTemp [0]&& _checkLeftRight [1] != _lastCheckTemp [1]) {
					fightCharactarsCurrentHPtemp [0] = fightCharactarsCurrentHP [0];
					fightCharactarsCurrentHPtemp [1] = fightCharactarsCurrentHP [1];
					for (int i = 0; i < 2; i++) {
						Card.SpriteCardInfo tempCard = GetAllCardDate.cardDateBase.spriteCard.Find(p => p.trackableStr == _checkLeftRight [i]);
						fightCharactars [i] = GlobleManager.charactersList [_checkLeftRight [i]];
						print (fightCharactars [i]);
						fightCharactarsID [i] = tempCard.id;
						fightCharactarsNameTextMash [i].text = tempCard.name;	
						// Stats come from card values: ATK 10 with quality 2 gives ((20 + 2 + 63)
						// + 5) * 10 = 900, since the *100 and /100 cancel; the int cast drops any
						// fraction.
						fightCharactarsATK [i] = (int)(((tempCard.ATK * 2 + tempCard.quality + 63) * 100 * 1f / 100f + 5f) * 10f);
						fightCharactarsDEF [i] = (int)(((tempCard.DEF * 2 + tempCard.quality + 63) * 100 * 1f / 100f + 5f) * 10f);
						// (i + 3) % 2 is 1 for slot 0 and 0 for slot 1, so current HP is swapped
						// between slots and stays with the model that moved.
						fightCharactarsCurrentHP [i] = fightCharactarsCurrentHPtemp [(i + 3) % 2];
						// Total HP adds 110 where attack adds 5: hp 10 with quality 2 gives (85 +
						// 110) * 10 = 1950.
						fightCharactarsTotalHP [i] = (int)(((tempCard.hp * 2 + tempCard.quality + 63) * 100 * 1f / 100f + 10f + 100f) * 10f);
						bloodHP [i].text = ((int)fightCharactarsCurrentHP [i]).ToString () + "/" + fightCharactarsTotalHP [i].ToString ();
						int mp = tempCard.mp;
						bloodMP [i].text = mp.ToString () + "/" + mp;
						print (fightCharactarsCurrentHP [i] + "血量" + fightCharactarsTotalHP [i]);
						fightCharactarsIcon [i].spriteName = "Head_" + tempCard.id;
						// The slider shows the remaining fraction, for example 975 of 1950 gives
						// 0.5.
						blood [i].GetComponent<UISlider> ().sliderValue = fightCharactarsCurrentHP [i] / fightCharactarsTotalHP [i];
					}
					;
					// Roles are swapped as well, so the turn follows the fighter rather than the
					// screen side.
					ChangeAttackDefence();
					_lastCheckTemp [0] = _checkLeftRight [0];
					_lastCheckTemp [1] = _checkLeftRight [1];
				}
				;
			}
			;
		}
		else {
			// When the fight stops, the bars are hidden and the round timer stopped once, guarded
			// by hitStrengButtonLoaded.
			if (hitStrengButtonLoaded == true) {
				articleBlood[0].SetActive (false);
				articleBlood[1].SetActive (false);
				ButtonHitStrength.StopTimeGo = true;
				ButtonHitStrength.roundTimeGo = false;
				isHitStrengButtonActive = false;
				hitStrengButtonLoaded = false;
			}
		}
		;
		
		// Because attackOne and defenseOne always differ, exactly one button is visible while
		// active.
		if (isHitStrengButtonActive == true) {
			hitStrengButton[attackOne].SetActive (true);
			hitStrengButton[defenseOne].SetActive (false);
		} else {
			hitStrengButton[attackOne].SetActive (false);
			hitStrengButton[defenseOne].SetActive (false);
		}
		;
		
		if (RestartButtonOn == true) {
			RestartButton.SetActive (true);
		} else {
			RestartButton.SetActive (false);
		}
		;
		
		// Applies a non-lethal hit raised by FightResult. It subtracts fightDamage from the
		// defender, refreshes the label and slider, and shows the rounded-up damage for one second
		// (378.2 shows -379). It then ends the round and swaps roles, and clearing
		// hitStrengButtonLoaded makes the next frame restart the round timer.
		if (bloodDdecrease == true)//动态伤害
		{
			fightCharactarsCurrentHP [defenseOne] = fightCharactarsCurrentHP [defenseOne] - FightResult.fightDamage;
			bloodHP [defenseOne].text = ((int)fightCharactarsCurrentHP [defenseOne]).ToString () + "/" + fightCharactarsTotalHP [defenseOne].ToString ();
			print (fightCharactarsCurrentHP [defenseOne] + "  结果 " + FightResult.fightDamage);
			blood[defenseOne].GetComponent<UISlider>().sliderValue = fightCharactarsCurrentHP [defenseOne] / fightCharactarsTotalHP [defenseOne];
			bloodNum[defenseOne].text = "-" + Mathf.CeilToInt(FightResult.fightDamage).ToString ();
			StartCoroutine (waitforblood (defenseOne));
			FightCheckUp.fightRoundEnd = true;
			hitStrengButtonLoaded = false;
			ChangeAttackDefence ();
			bloodDdecrease = false;
		}
		;
		
		// A lethal hit only empties the defender's slider here; the HP value itself is left as is,
		// and FightRound writes the 0 label during the death sequence.
		if (bloodToZero == true) {
			blood [defenseOne].GetComponent<UISlider> ().sliderValue = 0f;
			bloodToZero = false;
		}
		;
	}
	
	/// <summary>
	/// Shows the damage label of the given slot for one second, then hides it.
	/// </summary>
	IEnumerator waitforblood(int num)
	{
		bloodNum [num].gameObject.SetActive (true);
		yield return new WaitForSeconds(1f);
		bloodNum [num].gameObject.SetActive (false);
	}
	/// <summary>
	/// Sets up a new fight. Both sliders go full and the fighters are ordered by screen x as in
	/// Update. Stats are derived from the cards with current HP equal to total, the bars are shown,
	/// and a random attacker is chosen.
	/// </summary>
	void ReloadUI ()//new start
	{
		reloadedUI = false;
		blood [0].GetComponent<UISlider> ().sliderValue = 1f;
		blood [1].GetComponent<UISlider> ().sliderValue = 1f;
		Vector3 temp1 = ARcamera.WorldToScreenPoint (GlobleManager.charactersList [FightCheckUp.loadedKey [0].ToString ()].transform.position);
		Vector3 temp2 = ARcamera.WorldToScreenPoint (GlobleManager.charactersList [FightCheckUp.loadedKey [1].ToString ()].transform.position);
		if (temp1.x > temp2.x) {
			_checkLeftRight [0] = FightCheckUp.loadedKey [1];
			_checkLeftRight [1] = FightCheckUp.loadedKey [0];
		} else {
			_checkLeftRight [0] = FightCheckUp.loadedKey [0];
			_checkLeftRight [1] = FightCheckUp.loadedKey [1];
		}
		
		for (int i = 0; i < 2; i++) {
			Card.SpriteCardInfo tempCard = GetAllCardDate.cardDateBase.spriteCard.Find(p => p.trackableStr == _checkLeftRight [i]);
			fightCharactars [i] = GlobleManager.charactersList [_checkLeftRight [i]];
			
			fightCharactarsID [i] = tempCard.id;
			fightCharactarsNameTextMash [i].text = tempCard.name;	
			fightCharactarsATK [i] = (int)(((tempCard.ATK * 2 + tempCard.quality + 63) * 100 * 1f / 100f + 5f) * 10f);
			fightCharactarsDEF [i] = (int)(((tempCard.DEF * 2 + tempCard.quality + 63) * 100 * 1f / 100f + 5f) * 10f);
			fightCharactarsTotalHP [i] = (int)(((tempCard.hp * 2 + tempCard.quality + 63) * 100 * 1f / 100f + 10f + 100f) * 10f);
			fightCharactarsCurrentHP [i] = fightCharactarsTotalHP [i];
			bloodHP [i].text = fightCharactarsCurrentHP [i].ToString () + "/" + fightCharactarsTotalHP [i].ToString ();
			int mp = tempCard.mp;
			bloodMP [i].text = mp.ToString () + "/" + mp;
			print (fightCharactarsCurrentHP [i] + "血量" + fightCharactarsTotalHP [i]);
			fightCharactarsIcon [i].spriteName = "Head_" + tempCard.id;
			
			articleBlood[i].SetActive (true);
		}
		
		// Recording the applied order keeps the next Update from treating it as a side swap.
		_lastCheckTemp [0] = _checkLeftRight [0];
		_lastCheckTemp [1] = _checkLeftRight [1];
		JudgementAttackOne ();
	}
	
	/// <summary>
	/// Random.Range with int arguments excludes the upper bound, so attackOne is 0 or 1 and
	/// defenseOne is the other; it also starts the round if none is loaded.
	/// </summary>
	void JudgementAttackOne (){
		attackOne = Random.Range(0,2);
		switch (attackOne)
		{
		case 0:
			defenseOne = 1;
			break;
		case 1:
			defenseOne = 0;
			break;
		}
		if (hitStrengButtonLoaded == false) {
			ButtonHitStrength.roundTimeGo = true;
			isHitStrengButtonActive = true;
			hitStrengButtonLoaded = true;
		};
	}
	
	/// <summary>
	/// Swaps the roles so the former defender attacks next.
	/// </summary>
	void ChangeAttackDefence () {
		int temp = attackOne;
		int temp2 = defenseOne;
		defenseOne = temp;
		attackOne = temp2;
	}
}
