/*
 * Plain data holder for one sprite card: public fields with no behaviour; unset numbers default to
 * 0 and strings to null.
 */
namespace Card
{   public class SpriteCardInfo
    {
        public string id;
        //种族
        public int attr;
        //精灵名称
        public string name;
        //精灵等阶
        public int cardGrade;
        public int level;
        /// <summary>
        /// Six stats share one declaration; nothing here checks ranges, so any int value is stored
        /// as given.
        /// </summary>
        public int hp, mp, sp, exp, originexp, quality;
        //ATK/DEF=普通攻击/受到伤害比率
        public int ATK, DEF;
        //specialATK/specialDEF=特殊攻击/受到伤害比率
        public int specialATK, specialDEF;
        //精灵能力/资质
        public int cost;
        public string stature;//身高
        public string weight;//体重
        public string evolution;//进化度
        public string desciption;//描述
        public int active;
        public string trackableStr;//触发tracker的测试字符
        public int showflag; //用于图鉴 表示是否激活
    }
}
