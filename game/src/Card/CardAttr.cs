/*
 * Elemental card attributes, each held in one byte.
 */
namespace Card
{
    public enum CardAttr : byte
    {

        /// <summary>
        /// Values start at 1, so Machine is 12 and 0 names no attribute.
        /// </summary>
        Normal = 1,     //普通
        Grass,      //草属
        Fire,      //火属
        Water,     //水属
        Ground,    //地属
        Ice,       //冰属
        Flash,     //电属
        Fight,     //格斗
        Flying,    //飞行
        Mystery,   //神秘
        Super,    //超能
        Machine,   //机械

    }
}
