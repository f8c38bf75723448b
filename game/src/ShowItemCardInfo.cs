/*
 * Holds the item detail panel widgets, which showcardinfo fills, lighting cost pips up to the
 * card's cost.
 */
using UnityEngine;

public class ShowItemCardInfo : MonoBehaviour {
    public UISprite cardPic;
    public UILabel name;
    public UILabel grade;
    public UILabel description;
    public UISprite[] cost;
	
}
