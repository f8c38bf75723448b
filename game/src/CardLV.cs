/*
 * Holds the level badge sprite and label that HandBookCtrl turns on and fills for active sprite
 * cards.
 */
using UnityEngine;

public class CardLV : MonoBehaviour {

    public UISprite LVsprite;
    public UILabel LVlabel;
}
