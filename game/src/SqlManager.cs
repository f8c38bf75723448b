/*
 * Keeps one SQLite connection to an encrypted database file and moves card, deck, area, aura and
 * player data between its tables and in-memory objects. On first use the file is copied from
 * StreamingAssets to the persistent data path, and later runs open that copy. Card lists come from
 * full table reads. Deck and area rows store card IDs as slash-separated strings, which are
 * matched back against those lists. Some public methods open and close the shared connection
 * themselves, so they must not run while another caller relies on it staying open. The others,
 * such as GetPlayerInfo, GetSpriteData, the list readers and the Check helpers, need OpenSql
 * before them and CloseSql after.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using Card;
using Fight;
using System.Linq;
using System.Reflection;

public class SqlManager
{
    /// <summary>
    /// Connection handle shared by all queries; every OpenSql call replaces it with a new SQLiteDB,
    /// and CloseSql ends it.
    /// </summary>
    private SQLiteDB db;
    public static bool rewriteDB = false;
    /// <summary>
    /// Diagnostic text gathered while opening; each OpenSql clears it first, and nothing in this
    /// class reads it.
    /// </summary>
    string log;
    /// <summary>
    /// Name of the file copied from StreamingAssets on first run; most methods also pass it to
    /// OpenSql as the name of the persistent copy.
    /// </summary>
    public string DataBaseName = "db_ARCardass.db";
    public static int ToActiveCharacterNO;
    public int maxCharactarsNum;
    /// <summary>
    /// Scratch list that permfind fills with every ordering of a deck's attributes; GetAuraInfo
    /// clears it before each use.
    /// </summary>
    private List<Perm> perm = new List<Perm>();

    //打开数据库
    public void OpenSql(string sqldbname)
    {
        db = new SQLiteDB();
        log = string.Empty;
        // The writable copy lives under persistentDataPath because StreamingAssets is read-only on
        // device, so the database is copied out once and opened from there afterwards.
        string dataPath = Application.persistentDataPath + "/" + sqldbname;
        if (!File.Exists(dataPath))
        {
            string filename = DataBaseName;
            byte[] dbvalue = null;

            // The source is always DataBaseName whatever sqldbname is, so passing another name
            // stores the same file under that name.
            string sourcePath = Application.streamingAssetsPath + "/" + filename;
            log = log + "asset path is: " + sourcePath;
            WWW localFile = new WWW(sourcePath);
            IEnumerator download = Download(localFile);
            while (download.MoveNext()) { }
            dbvalue = localFile.bytes;
            if (dbvalue != null)
            {
                try
                {
                    // FileMode.Create overwrites any file already at that path, and the write
                    // finishes before db.Open so the opened file holds the whole database.
                    using (var stream = new FileStream(dataPath, FileMode.Create, FileAccess.Write))
                    {
                        stream.Write(dbvalue, 0, dbvalue.Length);
                        log = log + "\nCopy database from streaminAssets to persistentDataPath: " + dataPath;
                    }
                    db.Open(dataPath);
                    log = log + "\nDatabase created! filename: " + dataPath;
                    // Key follows Open on both branches, before any query runs against the file.
                    db.Key("DATABASE_KEY_PLACEHOLDER");
                }
                catch (Exception ex)
                {
                    log = log + "\nTest Fail with Exception " + ex.ToString();
                    log += "\n\n Did you copy test.db into StreamingAssets ?\n";
                }
            }
        }
        else
        {
            // Later runs open the existing copy, so changes made by the Set and Add methods
            // persist between launches.
            try
            {
                db.Open(dataPath);
                log = log + "Database created! filename:" + dataPath;
                db.Key("DATABASE_KEY_PLACEHOLDER");
            }
            catch (Exception ex)
            {
                log = log + "\nTest Fail with Exception " + ex.ToString();
                log += "\n on WebPlayer it must give an exception, it's normal.";
            }
        }
    }
    IEnumerator Download(WWW www)
    {
        yield return www;
        do { } while (!www.isDone);
    }
    //关闭数据库
    public void CloseSql()
    {
        // Must follow OpenSql; every method that opens the connection itself ends with this call.
        db.Close();
    }

    /// <summary>
    /// Converts any value to text and doubles each single quote, e.g. it's becomes it''s, so the
    /// value can sit inside a quoted SQL literal; only values pass through here, never table or
    /// column names.
    /// </summary>
    private static string SqlEscape(object value)
    {
        return Convert.ToString(value).Replace("'", "''");
    }

    //在CardGroup表中，按ID查询编队
    public string ReadGroupCard(int ID, string fixedItem)
    {
        // Deck rows are 1-based, so deck index 0 reads CardGroup row 1. fixedItem names the column
        // (Sprite, Skill or Item) whose slash-separated ID string is returned; the result is an
        // empty string when the row is missing or the column is null.
        SQLiteQuery r;
        string idStr = string.Empty;
        int num = 0;
        string s = "SELECT * FROM CardGroup where ID=" + (ID + 1) + ";";
        r = new SQLiteQuery(db, s);
        if (r.Step())
        {
            if (r.GetString(fixedItem) != null)
            {
                idStr = r.GetString(fixedItem);
                num = r.GetInteger(fixedItem + "Num");
            }
        }
        r.Release();
        return idStr;
    }

    //读取编队的精灵卡片信息
    public List<Card.SpriteCardInfo> ReadCardGroupSpriteInfo(int ID)
    {
        // Resolves each ID in the deck's Sprite string against a full SpriteView read. A string
        // such as /3/7/ splits into empty, 3, 7 and empty, and the empty pieces are skipped.
        List<Card.SpriteCardInfo> pointerCards = new List<Card.SpriteCardInfo>();
        List<Card.SpriteCardInfo> temp = GetCardSpriteInfo();
        string idStr = ReadGroupCard(ID, "Sprite");
        if (idStr != string.Empty)
        {
            string[] _tempStr = idStr.Split('/');
            for (int i = 0; i < _tempStr.Length; i++)
            {
                if (_tempStr[i] != string.Empty)
                {
                    // List.Find returns null when no card has that ID, so the result can hold null
                    // entries; order and repeats follow the stored string.
                    Card.SpriteCardInfo card = temp.Find(delegate(Card.SpriteCardInfo P) { return P.id == _tempStr[i]; });
                    pointerCards.Add(card);
                }
            }
        }
        return pointerCards;
    }

    //读取编队的技能卡片信息
    public List<Card.SkillCardInfo> ReadCardGroupSkillInfo(int ID)
    {
        // Same lookup as the sprite version, matching the deck's Skill string against SkillTable
        // rows by their NO column.
        List<Card.SkillCardInfo> pointerCards = new List<Card.SkillCardInfo>();
        List<Card.SkillCardInfo> temp = GetCardSkillInfo();
        string idStr = ReadGroupCard(ID, "Skill");
        if (idStr != string.Empty)
        {
            string[] _tempStr = idStr.Split('/');
            for (int i = 0; i < _tempStr.Length; i++)
            {
                if (_tempStr[i] != string.Empty)
                {
                    Card.SkillCardInfo card = temp.Find(delegate(Card.SkillCardInfo P) { return P.id == _tempStr[i]; });
                    pointerCards.Add(card);
                }
            }
        }
        return pointerCards;
    }

    //读取编队的额外卡片信息
    public List<Card.ItemCardInfo> ReadCardGroupItemInfo(int ID)
    {
        // Same lookup again, matching the deck's Item string against ItemsTable rows by NO;
        // unknown IDs add null entries.
        List<Card.ItemCardInfo> pointerCards = new List<Card.ItemCardInfo>();
        List<Card.ItemCardInfo> temp = GetCardItemInfo();
        string idStr = ReadGroupCard(ID, "Item");
        if (idStr != string.Empty)
        {
            string[] _tempStr = idStr.Split('/');
            for (int i = 0; i < _tempStr.Length; i++)
            {
                if (_tempStr[i] != string.Empty)
                {
                    Card.ItemCardInfo card = temp.Find(delegate(Card.ItemCardInfo P) { return P.id == _tempStr[i]; });
                    pointerCards.Add(card);
                }
            }
        }
        return pointerCards;

    }

    //精灵信息
    public Card.SpriteCardInfo ReadCardSpriteInfo(string id)
    {
        Card.SpriteCardInfo sCard = new Card.SpriteCardInfo();

        return sCard;

    }
    //技能信息
    public Card.SkillCardInfo ReadCardSkillInfo(string id)
    {
        Card.SkillCardInfo cSkill = new Card.SkillCardInfo();
        return cSkill;
    }
    //额外卡信息
    public Card.ItemCardInfo ReadCardItemInfo(string id)
    {
        Card.ItemCardInfo cItem = new Card.ItemCardInfo();
        return cItem;
    }
    //从CardInfo数据库读取插入更新精灵卡
    public List<Card.SpriteCardInfo> GetCardSpriteInfo()
    {
        // Reads every SpriteView row into a new card on each call with nothing cached, so each ID
        // lookup built on it pays for a full read.
        List<Card.SpriteCardInfo> all_card = new List<Card.SpriteCardInfo>();
        SQLiteQuery r;
        string s = "SELECT * FROM SpriteView;";
        r = new SQLiteQuery(db, s);
        while (r.Step())
        {
            Card.SpriteCardInfo sCard = new Card.SpriteCardInfo();
            sCard.id = r.GetString("ID");
            sCard.name = r.GetString("name");
            sCard.attr = r.GetInteger("attr");
            sCard.cardGrade = r.GetInteger("cardGrade");
            sCard.exp = r.GetInteger("exp");
            sCard.mp = r.GetInteger("mp");
            sCard.cost = r.GetInteger("cost");
            sCard.originexp = r.GetInteger("originexp");
            // Level is not read from the row but taken as the whole part of the cube root of exp,
            // e.g. exp 30 gives about 3.11 and so level 3, while exp 0 gives level 0.
            sCard.level = (int)Mathf.Pow(1.0f*sCard.exp, 1.0f / 3.0f);
            sCard.hp = r.GetInteger("hp");
            sCard.sp = r.GetInteger("sp");
            sCard.ATK = r.GetInteger("ATK");
            sCard.DEF = r.GetInteger("DEF");
            sCard.specialATK = r.GetInteger("specialATK");
            sCard.specialDEF = r.GetInteger("specialDEF");
            sCard.stature = r.GetString("stature");
            sCard.weight = r.GetString("weight");
            sCard.evolution = r.GetString("evolution");
            sCard.desciption = r.GetString("desciption");
            sCard.active = r.GetInteger("active");
            sCard.quality = r.GetInteger("quality");
            sCard.trackableStr = r.GetString("trackableStr");
            sCard.showflag = r.GetInteger("showflag");
            all_card.Add(sCard);
        }
        r.Release();

        return all_card;

    }
    //技能信息
    public List<Card.SkillCardInfo> GetCardSkillInfo()
    {
        List<Card.SkillCardInfo> all_card = new List<Card.SkillCardInfo>();
        SQLiteQuery r;
        string s = "SELECT * FROM SkillTable;";
        r = new SQLiteQuery(db, s);
        while (r.Step())
        {
            Card.SkillCardInfo cSkill = new Card.SkillCardInfo();
            // Skill IDs come from the NO column, which is what the deck's Skill string refers to;
            // attr is narrowed to a byte before the cast to CardAttr.
            cSkill.id = r.GetString("NO");
            cSkill.attr = (Card.CardAttr)(byte)r.GetInteger("attr");
            cSkill.cost = r.GetInteger("Cost");
            cSkill.has = r.GetInteger("Has");
            cSkill.name = r.GetString("name");
            cSkill.description = r.GetString("description");
            cSkill.mp = r.GetInteger("mp");
            cSkill.cardGrade = r.GetInteger("skillgrade");
            cSkill.power = r.GetInteger("power");
            cSkill.objectto = r.GetString("object");
            cSkill.inspos = r.GetInteger("inspos");
            cSkill.trackableStr = r.GetString("trackableStr");
            cSkill.effect = r.GetInteger("effect");
            all_card.Add(cSkill);
        }
        r.Release();
        return all_card;
    }
    //额外卡信息
    public List<Card.ItemCardInfo> GetCardItemInfo()
    {
        // Reads every ItemsTable row; IDs come from NO, matching the deck's Item string.
        List<Card.ItemCardInfo> all_card = new List<Card.ItemCardInfo>();
        SQLiteQuery r;
        string s = "SELECT * FROM ItemsTable;";
        r = new SQLiteQuery(db, s);
        while (r.Step())
        {
            Card.ItemCardInfo cItem = new Card.ItemCardInfo();
            cItem.id = r.GetString("NO");

            cItem.name = r.GetString("name");
            cItem.description = r.GetString("description");
            cItem.cost = r.GetInteger("cost");
            cItem.has = r.GetInteger("Has");
            cItem.cardGrade = r.GetInteger("cardGrade");
            cItem.ATK = r.GetInteger("ATK");
            cItem.DEF = r.GetInteger("DEF");
            cItem.hp = r.GetInteger("hp");
            cItem.mp = r.GetInteger("mp");
            cItem.trackableStr = r.GetString("trackableStr");
            all_card.Add(cItem);
        }
        r.Release();
        return all_card;
    }
    //将插入更新后的卡片存入数据库
    public void SetCardInfo(CardGroup tempDate, int id)
    {
        // Opens and closes the connection itself, so it must not run while a caller holds the
        // connection open.
        OpenSql(DataBaseName);
        // Each list becomes a string with a slash on both ends, e.g. sprites 3 and 7 give /3/7/
        // and an empty list gives just /; the readers skip the empty pieces this produces.
        string sIdStr = "/";
        string skIdStr = "/";
        string iIdStr = "/";
        for (int i = 0; i < tempDate.spriteCard.Count; i++)
        {
            sIdStr += tempDate.spriteCard[i].id + "/";
        }
        for (int i = 0; i < tempDate.skillCard.Count; i++)
        {
            skIdStr += tempDate.skillCard[i].id + "/";
        }
        for (int i = 0; i < tempDate.itemCard.Count; i++)
        {
            iIdStr += tempDate.itemCard[i].id + "/";
        }

        SQLiteQuery r;
        // id is used here as the row key exactly as given, while ReadGroupCard adds one to its
        // deck index, so callers pass the row ID directly.
        string s = string.Format("update CardGroup set Sprite='{0}',Skill='{1}',Item='{2}'  where id={3}", SqlEscape(sIdStr), SqlEscape(skIdStr), SqlEscape(iIdStr), id);
        r = new SQLiteQuery(db, s);
        r.Step();
        r.Release();

        CloseSql();
    }
    //读取精灵参数
    public void GetSpriteData(string ID, int spriteNo)
    {
        // Needs an open connection. The first Characters row with this ID fills slot spriteNo of
        // FreeFight.GetCharacterData.spriteCard, and here level comes from the stored level column
        // rather than from exp.
        SQLiteQuery r;
        string s = "SELECT * FROM Characters where ID='" + SqlEscape(ID) + "';";
        r = new SQLiteQuery(db, s);
        r.Step();

        FreeFight.GetCharacterData.spriteCard[spriteNo].attr = r.GetInteger("attr");
        FreeFight.GetCharacterData.spriteCard[spriteNo].name = r.GetString("name");
        FreeFight.GetCharacterData.spriteCard[spriteNo].cardGrade = r.GetInteger("cardGrade");
        FreeFight.GetCharacterData.spriteCard[spriteNo].level = r.GetInteger("level");
        FreeFight.GetCharacterData.spriteCard[spriteNo].hp = r.GetInteger("hp");
        FreeFight.GetCharacterData.spriteCard[spriteNo].mp = r.GetInteger("mp");
        FreeFight.GetCharacterData.spriteCard[spriteNo].sp = r.GetInteger("sp");
        FreeFight.GetCharacterData.spriteCard[spriteNo].exp = r.GetInteger("exp");
        FreeFight.GetCharacterData.spriteCard[spriteNo].ATK = r.GetInteger("ATK");
        FreeFight.GetCharacterData.spriteCard[spriteNo].DEF = r.GetInteger("DEF");
        FreeFight.GetCharacterData.spriteCard[spriteNo].specialATK = r.GetInteger("specialATK");
        FreeFight.GetCharacterData.spriteCard[spriteNo].specialDEF = r.GetInteger("specialDEF");
        FreeFight.GetCharacterData.spriteCard[spriteNo].cost = r.GetInteger("cost");
        FreeFight.GetCharacterData.spriteCard[spriteNo].desciption = r.GetString("desciption");

        r.Release();
    }
    //从数据库中读取区域的精灵id
    public List<Card.SpriteCardInfo> GetAreaSpriteDate(int ID)
    {
        // Area rows are 1-based like deck rows, so area 0 reads AreaSprite row 1. Its Sprites
        // string is resolved against SpriteView the same way as a deck, with null entries for
        // unknown IDs.
        List<Card.SpriteCardInfo> allSprite = GetCardSpriteInfo();
        List<Card.SpriteCardInfo> areaSprite = new List<SpriteCardInfo>();
        SQLiteQuery r;
        string idStr = string.Empty;
        string s = "SELECT * FROM AreaSprite where ID=" + (ID + 1) + ";";
        r = new SQLiteQuery(db, s);
        if (r.Step())
        {
            if (r.GetString("Sprites")!= null)
            {
                idStr = r.GetString("Sprites");
                if (idStr != string.Empty)
                {
                    string[] _tempStr = idStr.Split('/');
                    for (int i = 0; i < _tempStr.Length; i++)
                    {
                        if (_tempStr[i] != string.Empty)
                        {
                            Card.SpriteCardInfo sCard = allSprite.Find(delegate(Card.SpriteCardInfo P) { return P.id == _tempStr[i]; });
                            areaSprite.Add(sCard);
                        }
                    }
                }
            }
        }
        r.Release();
        return areaSprite;
    }
    //卡片增加经验
    public void AddSpriteExp(string ID, int exp)
    {
        // The increment happens inside SQL, so the stored exp grows by exp without being read
        // first.
        OpenSql(DataBaseName);
        SQLiteQuery r;
        string s = string.Format("update Characters set exp= exp+{1} where id='{0}'", SqlEscape(ID), exp);
        r = new SQLiteQuery(db, s);
        r.Step();
        r.Release();
        CloseSql();
    }
    //角色增加经验
    public void AddPlayerExp(int exp)
    {
        // Works on PlayerInfo row 1 in three steps: add exp, read back the new total, then
        // recompute Cost from that total.
        OpenSql(DataBaseName);
        SQLiteQuery r;
        string s = string.Format("update PlayerInfo set Exp= Exp+{1} where ID='{0}'", 1, exp);
        r = new SQLiteQuery(db, s);
        r.Step();
        r.Release();
        s = string.Format("select Exp from PlayerInfo where ID='{0}'", 1);
        r = new SQLiteQuery(db, s);
        r.Step();
        exp = r.GetInteger("Exp");
        r.Release();
        // Cost is 20 plus the whole part of a tenth of the cube root of the total. For example, a
        // total of 10000 has a root of about 21.5, which becomes 2.15 after dividing, so Cost is
        // 22; any total under 1000 leaves Cost at 20.
        s = string.Format("update PlayerInfo set Cost= 20+{1} where ID='{0}'", 1, (int)(Mathf.Pow(exp, 1.0f / 3.0f) / 10));
        r = new SQLiteQuery(db, s);
        r.Step();
        r.Release();
        CloseSql();
    }
    //获得编队的光环信息
    public int[] GetAuraInfo(List<Card.SpriteCardInfo> _spriteInfo)
    {
        // Both slots start at 0, and -1 marks no aura. A deck size other than 1, 2 or 3, or a
        // combination with no table row, leaves the zeros in place.
        int[] aura = new int[2];
        OpenSql(DataBaseName);

        switch (_spriteInfo.Count)
        {
            case 1:
                aura[0] = -1;
                aura[1] = -1;
                break;
            case 2:
                // The table is matched on ordered columns, so every ordering of the deck's
                // attributes is tried until one matches a row; two sprites give two orderings to
                // try.
                int[] attr_2 = { _spriteInfo[0].attr, _spriteInfo[1].attr };
                perm.Clear();
                permfind(attr_2, 0, _spriteInfo.Count-1);
                // r and s are declared in this case, but their scope is the whole switch block, so
                // the three-sprite case reuses them.
                SQLiteQuery r;
                string s;
                for (int i = 0; i < perm.Count; i++)
                {
                   
                        s = string.Format("SELECT * FROM twoAura where attr1 = '{0}'and attr2 = '{1}';", GlobleManager.CardAttrName[perm[i].item[0]], GlobleManager.CardAttrName[perm[i].item[1]]);
                        r = new SQLiteQuery(db, s);
                        if (r.Step())
                        {
                            if (r.GetString("Aura") != string.Empty)
                            {
                                // The text Aura in the stored value is replaced by 0 before
                                // parsing, e.g. Aura5 becomes 05 and then 5; an empty value leaves
                                // slot 0 at 0.
                                aura[0] = int.Parse(r.GetString("Aura").Replace("Aura", "0"));
                            }
                            aura[1] = -1;
                            r.Release();
                            // Stops at the first ordering that has a row, so later orderings never
                            // override it.
                            break;
                        }
                        else
                        {
                            r.Release();
                        }
                }
                break;
            case 3:

                // Three sprites give six orderings; attributes a, b and c are tried as abc, acb,
                // bac, bca, cba and cab.
                int[] attr_3 = { _spriteInfo[0].attr, _spriteInfo[1].attr,_spriteInfo[2].attr };
                perm.Clear();
                permfind(attr_3, 0, _spriteInfo.Count-1);

                for (int i = 0; i < perm.Count; i++)
                {

                    s = string.Format("SELECT * FROM threeAura where attr1 = '{0}'and attr2 = '{1}' and attr3 = '{2}';", GlobleManager.CardAttrName[perm[i].item[0]], GlobleManager.CardAttrName[perm[i].item[1]],GlobleManager.CardAttrName[perm[i].item[2]]);
                    r = new SQLiteQuery(db, s);
                if (r.Step())
                    {
                        // Each of the two aura columns is parsed the same way as in the two-sprite
                        // case, with -1 when that column is empty.
                        if (r.GetString("Aura1") != string.Empty)
                        {
                            aura[0] = int.Parse(r.GetString("Aura1").Replace("Aura", "0"));
                        }
                        else
                        {
                            aura[0] = -1;
                        }
                        if (r.GetString("Aura2") != string.Empty)
                        {
                            aura[1] = int.Parse(r.GetString("Aura2").Replace("Aura", "0"));
                        }
                        else
                        {
                            aura[1] = -1;
                        }
                        r.Release();
                        break;
                    }
                    else
                    {
                        r.Release();
                    }
                }
                break;
            
        }
        CloseSql();
        return aura;
    }
    private void swap(ref int a, ref int b)
    {
        int temp = a;
        a = b;
        b = temp;
    }
    /// <summary>
    /// Builds every ordering of list[k..m]: each remaining element is swapped into position k, the
    /// method recurses on k+1, and the swap is undone, so list ends in its original order. When k
    /// passes m, the current list[0..m] is copied into perm. Equal attributes produce repeated
    /// orderings, which only repeat lookups.
    /// </summary>
    private void permfind(int[] list, int k, int m)
    {
        int i;
        if (k > m)
        {
            Perm perm_temp = new Perm();
            for (i = 0; i <= m; i++)
            {
                perm_temp.item.Add(list[i]);
            }
            this.perm.Add(perm_temp);
        }
        else
        {
            for (i = k; i <= m; i++)
            {
                swap(ref list[k], ref list[i]);
                permfind(list, k + 1, m);
                swap(ref list[k], ref list[i]);
            }

        }
    }
    //获得玩家数据
    public void GetPlayerInfo()
    {
        // Needs an open connection; copies PlayerInfo row 1 into GlobleManager.playerinfo and
        // leaves it unchanged when that row is missing.
        SQLiteQuery r;
        string s = string.Format("select * from PlayerInfo  where id='{0}'", 1);
        r = new SQLiteQuery(db, s);
        if (r.Step())
        {
            GlobleManager.playerinfo.ID = r.GetString("PlayerID");
            GlobleManager.playerinfo.pwd = r.GetString("Pwd");
            GlobleManager.playerinfo.headId = r.GetInteger("HeadID");
            GlobleManager.playerinfo.vitality = r.GetInteger("Vitality");
            GlobleManager.playerinfo.cost = r.GetInteger("Cost");
            GlobleManager.playerinfo.soundonoff = r.GetInteger("SoundOnOff");
            GlobleManager.playerinfo.opennum = r.GetInteger("Opennum");
            GlobleManager.playerinfo.strTime = r.GetString("Time");
            GlobleManager.playerinfo.exp = r.GetInteger("Exp");
            GlobleManager.playerinfo.name = r.GetString("Name");
            GlobleManager.playerinfo.FirstGame = r.GetInteger("FirstGame");
            GlobleManager.playerinfo.FirstMenu = r.GetInteger("FirstMenu");
            GlobleManager.playerinfo.FirstAR = r.GetInteger("FirstAR");
            GlobleManager.playerinfo.FirstFreeFight = r.GetInteger("FirstFreeFight");
            GlobleManager.playerinfo.FirstHandBook = r.GetInteger("FirstHandBook");
            GlobleManager.playerinfo.FirstCardGroup = r.GetInteger("FirstCardGroup");
            GlobleManager.playerinfo.FirstStar = r.GetInteger("FirstStar");
            GlobleManager.playerinfo.FirstInfo = r.GetInteger("FirstInfo");
            GlobleManager.playerinfo.UniqueID = r.GetString("UniqueID");
        }
        r.Release();
        
    }
    //获得恢复体力所需时间
    public int  GetDif()
    {
        // Opens and closes the connection itself and measures the time since the stored Time text,
        // which Convert.ToDateTime parses with the current culture.
        TimeSpan ts= new TimeSpan();
        OpenSql(DataBaseName);
        SQLiteQuery r;
        string s = string.Format("select * from PlayerInfo  where id='{0}'", 1);
        r = new SQLiteQuery(db, s);
        if (r.Step())
        {
            ts = DateTime.Now - System.Convert.ToDateTime(r.GetString("Time"));
        }
        r.Release();
        CloseSql();
        // The span's whole minutes, days included, e.g. 1 day 5 min gives 1445;
        // with no row the span stays zero and the result is 0.
        return (int)ts.TotalMinutes;
    }

    public void FunctionCalc()
    {
        string functionName_str = "SQLiteQuery";   //SQLiteQuery类的名称 
        OpenSql(DataBaseName);
        Type type;
        object obj;
        type = System.Type.GetType(functionName_str);  

        string s = string.Format("select * from PlayerInfo  where id='{0}'", 1);
        try
        {
            MethodInfo method = type.GetMethod("");

            object[] parameters = new object[] { db, s };
            obj = Activator.CreateInstance(type, parameters);
            type.GetMethod("Step").Invoke(obj, null);
            GlobleManager.playerinfo.opennum = Convert.ToInt16(type.GetMethod("GetInteger").Invoke(obj, new object[] { "Opennum" }));
            type.GetMethod("Release").Invoke(obj, null);

        }
        catch (Exception e)
        {
            CloseSql();
            throw new Exception(e.Message);
        }
        CloseSql();
    }
    //从相应的表中得到对应ID的相应项数据
    public T GetItemValue<T>(string tableName ,string itemItem , int ID = 1)
    {
        // Opens and closes the connection itself; tableName goes into the SQL as written, and the
        // row is chosen by id.
        OpenSql(DataBaseName);
        SQLiteQuery r;
        object res=new object();
        string s = string.Format("select * from {1} where id='{0}'", ID,tableName);
        r = new SQLiteQuery(db, s);
        if (r.Step())
        {
            res=r.GetItemDate(itemItem);
        }
        r.Release();
        CloseSql();
        try
        {
            // With no row, res is still a bare object, which ChangeType cannot turn into a type
            // such as int, so the catch returns default(T); a failed conversion of a real value
            // ends the same way.
            return (T)System.Convert.ChangeType(res,typeof(T));
        }
        catch
        {
            return default(T);
        }
    }
    //修改数据库中相应ID的下的条目数据
    public void SetItemValue<T>(string tableName,string itemItem,T value,int ID=1)
    {
        // Writes value as quoted text into column itemItem of the row with this id, opening and
        // closing the connection itself; SQLite column affinity decides how that text is stored.
        OpenSql(DataBaseName);
        SQLiteQuery r;
        string s = string.Format("update {3} set {2}='{1}' where id='{0}'",ID,SqlEscape(value),itemItem,tableName);
        r = new SQLiteQuery(db, s);
        r.Step();
        r.Release();
        CloseSql();
    }
    /// <summary>
    /// Same update as SetItemValue but without opening or closing, so several writes can share one
    /// connection that the caller opens first and closes after.
    /// </summary>
    public void SetItemValues<T>(string tableName, string itemItem, T value, int ID = 1)
    {
        SQLiteQuery r;
        string s = string.Format("update {3} set {2}='{1}' where id='{0}'", ID, SqlEscape(value), itemItem, tableName);
        r = new SQLiteQuery(db, s);
        r.Step();
        r.Release();
    }
    //修改等于某一特定值的条目的相应数值
    public void SetItemValue<T>(string tableName, string itemItem, T value,string selectOne,string selectValue)
    {
        // Updates every row whose column selectOne equals selectValue, so one call can change
        // several rows or none.
        OpenSql(DataBaseName);
        SQLiteQuery r;
        string s = string.Format("update {3} set {2}='{1}' where {4}='{0}'", SqlEscape(selectValue), SqlEscape(value), itemItem, tableName,selectOne);
        r = new SQLiteQuery(db, s);
        r.Step();
        r.Release();
        CloseSql();
    }

    public object[] GetItemValue(string tableName, string[] itemItem, int ID = 1)
    {
        // Each requested column fills the matching index; when no row has this id, every entry
        // stays null.
        object[] results = new object[itemItem.Length];
        OpenSql(DataBaseName);
        SQLiteQuery r;
        string s = string.Format("select * from {1} where id='{0}'", ID, tableName);
        r = new SQLiteQuery(db, s);
        if (r.Step())
        {
            for(int i=0;i<itemItem.Length;i++)
            {
                results[i] = r.GetItemDate(itemItem[i]); 
            }
        }
        r.Release();
        CloseSql();
        return results;
    }
    public void SetItemValue(string tableName, string[] itemItem, object[] value, int ID = 1)
    {
        // The length check runs before the connection opens, so a mismatch throws without touching
        // the database.
        if (itemItem.Length != value.Length)
        {
            throw new Exception("the length of item is not equals to the length of value!!!");
        }
        OpenSql(DataBaseName);
        SQLiteQuery r;
        string updateSql = string.Empty;
        for (int i = 0; i < itemItem.Length; i++)
        {
            if(i>0)
            {
                updateSql += ",";
            }
            // Pairs are joined with commas into one SET list, e.g. names a and b with values 1 and
            // 2 give a= '1',b= '2', so all columns change in one statement.
            updateSql += itemItem[i] + "= '" + SqlEscape(value[i]) + "'";
        }
        string s = string.Format("update {2} set {1} where id='{0}'", ID,updateSql, tableName);
        r = new SQLiteQuery(db, s);
        r.Step();
        r.Release();
        CloseSql();
    }
    //更新boss的胜利信息
    public void UpdateBossWinflag(int ID)
    {
        // Adds one to the area index, as GetAreaSpriteDate does, so area 0 marks AreaSprite row 1
        // as won.
        SetItemValue("AreaSprite", "Winflag", 1, ID+1);
    }


    
    //半部分积分
    public int CheckCardActiveCount()
    {

        // Needs an open connection. Every selected flag is 1, so the sum is the count of active
        // sprites plus owned skills plus owned items, e.g. 4, 2 and 1 give 7.
        SQLiteQuery r;
        string s = "SELECT sum(active) from ( SELECT active FROM SpriteView WHERE active=1 UNION ALL SELECT Has as 'active' FROM SkillTable WHERE Has=1 UNION ALL SELECT Has as 'active' FROM ItemsTable WHERE Has=1 ) ";
        r = new SQLiteQuery(db, s);
        r.Step();
        int ts = r.GetInteger("sum(active)");
        r.Release();
        return ts;
        
    }
    //半部分
    public int CheckActiveCardCostMultiLevel()
    {
        // Needs an open connection. Adds cost times level for each active sprite, with level as
        // the whole cube root of exp as in GetCardSpriteInfo, e.g. cost 5 and exp 30 add 15.
        SQLiteQuery r;
        string s =" SELECT cost,exp from SpriteView where active =1";
        r = new SQLiteQuery(db, s);
        int ts = 0;
        while (r.Step())
        {
            ts += r.GetInteger("cost")* (int)Mathf.Pow(r.GetInteger("exp"), 1.0f / 3.0f);
        }
        r.Release();
        return ts;
    }

    public int CheckActiveBossScore()
    {

        // The first query only checks that at least one boss is won. With no wins the sum query is
        // skipped and the score stays 0, instead of reading a sum over no rows, which SQL gives as
        // NULL.
        SQLiteQuery r;
        string s = "SELECT Score from AreaSprite WHERE Winflag=1";
        r = new SQLiteQuery(db, s);
        int ts = 0;
        if (r.Step())
        {
            r.Release();
            s = "SELECT sum(Score) from AreaSprite WHERE Winflag=1";
            r = new SQLiteQuery(db, s);
            if (r.Step())
            {
                 ts = r.GetInteger("sum(Score)");
            }
           
        }
        r.Release();
        return ts;
    }


    public int CheckPlayerLevel()
    {
        // Needs an open connection; the player level is the whole cube root of Exp, the same rule
        // used for cards.
        SQLiteQuery r;
        string s = "SELECT Exp from PlayerInfo WHERE id=1";
        r = new SQLiteQuery(db, s);
        r.Step();
        int ts = (int)Mathf.Pow(r.GetInteger("Exp"), 1.0f / 3.0f);
        r.Release();
        return ts;
    }
    //总积分
    public int CheckPlayerScore()
    {
        // Opens the connection once for all four parts, since none of them opens it, and closes it
        // afterwards; the score is their plain sum.
        OpenSql(DataBaseName);
        int ts= 0;
        ts += CheckCardActiveCount();
        ts += CheckActiveCardCostMultiLevel();
        ts += CheckActiveBossScore();
        ts += CheckPlayerLevel();
        CloseSql();
        return ts;
    }

    public void GetAttrLimit(ref int[,] intlist,int num_i,int num_j)
    {
        // Fills rows of intlist in query order up to num_i, reading columns from Attr_2 onward,
        // e.g. num_j 3 reads Attr_2, Attr_3 and Attr_4. Extra table rows are ignored, and rows
        // beyond the table's size keep their values.
        int i = 0;
        OpenSql(DataBaseName);
        SQLiteQuery r;
        string s = string.Format("select * from AttrLimit");
        r = new SQLiteQuery(db, s);
        while (r.Step())
        {
            if (i < num_i)
            {
                for (int j = 0; j < num_j; j++)
                {
                    intlist[i, j] = r.GetInteger("Attr_" + (j + 2));
                }
                i++;
            }
        }
        r.Release();
        CloseSql();
    }

    public void GetAllCard()
    {
        // Sets every sprite active and every skill and item owned, using three updates on one
        // connection.
        OpenSql(DataBaseName);
        SQLiteQuery r;
        string s = string.Format("update Characters set active=1;");
        r = new SQLiteQuery(db, s);
        r.Step();
        r.Release();
        s = string.Format("update SkillTable set Has=1;");
        r = new SQLiteQuery(db, s);
        r.Step();
        r.Release();
        s = string.Format("update ItemsTable set Has=1;");
        r = new SQLiteQuery(db, s);
        r.Step();
        r.Release();
        CloseSql();
    }

    public bool GetAcitedAllState()
    {
        // Needs an open connection; returns false if any Characters row has active 0, and true for
        // an empty table.
        SQLiteQuery r;
        bool isAllActive = true;
        string s = "Select * from Characters;";
        r = new SQLiteQuery(db, s);
        while (r.Step())
        {
            if (r.GetInteger("active") == 0)
            {
                isAllActive = false;
            }
        }
        r.Release();
        return isAllActive;
    }
}
