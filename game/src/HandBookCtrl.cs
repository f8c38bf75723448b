/*
 * Builds a three-tab card catalogue from the local database and shows a detail panel for the card
 * that is clicked. Awake reads the sprite, skill and item card lists through SqlManager, sorts
 * owned or active cards to the front, and instantiates one cardItemCheck under the matching tab's
 * list for each card. Each button is wired to send its card kind and id back to this object.
 * showcardinfo later resolves that id against the same sorted lists to fill one of three info
 * panels. SetTabNum shows one list at a time by moving the lists along z, and the purchase
 * handlers toggle the BuyedWarn objects.
 */
using UnityEngine;
using System;
using Fight;
using Card;
public class HandBookCtrl : MonoBehaviour {

    /// <summary>
    /// Atlas pairs for each card kind: the Active atlas is used for owned or active cards and for
    /// every detail picture, and the UnActive atlas is used for the other grid entries.
    /// </summary>
    public UIAtlas spriteActive;
    public UIAtlas spriteUnActive;
    public UIAtlas SkillActive;
    public UIAtlas SkillUnActive;
    public UIAtlas ItemActive;
    public UIAtlas ItemUnActive;

    //用于显示的列表
    public CardGroup cardDateBase = new CardGroup();
    public CardGroup cardActiveSort = new CardGroup();

    private SqlManager _sqlconn = new SqlManager();

    /// <summary>
    /// This is the tab shown first. Valid values are 0 to 2, which index both tabBtn and
    /// tabListParent.
    /// </summary>
    public int tabNum = 0;
    public GameObject[] tabBtn;
    private int _lastTabNum;

    public GameObject cardItemCheck;
    //UL载入
    public Transform[] tabListParent;

    /// <summary>
    /// The detail panels are indexed in the order showcardinfo uses: 0 for sprite, 1 for skill and
    /// 2 for item.
    /// </summary>
    public GameObject[] showInfo;

