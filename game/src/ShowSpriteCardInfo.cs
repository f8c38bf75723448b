/*
 * Holds the sprite detail panel widgets. showcardinfo writes derived stats into hp and sp through
 * sdef, raw mp and level, and lights the cost pips.
 */
using UnityEngine;

public class ShowSpriteCardInfo : MonoBehaviour {

    public UISprite cardPic;
    public UILabel name;
    public UILabel grade;
    public UILabel description;
    public UILabel hp;
    public UILabel mp;
    public UILabel atk;
    public UILabel def;
    public UILabel satk;
    public UILabel sdef;
    public UILabel sp;
    public UISprite attr;
    public UILabel level;
    public UISprite[] cost;
}
