/*
 * Holds the skill detail panel widgets, which showcardinfo fills, lighting cost pips up to the
 * card's cost.
 */
using UnityEngine;

public class ShowSkillCardInfo : MonoBehaviour {
    public UISprite cardPic;
    public UILabel name;
    public UILabel grade;
    public UILabel description;
    public UILabel power;
    public UISprite attr;
    public UISprite[] cost;
    public UILabel mp;

}
