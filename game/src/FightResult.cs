/*
 * Computes a hit's damage once each time calculateDamage is set: attacker ATK divided by defender
 * DEF, scaled by 378, so equal stats deal 378. IsDeath then flags either a lethal hit or a normal
 * HP decrease for FightResourcesLoad.
 */
using UnityEngine;

public class FightResult : MonoBehaviour {
	
	public static float CriticalMultplier;
	public static bool calculateDamage = false;
	public static float fightDamage;
	
	void Update () {
		
		if (calculateDamage == true) {
			fightDamage = 378f * FightResourcesLoad.fightCharactarsATK [FightResourcesLoad.attackOne] / FightResourcesLoad.fightCharactarsDEF [FightResourcesLoad.defenseOne];
			IsDeath ();
			calculateDamage = false;
		}
		;
	}
	
	void IsDeath (){
		float tempCurrentHP = FightResourcesLoad.fightCharactarsCurrentHP [FightResourcesLoad.defenseOne] - fightDamage;
		if (tempCurrentHP <= 0) {
			FightRound.hitAnimationType = 4;
			FightResourcesLoad.bloodToZero = true;
		} else {
			FightResourcesLoad.bloodDdecrease = true;
		}
		;	
	}
	
}
