/*
 * Holds one leaderboard row's widgets. LoadRank sets RankIndex in Start and fills the rest from
 * server data.
 */
using UnityEngine;

public class UIRankValue : MonoBehaviour {

    public UILabel RankLevel;
    public UILabel RankName;
    public UILabel RankScore;
    public UILabel RankIndex;
    public UISprite RankIcon;

}
