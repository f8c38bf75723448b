/*
 * Keeps game-wide settings and runtime state in static fields, so every script reads and writes
 * the same values without holding an instance. The fields cover the database file name, area and
 * sound settings, lookups of character objects, player and enemy fight lists, attribute display
 * names, the player profile and a texture array.
 */
using System.Collections.Generic;
using Card;
using UnityEngine;

public class GlobleManager
{
    public static string ver = "0.0.4";
    public static string sqlname = "db_ARCardass.db";
    public static int globeAreaNum = 0;
    public static string globeAreaName = string.Empty;
    public static bool LoadPicFlag = true;
    public static bool gameSoundMode = true;
    public static float spriteScalelarge = 1f;
    public static Dictionary<string, GameObject> charactersList = new Dictionary<string, GameObject>();
    public static Dictionary<int, string> charactersNumberList = new Dictionary<int, string>();
    public static Dictionary<string, float> CharacterListFreeFightSkillDamage = new Dictionary<string, float>();
    //自由战术保存精灵属性
    public static List<SpriteCardInfo> showCharactersList = new List<SpriteCardInfo>();
    //创建敌方集合
    public static List<FightDate> EnemyList = new List<FightDate>();
    //战斗精灵
    public static Dictionary<string, GameObject> FightSprite = new Dictionary<string, GameObject>();
    //创建玩家集合
    public static List<FightDate> PlayerList = new List<FightDate>();

    /// <summary>
    /// Indexed by SpriteCardInfo.attr: entry 0 is empty, so named attributes start at 1, and with
    /// 13 entries attr must stay within 0 to 12.
    /// </summary>
    public static string[] CardAttrName = new string[]{
                                                  string.Empty,
                                                  "[普通]", 
                                                  "[草]", 
                                                  "[火]",
                                                  "[水]",
                                                  "[地面]",
                                                  "[冰]", 
                                                  "[电]",  
                                                  "[战斗]",  
                                                  "[飞行]",  
                                                  "[神秘]", 
                                                  "[超能]",
                                                  "[机械]" };

    /// <summary>
    /// A struct, so assigning playerinfo to a local copies it; edits must go through
    /// GlobleManager.playerinfo or they are lost.
    /// </summary>
    public struct playerInfo
    {
        public string ID;
        public string pwd;
        public int headId;
        public int vitality;
        public int opennum;
        public int exp;
        public string name;
        public string strTime;
        public int cost;
        public int soundonoff;
        /// <summary>
        /// Each First flag is an int rather than a bool, stored alongside the other profile fields.
        /// </summary>
        public int FirstGame,FirstMenu,FirstAR,FirstFreeFight,FirstHandBook,FirstCardGroup,FirstStar,FirstInfo;
        public string UniqueID;
    }
    public static playerInfo playerinfo = new playerInfo();
    public static bool FlagSptTanxian = true;

    /// <summary>
    /// Fixed at 10 slots; each entry stays null until assigned.
    /// </summary>
    public static Texture2D[] PicList = new Texture2D[10];
}
