/*
 * Groups three damage helper types in Fight. A FightDamage builds one CombineDamage, one
 * SpecialDamage and one SingleSpriteDamage in its constructor and keeps them in private fields;
 * the helpers hold no state.
 */
using Fight;

namespace Fight
{
	/**
	 *	伤害计算类
	 * **/
	class FightDamage
	{
		private CombineDamage combine;
		private SpecialDamage special;
		private SingleSpriteDamage single;
		public FightDamage()
		{
			combine = new CombineDamage();
			special = new SpecialDamage();
			single = new SingleSpriteDamage();
		}
	}
	
	class SpecialDamage
	{
		public SpecialDamage(){}
	}
	/// <summary>
	/// 单个精灵产生的伤害
	/// </summary>
	class SingleSpriteDamage
	{
		public SingleSpriteDamage(){}
	}
	/// <summary>
	/// 合力伤害
	/// </summary>
	public class CombineDamage
	{
		public CombineDamage(){}
	}
}
