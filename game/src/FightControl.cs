/*
 * Each new instance prepares one fight. The constructor resets the static currGroup and character
 * and picks a random enemy card from area 0. It copies that card's stats into enemy_data, then
 * copies every sprite card in group 0 into play_list. The Get methods read those copies, players
 * by list index and the enemy directly. Because currGroup, character and RanMonster are static,
 * building a new FightControl replaces the group that GetScanCardInfo appends to.
 */
using Fight;
using UnityEngine;
using System.Collections.Generic;
using Card;
public class FightControl {

	PlayInfoData[] playinfodata;
	BossInfoData[] bossinfodata;
	public List<PlayInfoData> play_list = new List<PlayInfoData>();
	public List<EnemyInfoData> enemy_list = new List<EnemyInfoData>();
	EnemyInfoData enemy_data = new EnemyInfoData();
	BossInfoData boss_data = new BossInfoData();
	public static CardGroup currGroup;
	public static Character character;
	AreaSpriteMgr temp = new AreaSpriteMgr ();
	public static int RanMonster;
	GetAllCardDate allcard = new GetAllCardDate ();
	public FightControl ()
	{
		currGroup = new CardGroup ();
		character = new Character ();
		// The integer Random.Range excludes its maximum, so the index is 1 to Count-1 and card 0
		// is never chosen. With 5 cards, the result is 1 to 4. At least two cards are needed.
		RanMonster = Random.Range (1,AreaSpriteMgr.AreaspriteCard[0].spriteCard.Count);
		// Replace removes every "NO_" in the id, not just a leading one. Player IDs below are
		// copied unchanged.
		enemy_data.setID (AreaSpriteMgr.AreaspriteCard [0].spriteCard [RanMonster].id.Replace ("NO_", string.Empty));
		enemy_data.setNAME (AreaSpriteMgr.AreaspriteCard [0].spriteCard [RanMonster].name);
		enemy_data.setATTR (AreaSpriteMgr.AreaspriteCard [0].spriteCard [RanMonster].attr);
		enemy_data.setATK (AreaSpriteMgr.AreaspriteCard [0].spriteCard [RanMonster].ATK);
		enemy_data.setDEF (AreaSpriteMgr.AreaspriteCard [0].spriteCard [RanMonster].DEF);
		enemy_data.setHP (AreaSpriteMgr.AreaspriteCard [0].spriteCard [RanMonster].hp);
		enemy_data.setMP (AreaSpriteMgr.AreaspriteCard [0].spriteCard [RanMonster].mp);
		enemy_data.setSP (AreaSpriteMgr.AreaspriteCard [0].spriteCard [RanMonster].sp);
		enemy_data.setquality (AreaSpriteMgr.AreaspriteCard [0].spriteCard [RanMonster].quality);
		enemy_data.setLEVEL (AreaSpriteMgr.AreaspriteCard [0].spriteCard [RanMonster].level);
		// The array is sized to group 0's card count, so an empty group leaves play_list empty and
		// GetPlayerCount returns 0.
		playinfodata = new PlayInfoData[CardGroupMgr.group [0].spriteCard.Count];
		Debug.Log ("Level::" + AreaSpriteMgr.AreaspriteCard [0].spriteCard [RanMonster].level);
		for (int i = 0; i < playinfodata.Length; i++) {
			playinfodata [i] = new PlayInfoData ();

			Debug.Log ("mp:::" + CardGroupMgr.group [0].spriteCard [i].mp);
			playinfodata [i].setID (CardGroupMgr.group [0].spriteCard [i].id);
			playinfodata [i].setNAME (CardGroupMgr.group [0].spriteCard [i].name);
			playinfodata [i].setATTR (CardGroupMgr.group [0].spriteCard [i].attr);
			playinfodata [i].setHP (CardGroupMgr.group [0].spriteCard [i].hp);
			playinfodata [i].setMP (CardGroupMgr.group [0].spriteCard [i].mp);
			playinfodata [i].setSP (CardGroupMgr.group [0].spriteCard [i].sp);
			playinfodata [i].setATK (CardGroupMgr.group [0].spriteCard [i].ATK);
			playinfodata [i].setDEF (CardGroupMgr.group [0].spriteCard [i].DEF);
			playinfodata [i].setquality (CardGroupMgr.group [0].spriteCard [i].quality);
			playinfodata [i].setLEVEL (CardGroupMgr.group [0].spriteCard [i].level);
			Debug.Log ("LEVELUP:" + CardGroupMgr.group [0].spriteCard [i].level);

			// play_list holds the same objects as playinfodata, in group order, so index i here
			// matches card i of group 0.
			play_list.Add (playinfodata [i]);
		}
		
	}
	/// <summary>
	/// Valid indexes are 0 to GetPlayerCount()-1. Any other index makes List throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	public int GetPlayerLevel(int index){
		return play_list [index].getLEVEL ();
	}
	public int GetPlayerquality(int index){
		return play_list [index].getquality ();
	}
	public int GetPlayerAtk(int index){
		return play_list [index].getATK ();
	}
	public int GetPlayerDef(int index){
		return play_list [index].getDEF ();
	}
	public string GetPlayerID(int index){
		return play_list [index].getID ();
	}
	public string GetPlayerName(int index){
		return play_list [index].getNAME ();
	}
	public int GetPlayerCount(){
		return play_list.Count;
	}
	public int GetPlayerSP(int index){
		return play_list[index].getSP();
	}
	public int GetPlayerHP(int index){
		return play_list[index].getHP ();
	}
	public int GetPlayerMP(int index){
		return play_list[index].getMP ();
	}
	public int GetPlayerAttr(int index){
		return play_list [index].getATTR ();
	}
	/// <summary>
	/// The enemy getters return the values copied at construction, so later changes to the area
	/// card do not show here.
	/// </summary>
	public int GetEnemyquality(){
		return enemy_data.getquality ();
	}
	public int GetEnemyLevel(){
		return enemy_data.getLEVEL ();
	}
	public int GetEnemyDEF(){
		return enemy_data.getDEF ();
	}
	public int GetEnemyATK(){
		return enemy_data.getATK ();
	}
	public int GetEnemyHP(){
		return enemy_data.getHP ();
	}
	public int GetEnemyMP(){
		return enemy_data.getMP ();
	}
	public int GetEnemySP(){
		return enemy_data.getSP ();
	}
	public string GetEnemyID(){
		return enemy_data.getID ();
	}
	public string GetEnemyName(){
		return enemy_data.getNAME ();
	}
	public void Skill(){
	}
	public void Nomal_Act(){}
}
