/*
 * Loads five card groups from the SQL manager into a shared static list and totals each group's
 * card cost. The SqlManager constructor clears the list before reading. Calling ReadCardGroup
 * directly adds five more groups to the list. Each group's sprite, skill and item cards are read
 * by group index. When a query returns no rows, the group keeps its own empty list.
 */
using System.Collections.Generic;
using Card;

namespace Fight
{
    public class CardGroupMgr
    {
        public const int GROUP_NUM = 5;
        public static List<CardGroup> group = new List<CardGroup>();
        public static CardGroup currGroup = new CardGroup();
        public CardGroupMgr()
        { }
        public CardGroupMgr(SqlManager _sqlConn)
        {
            group.Clear();
            ReadCardGroup(_sqlConn);
        }
        public void ReadCardGroup(SqlManager _sqlConn)
        {
            for (byte i = 0; i < GROUP_NUM; i++)
            {
                CardGroup card = new CardGroup();
                List<SpriteCardInfo> tempSpriteCard = _sqlConn.ReadCardGroupSpriteInfo(i);
                List<SkillCardInfo> tempSkillCard = _sqlConn.ReadCardGroupSkillInfo(i);
                List<ItemCardInfo> tempItemCard = _sqlConn.ReadCardGroupItemInfo(i);
                if (tempSpriteCard.Count > 0)
                {
                    card.spriteCard = tempSpriteCard;
                }
                if (tempSkillCard.Count > 0)
                {
                    card.skillCard = tempSkillCard;
                }
                if (tempItemCard.Count > 0)
                {
                    card.itemCard = tempItemCard;
                }
                group.Add(card);
            }
            // Costs are totalled only after all groups are loaded. For example, sprite cards
            // costing 2 and 3 plus a skill card costing 1 give a cardGroupCost of 6.
            for (int i = 0; i < group.Count; i++)
            {
                for (int j = 0; j < group[i].spriteCard.Count; j++)
                {
                    group[i].cardGroupCost += group[i].spriteCard[j].cost;
                }
                for (int j = 0; j < group[i].skillCard.Count; j++)
                {
                    group[i].cardGroupCost += group[i].skillCard[j].cost;
                }
                for (int j = 0; j < group[i].itemCard.Count; j++)
                {
                    group[i].cardGroupCost += group[i].itemCard[j].cost;
                }
            }
        }
        public void SaveCardGroup()
        { }
        public void ChangeCardGroup(CardGroup group)
        { }

    }
}
