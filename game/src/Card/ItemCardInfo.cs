/*
 * Plain record of one item card, with no behaviour: identity, text, grade, cost, ownership and
 * stat bonuses.
 */
namespace Card
{   public class ItemCardInfo
    {
        public string id;
        public string name;
        public string description;
        public int cardGrade;
        public int cost;
        //是否拥有
        public int has;
        //ATK/DEF/hp/mp=加成百分比
        public int ATK, DEF;
        public int hp, mp;
        public string trackableStr;//触发tracker的测试字符
    }
}