    /// <summary>
    /// OnBuyed shows BuyedWarn[0] together with BuyedWarn[1], and every OnCancel call hides
    /// BuyedWarn[0].
    /// </summary>
    public GameObject[] BuyedWarn;
    public GameObject BuyedBtn;
    private void Awake() 
    {

        // Frees leftover assets and memory before the card grids are instantiated.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        // Seeding _lastTabNum with tabNum makes SetTabNum restore and then press the same tab, so
        // no other tab is touched at start-up.
        _lastTabNum = tabNum;
        SetTabNum(_lastTabNum);

        _sqlconn.OpenSql(_sqlconn.DataBaseName);
        cardDateBase.spriteCard = _sqlconn.GetCardSpriteInfo();
        cardDateBase.skillCard = _sqlconn.GetCardSkillInfo();
        cardDateBase.itemCard = _sqlconn.GetCardItemInfo();

        // BuyedBtn is hidden when the database reports that everything is activated.
        if (_sqlconn.GetAcitedAllState())
            BuyedBtn.SetActive(false);

        _sqlconn.CloseSql();

        // Both fields now share the same card lists, so the sorts below also reorder cardDateBase.
        cardActiveSort = cardDateBase;

        // The descending comparison puts flag 1 ahead of 0; for example, active values 0,1,0
        // become 1,0,0. List.Sort is not stable, so cards with equal flags may change their
        // relative order.
        cardActiveSort.spriteCard.Sort((A, B) => { return B.active.CompareTo(A.active); });
        cardActiveSort.skillCard.Sort((A, B) => { return B.has.CompareTo(A.has); });
        cardActiveSort.itemCard.Sort((A, B) => { return B.has.CompareTo(A.has); });


        for (int i = 0; i < cardActiveSort.spriteCard.Count; i++)
        {
            if (cardActiveSort.spriteCard[i].showflag == 0)
                continue;
            var go = (GameObject)Instantiate(cardItemCheck);
            go.transform.parent = tabListParent[0];
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            // The button carries the card kind and id back to this object, and showcardinfo uses
            // both to pick the list and the entry.
            go.GetComponentInChildren<UIButtonMessageWithStruct>().cardstyle = CardStyle.sprite;
            go.GetComponentInChildren<UIButtonMessageWithStruct>().sendString = cardActiveSort.spriteCard[i].id;
            go.GetComponentInChildren<UIButtonMessageWithStruct>().target = gameObject;
            go.GetComponent<UIButtonSound>().volume = GlobleManager.playerinfo.soundonoff;
            // Only active sprites get the level badge and text. Inactive sprites keep the badge
            // state of the cardItemCheck prefab.
            if (cardActiveSort.spriteCard[i].active == 1)
            {

                go.GetComponentInChildren<UISprite>().atlas = spriteActive;
                go.GetComponentInChildren<UISprite>().spriteName = cardActiveSort.spriteCard[i].id;
                go.GetComponent<CardLV>().LVsprite.gameObject.SetActive(true);
                go.GetComponent<CardLV>().LVlabel.gameObject.SetActive(true);
                go.GetComponent<CardLV>().LVlabel.text = cardActiveSort.spriteCard[i].level.ToString();
            }
            else
            {
                go.GetComponentInChildren<UISprite>().atlas = spriteUnActive;
                go.GetComponentInChildren<UISprite>().spriteName = cardActiveSort.spriteCard[i].id;
            }
            // This flags the UIGrid to lay out its children again. Because it is set for each
            // card, the flag is still set after the loop.
            tabListParent[0].GetComponent<UIGrid>().repositionNow = true;
        }

        for (int i = 0; i < cardActiveSort.skillCard.Count; i++)
        {
            // Skill cards whose attr is CardAttr.Machine get no grid entry.
            if (cardActiveSort.skillCard[i].attr == CardAttr.Machine)
                continue;
            var go = (GameObject)Instantiate(cardItemCheck);
            go.transform.parent = tabListParent[1];
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.GetComponentInChildren<UIButtonMessageWithStruct>().cardstyle = CardStyle.skill;
            go.GetComponentInChildren<UIButtonMessageWithStruct>().sendString = cardActiveSort.skillCard[i].id;
            go.GetComponentInChildren<UIButtonMessageWithStruct>().target = gameObject;
            go.GetComponent<UIButtonSound>().volume = GlobleManager.playerinfo.soundonoff;
            if (cardActiveSort.skillCard[i].has == 1)
            {

                go.GetComponentInChildren<UISprite>().atlas = SkillActive;
                // The sprite name is the id with Seer_ removed, so id Seer_X uses sprite X.
                // Replace removes every occurrence of the text, not just a leading one.
                go.GetComponentInChildren<UISprite>().spriteName = cardActiveSort.skillCard[i].id.Replace("Seer_", string.Empty);
            }
            else
            {
                go.GetComponentInChildren<UISprite>().atlas = SkillUnActive;
                go.GetComponentInChildren<UISprite>().spriteName = cardActiveSort.skillCard[i].id.Replace("Seer_", string.Empty);
            }
            tabListParent[1].GetComponent<UIGrid>().repositionNow = true;
        }

        for (int i = 0; i < cardActiveSort.itemCard.Count; i++)
        {
            var go = (GameObject)Instantiate(cardItemCheck);
            go.transform.parent = tabListParent[2];
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.GetComponentInChildren<UIButtonMessageWithStruct>().cardstyle = CardStyle.item;
            go.GetComponentInChildren<UIButtonMessageWithStruct>().sendString = cardActiveSort.itemCard[i].id;
            go.GetComponentInChildren<UIButtonMessageWithStruct>().target = gameObject;
            go.GetComponent<UIButtonSound>().volume = GlobleManager.playerinfo.soundonoff;
            if (cardActiveSort.itemCard[i].has == 1)
            {
                go.GetComponentInChildren<UISprite>().atlas = ItemActive;
                // Item sprite names drop Props_ in the same way that skill ids drop Seer_.
                go.GetComponentInChildren<UISprite>().spriteName = cardActiveSort.itemCard[i].id.Replace("Props_", string.Empty);

            }
            else
            {
                go.GetComponentInChildren<UISprite>().atlas = ItemUnActive;
                go.GetComponentInChildren<UISprite>().spriteName = cardActiveSort.itemCard[i].id.Replace("Props_", string.Empty);
            }
            tabListParent[2].GetComponent<UIGrid>().repositionNow = true;
        }

        // Every list is pushed back to z -1200 and only the current tab's list is brought forward
        // to z -7.6. SetTabNum uses the same two positions when switching tabs.
        foreach (var go in tabListParent)
        {
            go.localPosition = new Vector3(-395.0f, 108.6f, -1200.0f);
        }

        tabListParent[tabNum].localPosition = new Vector3(-395.0f, 108.6f, -7.6f);

    }

#region 标签选择
    /// <summary>
    /// Restores the previously pressed tab by enabling its collider and button and resetting its
    /// sprite, moves its list back, and brings list num forward. It then marks tab num as pressed
    /// by disabling its input and appending 按下 to its sprite name. For example, going from tab 0
    /// with num 1 re-enables tab 0, moves list 0 to z -1200 and list 1 to z -7.6, sets _lastTabNum
    /// to 1, and gives tab 1 the sprite 招式按下. A num outside 0 to 2 leaves _lastTabNum unchanged, so
    /// the old tab is pressed again.
    /// </summary>
    private void SetTabNum(int num)
    {
        tabBtn[_lastTabNum].GetComponent<BoxCollider>().enabled = true;
        tabBtn[_lastTabNum].GetComponent<UIImageButton>().enabled = true;
        tabBtn[_lastTabNum].GetComponentInChildren<UISprite>().spriteName = CheckTabStr(_lastTabNum);


        switch (num)
        {
            case 0:
                tabListParent[_lastTabNum].localPosition = new Vector3(-395.0f, 108.6f, -1200.0f);
                tabListParent[0].localPosition = new Vector3(-395.0f, 108.6f, -7.6f);
                _lastTabNum = 0;
                break;
            case 1:
                tabListParent[_lastTabNum].localPosition = new Vector3(-395.0f, 108.6f, -1200.0f);
                tabListParent[1].localPosition = new Vector3(-395.0f, 108.6f, -7.6f);
                _lastTabNum = 1;
                break;
            case 2:
                tabListParent[_lastTabNum].localPosition = new Vector3(-395.0f, 108.6f, -1200.0f);
                tabListParent[2].localPosition = new Vector3(-395.0f, 108.6f, -7.6f);
                _lastTabNum = 2;
                break;
        }

        tabBtn[_lastTabNum].GetComponent<BoxCollider>().enabled = false;
        tabBtn[_lastTabNum].GetComponent<UIImageButton>().enabled = false;
        tabBtn[_lastTabNum].GetComponentInChildren<UISprite>().spriteName = CheckTabStr(_lastTabNum) + "按下";

    }
    /// <summary>
    /// Gives the base sprite name for each tab button. Any other index returns an empty string.
    /// </summary>
    private string CheckTabStr(int num)
    {
        switch (num)
        {
            case 0:
                return "精灵";
            case 1:
                return "招式";
            case 2:
                return "道具";
            default:
                return string.Empty;
        }
    }
    #endregion

#region 界面返回
    /// <summary>
    /// The target name must be stored in MainMenuUI.loadName before the scene named by
    /// MainMenuUI.loadSence is loaded.
    /// </summary>
    private void BackToMainMenu()
    {
        MainMenuUI.loadName = "MainMenu";
        Application.LoadLevel(MainMenuUI.loadSence);
    }
    #endregion


