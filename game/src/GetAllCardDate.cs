/*
 * Loads sprite, skill and item card data from a SqlManager into the static cardDateBase; the
 * parameterless constructor loads nothing.
 */
using Fight;
using UnityEngine;

public class GetAllCardDate
{
    public GetAllCardDate() { 
    
    }

    public GetAllCardDate(SqlManager _sqlconn)
    {
        GetAllCardDate.cardDateBase.spriteCard = _sqlconn.GetCardSpriteInfo();
        GetAllCardDate.cardDateBase.skillCard = _sqlconn.GetCardSkillInfo();
        GetAllCardDate.cardDateBase.itemCard = _sqlconn.GetCardItemInfo();
    }

    public static CardGroup cardDateBase = new CardGroup();
}
