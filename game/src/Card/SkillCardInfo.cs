namespace Card
{   public class SkillCardInfo
    {
        public string id;
        //属性
        public CardAttr attr;
        public string name;
        public string description;
        public int cardGrade;
        public int cost;
        //是否拥有
        public int has;
        public int mp;
        //威力
        public int power;
        //作用对象：对方/对方全体/己方/己方全体
        public string objectto;
        //特效位置：0自己 1对方
        public int inspos;
        //效果：0伤害治疗 1法力 2攻击 3防御 4速度
        public int effect;
        public string trackableStr;//触发tracker的测试字符
    }
}