    /// <summary>
    /// Maps cardGrade 0 to 4 to a grade prefix. Other values give an empty string, so the panel
    /// shows only the kind suffix.
    /// </summary>
    public string GetCardGradeName(int num)
    {
        switch (num)
        {
            case 0:
                return "默认";
            case 1:
                return "初级";
            case 2:
                return "中级";
            case 3:
                return "高级";
            case 4:
                return "超级";
            default:
                return string.Empty;
        }
    }
    /// <summary>
    /// Mes.cardstyle picks the list and the panel, and Mes.sendString is the id set on the button
    /// in Awake. Find returns the first card in the list with that id.
    /// </summary>
    private void showcardinfo(SendInfo Mes)
        {

        Card.SpriteCardInfo info;
        ShowSpriteCardInfo tmpinfo;//储存要显示的结构
        int tmp;
            Card.SkillCardInfo info2;
            ShowSkillCardInfo tmpinfo2;
            Card.ItemCardInfo info3;
            ShowItemCardInfo tmpinfo3;
            int tmp4;
            switch (Mes.cardstyle)
        {
            case CardStyle.sprite:
               info = cardActiveSort.spriteCard.Find(P => P.id == Mes.sendString);
               tmpinfo = showInfo[0].GetComponent<ShowSpriteCardInfo>();
               tmpinfo.name.text = info.name;
               tmpinfo.grade.text = GetCardGradeName(info.cardGrade) + "精灵";
               tmpinfo.description.text = info.desciption;

               tmpinfo.level.text = info.level.ToString();
            
               // The displayed stat is ((base*2 + quality + 63) * level / 100 + 10 + level) * 10,
               // truncated. Multiplying by 1.0f makes the division floating point, so fractions
               // survive until the final cast. For example, hp 50, quality 10 and level 20 give
               // 173*20 = 3460, /100 = 34.6, +10+20 = 64.6, and *10 = 646.
               tmpinfo.hp.text = (int)(((info.hp * 2 + info.quality + 63) * info.level * 1.0f / 100 + 10 + info.level) * 10)
                   + string.Empty;
               // The other five stats use the same base term but add 5 instead of 10 + level. For
               // example, ATK 40, quality 10 and level 20 give 153*20/100 = 30.6, +5 = 35.6, shown
               // as 356.
               tmpinfo.sp.text = (int)(((info.sp * 2 + info.quality + 63) * info.level * 1.0f / 100 + 5) * 10) + string.Empty;
               tmpinfo.atk.text = (int)(((info.ATK * 2 + info.quality + 63) * info.level * 1.0f / 100 + 5) * 10) + string.Empty;
               tmpinfo.def.text = (int)(((info.DEF * 2 + info.quality + 63) * info.level * 1.0f / 100 + 5) * 10) + string.Empty;
               tmpinfo.satk.text = (int)(((info.specialATK * 2 + info.quality + 63) * info.level * 1.0f / 100 + 5) * 10) + string.Empty;
               tmpinfo.sdef.text = (int)(((info.specialDEF * 2 + info.quality + 63) * info.level * 1.0f / 100 + 5) * 10) + string.Empty;
                tmpinfo.mp.text = info.mp.ToString();
                tmpinfo.attr.spriteName = "attr_" + info.attr.ToString();
                // The detail picture always uses the active atlas, even for cards drawn from the
                // unactive atlas in the grid.
                tmpinfo.cardPic.GetComponent<UISprite>().atlas = spriteActive;
               tmpinfo.cardPic.GetComponent<UISprite>().spriteName = info.id;
                
               // Lights the first cost pips out of five: cost 3 shows pips 0 to 2 and hides 3 and
               // 4. A cost of 0 or less hides all pips, and 5 or more shows all of them. Each
               // panel's cost array needs at least five entries.
               for (tmp = 0; tmp < 5; tmp++)
               {
                   if (tmp < info.cost)

                       tmpinfo.cost[tmp].gameObject.SetActive(true);
                   else
                       tmpinfo.cost[tmp].gameObject.SetActive(false);
               }
               showInfo[0].SetActive(true);
               break;
            case CardStyle.skill:
                info2 = cardActiveSort.skillCard.Find(P => P.id == Mes.sendString);
                tmpinfo2 = showInfo[1].GetComponent<ShowSkillCardInfo>();
                tmpinfo2.name.text = info2.name;
                tmpinfo2.grade.text = GetCardGradeName(info2.cardGrade) + "招式";
                tmpinfo2.description.text = info2.description;
               
                tmpinfo2.power.text = info2.power.ToString();
              
                // The skill attribute sprite uses the numeric value of attr cast to byte, which
                // gives names such as attr_3.
                tmpinfo2.attr.spriteName = "attr_" + (byte)(info2.attr);
               tmpinfo2.mp.text = info2.mp.ToString();
               tmpinfo2.cardPic.GetComponent<UISprite>().atlas = SkillActive;
               tmpinfo2.cardPic.GetComponent<UISprite>().spriteName = info2.id.Replace("Seer_", string.Empty);


               for (tmp = 0; tmp < 5; tmp++)
               {
                   if (tmp < info2.cost)

                       tmpinfo2.cost[tmp].gameObject.SetActive(true);
                   else
                       tmpinfo2.cost[tmp].gameObject.SetActive(false);
               }
               showInfo[1].SetActive(true);
                break;
            case CardStyle.item:
                    info3 = cardActiveSort.itemCard.Find(P => P.id == Mes.sendString);
                    tmpinfo3 = showInfo[2].GetComponent<ShowItemCardInfo>();
                    tmpinfo3.name.text = info3.name;
                    tmpinfo3.grade.text = GetCardGradeName(info3.cardGrade) + "道具";
                    tmpinfo3.description.text = info3.description;
                    tmpinfo3.cardPic.GetComponent<UISprite>().atlas = ItemActive;
                    tmpinfo3.cardPic.GetComponent<UISprite>().spriteName = info3.id.Replace("Props_", string.Empty);

                    
                    for (tmp4 = 0; tmp4 < 5; tmp4++)
                    {
                        if (tmp4 < info3.cost)

                            tmpinfo3.cost[tmp4].gameObject.SetActive(true);
                        else
                            tmpinfo3.cost[tmp4].gameObject.SetActive(false);
                    }
                    showInfo[2].SetActive(true);
                    break;
        }
    }
void CloseShowInfo()
    {
        foreach (var go in showInfo)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// With num 1, the handler shows BuyedWarn 0 and 1. With num 0 or any other value, it does
    /// nothing.
    /// </summary>
    void OnBuyed(int num)
    {

        switch (num)
        {
            case 0:
                break;
            case 1:
                BuyedWarn[0].SetActive(true);
                BuyedWarn[1].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Always hides BuyedWarn[0] and BuyedWarn[num], so num must be a valid index into the array.
    /// With num 3, it also re-enters HandBook through the same loader path that BackToMainMenu
    /// uses.
    /// </summary>
    void OnCancel(int num)
    {
        BuyedWarn[0].SetActive(false);
        BuyedWarn[num].SetActive(false);

        switch (num)
        {
            case 3:
                MainMenuUI.loadName = "HandBook";
                Application.LoadLevel(MainMenuUI.loadSence);
                break;
        }
    }
}
