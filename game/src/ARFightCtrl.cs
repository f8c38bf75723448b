/*
 * Turns the fight on and off as this object's renderer is enabled or disabled, and StartFlag makes
 * each change run only once. On the first enabled frame it broadcasts SpriteOpen for the first
 * player sprite and the first enemy sprite, clears FightRoundCtrl.StopFightMsg and shows the
 * pictures in place of the warning. On the first disabled frame after that it sets both stop flags
 * and swaps the pictures and warning back.
 */
using UnityEngine;

public class ARFightCtrl : MonoBehaviour {
	
    public GameObject ShowWarn;
    public GameObject LeftPic;
    public GameObject RightPic;
    public GameObject jiantou;

	private bool StartFlag = true;
	
	void Start () {
		
	}
	
	void Update () {
		if(renderer.enabled){
			if(StartFlag){
				StartFlag = false;
                Messenger<GameObject,bool>.Broadcast("SpriteOpen",GlobleManager.FightSprite["P_" + GlobleManager.PlayerList[0].Id], false,MessengerMode.REQUIRE_LISTENER); 	
                Messenger<GameObject,bool>.Broadcast("SpriteOpen",GlobleManager.FightSprite["E_" + GlobleManager.EnemyList[0].Id], true,MessengerMode.REQUIRE_LISTENER);
				
				FightRoundCtrl.StopFightMsg = false;
				
				ShowWarn.SetActive(false);
				LeftPic.SetActive(true);
				RightPic.SetActive(true);
				jiantou.SetActive(true);
			}
		}
		else if(!StartFlag){
			StartFlag = true;
					FightRoundCtrl.StopFightMsg = true;
					UIControl.TimeStop = true;
			ShowWarn.SetActive(true);
			LeftPic.SetActive(false);
			RightPic.SetActive(false);
			jiantou.SetActive(false);
		}
	}
}
