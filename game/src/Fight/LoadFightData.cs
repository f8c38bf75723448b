/*
 * Declares the player's and the enemy's sprite cards as two public dictionaries keyed by string,
 * and both start empty. The four private methods have empty bodies, so nothing in this class adds,
 * reads or removes entries.
 */
using UnityEngine;
using Card;
using System.Collections.Generic;

/// <summary>
/// 加载战斗的数据卡牌
/// </summary>
namespace Fight
{
	public class LoadFightData :MonoBehaviour
	{

		/// <summary>
		/// 玩家的卡牌列表
		/// </summary>
		public Dictionary<string, SpriteCardInfo> myCharacterList = new Dictionary<string, SpriteCardInfo>();

		/// <summary>
		/// 敌人的卡牌列表
		/// </summary>
		public Dictionary<string, SpriteCardInfo> enemyCharacterList = new Dictionary<string, SpriteCardInfo>();
//------------------------------------------------------------

		private void GetCurrMyGroupFightData()
		{

		}
//------------------------------------------------------------------
		private void GetCurrEnemyGrouFightData()
		{

		}
		private void GetCurrMyCharacterFightData()
		{
		}
//------------------------------------------------------------------
		private void GetCurrEnemyCharacterFightData()
		{

		}

	}

}
