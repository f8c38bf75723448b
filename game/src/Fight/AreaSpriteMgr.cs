/*
 * Loads each of five areas' sprite cards from the SQL manager into a shared static list, where an
 * area's position equals its number.
 */
using System.Collections.Generic;
using Card;

namespace Fight
{
    public class AreaSpriteMgr
    {
        public const int AREA_NUM = 5;
        public static List<AreaSprite> AreaspriteCard = new List<AreaSprite>();

        public AreaSpriteMgr()
        { }
        public AreaSpriteMgr(SqlManager _sqlConn)
        {
            // Clearing first stops repeated construction from adding a second set of five areas.
            AreaspriteCard.Clear();
            for (byte i = 0; i < AREA_NUM; i++)
            {
                AreaSprite aCard = new AreaSprite();
                List<SpriteCardInfo> temp = _sqlConn.GetAreaSpriteDate(i);
                if (temp.Count > 0)
                {
                    aCard.spriteCard = temp;
                }
                AreaspriteCard.Add(aCard);
            }
        }

    }
}
