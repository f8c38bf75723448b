/*
 * Holds one card group's sprite, skill and item cards plus their total cost, which CardGroupMgr
 * fills in.
 */
using System.Collections.Generic;
using Card;
namespace Fight
{
    public class CardGroup
    {
        public int cardGroupCost;
        public List<SpriteCardInfo> spriteCard = new List<SpriteCardInfo>();
        public List<SkillCardInfo> skillCard = new List<SkillCardInfo>();
        public List<ItemCardInfo> itemCard = new List<ItemCardInfo>();

    }
}
