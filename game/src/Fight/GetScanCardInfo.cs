/*
 * While enabled, listens for three Messenger events that each carry a card id. Each handler reads
 * the sprite, skill or item card record for that id through a new SqlManager and appends it to the
 * matching list in the static FightControl.currGroup. currGroup is created by FightControl's
 * constructor, so one must exist before any event arrives.
 */
using UnityEngine;
using Card;
namespace Fight{
/// <summary>
/// 获取当前扫描得到的卡牌List
/// </summary>
public class GetScanCardInfo : MonoBehaviour {
	
		void OnEnable()
		{
			Messenger<string>.AddListener("GetSpriteCardData", GetSpriteCardData);
			Messenger<string>.AddListener("GetSkillCardData", GetSkillCardData);
			Messenger<string>.AddListener("GetItemCardData", GetItemCardData);
		}
		void OnDisable()
		{
			Messenger<string>.RemoveListener("GetSpriteCardData", GetSpriteCardData);
			Messenger<string>.RemoveListener("GetSkillCardData", GetSkillCardData);
			Messenger<string>.RemoveListener("GetItemCardData", GetItemCardData);
		}
	//-----------------------------------------------------------------------------------
		void GetSpriteCardData(string id)
		{
			SqlManager manager = new SqlManager();
			SpriteCardInfo cardinfo = manager.ReadCardSpriteInfo(id);
			// Nothing checks for repeats, so the same id scanned twice is appended twice.
			FightControl.currGroup.spriteCard.Add(cardinfo);
		
		}
	//-------------------------------------------------------------------------------------
		void GetSkillCardData(string id)
		{
			SqlManager manager = new SqlManager();
			SkillCardInfo cardinfo = manager.ReadCardSkillInfo(id);
			FightControl.currGroup.skillCard.Add(cardinfo);
			
		}

	//-----------------------------------------------------------------------------------
		void GetItemCardData(string id)
		{
			SqlManager manager = new SqlManager();
			ItemCardInfo cardinfo = manager.ReadCardItemInfo(id);
			FightControl.currGroup.itemCard.Add(cardinfo);
			
		}
		/// <summary>
		/// Empties the three lists but keeps the same currGroup object, so code holding it sees the
		/// cleared lists.
		/// </summary>
		void ClearCurrCardGroup()
		{
			FightControl.currGroup.spriteCard.Clear();
			FightControl.currGroup.skillCard.Clear();
			FightControl.currGroup.itemCard.Clear();
		}
	}
}
