/*
 * Builds battle stats from a sprite card's base stats. SetDate takes the card from an area and
 * index and uses a level passed in. SetSpriteDate takes a card directly and uses that card's own
 * level. Both use the same scaling formulas, start current MP at 0 and start HP full.
 */
using UnityEngine;
using Card;
public class FightDate  {
	public string Id;
	public int attr;
	public string name;
	public int cardGrade;
	public int level;
	public int curHp;
	public int maxHP;
	public int currMP;
	public int maxMP;
	public int sp;
	public int exp;
	public int originexp;
	public int quality;
	public int ATK;
	public int DEF;
	public int specialATK;
	public int specialDEF;

	public static FightDate SetDate(int AreaNum,int SpriteIndex,int SpriteLevel)
	{
		FightDate fightDate = new FightDate ();
		// Neither index is checked, so an out-of-range area or sprite index throws.
		SpriteCardInfo spriteCardInfo = Fight.AreaSpriteMgr.AreaspriteCard [AreaNum].spriteCard [SpriteIndex];
		fightDate.Id = spriteCardInfo.id;
		fightDate.attr = spriteCardInfo.attr;
		fightDate.name = spriteCardInfo.name;
		fightDate.cardGrade = spriteCardInfo.cardGrade;
		fightDate.level = SpriteLevel;
		fightDate.exp = spriteCardInfo.exp;
		fightDate.originexp = spriteCardInfo.originexp;
		fightDate.quality = spriteCardInfo.quality;
		fightDate.currMP = 0;
		fightDate.maxMP = spriteCardInfo.mp;
		// HP = ((base*2 + quality + 63) * level / 100 + 10 + level) * 10, truncated. For base 50,
		// quality 10 and level 20: 173*20/100 = 34.6, plus 30 gives 64.6, so HP is 646. At level
		// 0, HP is 100.
		fightDate.curHp = (int)(((spriteCardInfo.hp*2 + spriteCardInfo.quality + 63) * fightDate.level * 1f / 100f + 10 + fightDate.level)*10);
		fightDate.maxHP =fightDate.curHp;
		// The other four stats use ((base*2 + quality + 63) * level / 100 + 5) * 10. For ATK 40,
		// quality 10 and level 20: 153*20/100 = 30.6, plus 5 gives 35.6, so ATK is 356. At level
		// 0, each is 50.
		fightDate.ATK =  (int)(((spriteCardInfo.ATK*2 + spriteCardInfo.quality + 63) * fightDate.level * 1f / 100f + 5)*10);
		fightDate.DEF =  (int)(((spriteCardInfo.DEF*2 + spriteCardInfo.quality + 63) * fightDate.level * 1f / 100f + 5)*10);
		fightDate.specialATK = (int)(((spriteCardInfo.specialATK*2 + spriteCardInfo.quality + 63) * fightDate.level * 1f / 100f + 5)*10);
		fightDate.specialDEF = (int)(((spriteCardInfo.specialDEF*2 + spriteCardInfo.quality + 63) * fightDate.level * 1f / 100f + 5)*10);
		fightDate.sp = spriteCardInfo.sp;
		return fightDate;
	}

	/// <summary>
	/// This repeats SetDate's formulas with the card's own level, so a formula change must be made
	/// in both places.
	/// </summary>
	public static FightDate SetSpriteDate(SpriteCardInfo _spriteBoss)
	{
		FightDate fightDate = new FightDate ();
		fightDate.Id = _spriteBoss.id;
		fightDate.attr = _spriteBoss.attr;
		fightDate.name = _spriteBoss.name;
		fightDate.cardGrade = _spriteBoss.cardGrade;
		fightDate.level = _spriteBoss.level;
		fightDate.exp = _spriteBoss.exp;
		fightDate.originexp = _spriteBoss.originexp;
		fightDate.quality = _spriteBoss.quality;
		fightDate.currMP = 0;
		fightDate.maxMP = _spriteBoss.mp;
		fightDate.curHp = (int)(((_spriteBoss.hp*2 + _spriteBoss.quality + 63) * fightDate.level * 1f / 100f + 10 + fightDate.level)*10);
		fightDate.maxHP =fightDate.curHp;
		fightDate.ATK =  (int)(((_spriteBoss.ATK*2 + _spriteBoss.quality + 63) * fightDate.level * 1f / 100f + 5)*10);
		fightDate.DEF =  (int)(((_spriteBoss.DEF*2 + _spriteBoss.quality + 63) * fightDate.level * 1f / 100f + 5)*10);
		fightDate.specialATK = (int)(((_spriteBoss.specialATK*2 + _spriteBoss.quality + 63) * fightDate.level * 1f / 100f + 5)*10);
		fightDate.specialDEF = (int)(((_spriteBoss.specialDEF*2 + _spriteBoss.quality + 63) * fightDate.level * 1f / 100f + 5)*10);
		fightDate.sp = _spriteBoss.sp;
		return fightDate;
	}
}
