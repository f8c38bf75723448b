/*
 * Builds a card group on the AR screen. Each "AddSelectCard" message names a card, which is looked
 * up in the card data loaded from SQL in Start. The card is checked against the duplicate,
 * three-sprite and cost limits, added to a working group and shown as a thumbnail in a grid.
 * Removing a thumbnail reverses the same bookkeeping, and the label at index 0 shows the cost
 * still free. FightOut hands the finished group to CardGroupMgr.currGroup, and SureFunc then loads
 * the next scene through MainMenuUI. Each rejection flashes a warnInfo panel for one second.
 */
using System.Collections;
using System.Collections.Generic;
using Fight;
using UnityEngine;

public class ARCardGroupCtrl : MonoBehaviour
{
    public UILabel[] lableUI;
    public GameObject smallcardItem;
    public Transform UIgrid;

    public UIAtlas SpriteAtlas;
    public UIAtlas SkillAtlas;
    public UIAtlas ItemAtlas;

    /// <summary>
    /// Panels indexed by number: 0 is shown by FightOut, 2 for not enough cost, 3 for no sprite
    /// card, 4 for a fourth sprite card and 5 for a repeated card.
    /// </summary>
    public GameObject[] warnInfo;


    /// <summary>
    /// Counter used only by the Space key in Update to make a new card id on each press.
    /// </summary>
    private int count = 0;
    /// <summary>
    /// Parallel lists: the thumbnail objects in the grid and the ids of the chosen cards; the id
    /// list drives the duplicate check across all three card kinds.
    /// </summary>
    List<GameObject> _selectedSmallItem = new List<GameObject>();
    List<string> _selectedCardNOStr = new List<string>();
    /// <summary>
    /// The group being built; its cardGroupCost is kept as the running sum of the costs of every
    /// card added and not yet removed.
    /// </summary>
    CardGroup _tempGroup = new CardGroup();
    SqlManager _sqlconn = new SqlManager();

    public CardGroup cardDateBase = new CardGroup();
    public CardGroup cardActiveSort = new CardGroup();
    public int cardGroupMaxCost = 20;

    void Start()
    {
        // Frees assets and memory left by the previous scene before the card data is loaded.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        //清空跟踪中的列表（如果有的话）
        DefaultTrackableEventHandler.trackableMarker.Clear();
        // Empties the static tracking lists and the marker count so nothing tracked before this
        // scene is carried in.
        DefaultTrackableEventHandler.trackableShow.Clear();
        GetMaxFramemarkerNumber.currentFramemarkerNumber = 0;

        //编卡界面，卡册信息
        _sqlconn.OpenSql(_sqlconn.DataBaseName);
        // The connection is opened, used for the three queries and closed again, so it stays open
        // only during Start.
        cardDateBase.spriteCard = _sqlconn.GetCardSpriteInfo();
        cardDateBase.skillCard = _sqlconn.GetCardSkillInfo();
        cardDateBase.itemCard = _sqlconn.GetCardItemInfo();
        _sqlconn.CloseSql();
        // Searches in AddSelectCard and OnRemoveSelect go through cardActiveSort, which here is
        // set to the loaded card data.
        cardActiveSort = cardDateBase;

        // The limit comes from the player's stored cost; with nothing chosen yet, the free cost
        // shown equals this limit.
        cardGroupMaxCost = GlobleManager.playerinfo.cost;
        //cost
        lableUI[0].text = cardGroupMaxCost.ToString();

    }

    void OnEnable()
    {
        // Listening only while enabled, and removing the listener in OnDisable, keeps a disabled
        // object from receiving card messages.
        Messenger<SendInfo>.AddListener("AddSelectCard", AddSelectCard);
    }

    void OnDisable()
    {
        Messenger<SendInfo>.RemoveListener("AddSelectCard", AddSelectCard);
    }

    void Update()
    {
        // Each Space press sends a sprite card through the same path as a message: the first press
        // sends id "NO_001", the second "NO_002".
        if (Input.GetKeyDown(KeyCode.Space))
        {
            count++;
            SendInfo Mes1 = new SendInfo();
            Mes1.cardstyle = CardStyle.sprite;
            Mes1.sendString = "NO_00" + count;
            AddSelectCard(Mes1);
        }
    }

    /// <summary>
    /// UI显示卡片
    /// </summary>
    /// <param name="Mes"></param>
    private void AddSelectCard(SendInfo Mes)
    {
        // The duplicate check comes first and covers every kind, so an id already chosen is
        // refused before any cost or count is looked at.
        if (_selectedCardNOStr.Contains(Mes.sendString))
        {
            print("已经选过此卡");
            StartCoroutine(waitforShowWarn(5));
            return;
        }
        switch (Mes.cardstyle)
        {
            case CardStyle.sprite:
                Card.SpriteCardInfo _tempSprite = cardActiveSort.spriteCard.Find(P => P.id == Mes.sendString);
                // The check runs before the add, so a fourth sprite card is refused and a group
                // holds at most three.
                if (_tempGroup.spriteCard.Count >= 3)
                {
                    print("精灵卡不能大于三张");
                    StartCoroutine(waitforShowWarn(4));
                    return;
                }
                // The sum may reach the limit but not pass it: with a limit of 20 and 14 used, a
                // card costing 6 is taken and one costing 7 is refused.
                if (_tempGroup.cardGroupCost + _tempSprite.cost > cardGroupMaxCost)
                {
                    print("cost不足");
                    StartCoroutine(waitforShowWarn(2));
                    return;
                }
                _tempGroup.spriteCard.Add(_tempSprite);
                _tempGroup.cardGroupCost += _tempSprite.cost;
                break;
            case CardStyle.skill:
                Card.SkillCardInfo _tempSkill = cardActiveSort.skillCard.Find(P => P.id == Mes.sendString);
                if (_tempGroup.cardGroupCost + _tempSkill.cost > cardGroupMaxCost)
                {
                    print("cost不足");
                    StartCoroutine(waitforShowWarn(2));
                    return;
                }
                _tempGroup.skillCard.Add(_tempSkill);
                _tempGroup.cardGroupCost += _tempSkill.cost;
                break;
            case CardStyle.item:
                Card.ItemCardInfo _tempItem = cardActiveSort.itemCard.Find(P => P.id == Mes.sendString);
                if (_tempGroup.cardGroupCost + _tempItem.cost > cardGroupMaxCost)
                {
                    print("cost不足");
                    StartCoroutine(waitforShowWarn(2));
                    return;
                }
                _tempGroup.itemCard.Add(_tempItem);
                _tempGroup.cardGroupCost += _tempItem.cost;
                break;
        }

        // The thumbnail is made only after the card passed every check; it is parented to the grid
        // and reset to the grid's local origin and unit scale.
        GameObject _tempCheckBox = (GameObject)Instantiate(smallcardItem);
        _tempCheckBox.transform.parent = UIgrid;
        _tempCheckBox.transform.localPosition = Vector3.zero;
        _tempCheckBox.transform.localScale = Vector3.one;

        // The check box is given the card's kind and id and this object as receiver, so its
        // message can name the card being removed.
        _tempCheckBox.GetComponentInChildren<UICheckboxControlledObjectSendMes>().sendMesStyle = Mes.cardstyle;
        _tempCheckBox.GetComponentInChildren<UICheckboxControlledObjectSendMes>().sendMesString = Mes.sendString;
        _tempCheckBox.GetComponentInChildren<UICheckboxControlledObjectSendMes>().eventReceiver = this.gameObject;

        switch (Mes.cardstyle)
        {
            case CardStyle.sprite:
                _tempCheckBox.GetComponentInChildren<UISprite>().atlas = SpriteAtlas;
                _tempCheckBox.GetComponentInChildren<UISprite>().spriteName = Mes.sendString;
                break;
            case CardStyle.skill:
                _tempCheckBox.GetComponentInChildren<UISprite>().atlas = SkillAtlas;
                // Skill and item thumbnails use their id without the "Seer_" or "Props_" prefix as
                // the sprite name, while sprite cards use the id as it stands.
                _tempCheckBox.GetComponentInChildren<UISprite>().spriteName = Mes.sendString.Replace("Seer_", string.Empty);
                break;
            case CardStyle.item:
                _tempCheckBox.GetComponentInChildren<UISprite>().atlas = ItemAtlas;
                _tempCheckBox.GetComponentInChildren<UISprite>().spriteName = Mes.sendString.Replace("Props_", string.Empty);
                break;
        }

        _selectedSmallItem.Add(_tempCheckBox);
        _selectedCardNOStr.Add(Mes.sendString);
        // Asks the grid to lay out its children again so the new thumbnail takes its place.
        UIgrid.GetComponent<UIGrid>().repositionNow = true;
        // Shows the free cost: with a limit of 20 and cards costing 5 and 9 chosen, the label
        // reads 6.
        lableUI[0].text = (cardGroupMaxCost - _tempGroup.cardGroupCost).ToString(); ;

        showinfo();
    }

    /// <summary>
    /// 手动脚本删除卡片
    /// </summary>
    /// <param name="Mes">编号、卡片小图对象、卡片种类</param>
    private void OnRemoveSelect(SendInfo Mes)
    {
        // Mes.selectOne is the thumbnail to drop; it is taken out of both lists before being
        // destroyed.
        _selectedSmallItem.Remove(Mes.selectOne);
        _selectedCardNOStr.Remove(Mes.sendString);
        Destroy(Mes.selectOne);
        UIgrid.GetComponent<UIGrid>().repositionNow = true;

        switch (Mes.cardstyle)
        {
            case CardStyle.sprite:
                // The card is found again in the loaded data by id, and its cost is subtracted
                // from the running total that AddSelectCard raised.
                Card.SpriteCardInfo _tempSprite = cardActiveSort.spriteCard.Find(P => P.id == Mes.sendString);
                _tempGroup.spriteCard.Remove(_tempSprite);
                _tempGroup.cardGroupCost -= _tempSprite.cost;
                break;
            case CardStyle.skill:
                Card.SkillCardInfo _tempSkill = cardActiveSort.skillCard.Find(P => P.id == Mes.sendString);
                _tempGroup.skillCard.Remove(_tempSkill);
                _tempGroup.cardGroupCost -= _tempSkill.cost;
                break;
            case CardStyle.item:
                Card.ItemCardInfo _tempItem = cardActiveSort.itemCard.Find(P => P.id == Mes.sendString);
                _tempGroup.itemCard.Remove(_tempItem);
                _tempGroup.cardGroupCost -= _tempItem.cost;
                break;
        }
        lableUI[0].text = (cardGroupMaxCost - _tempGroup.cardGroupCost).ToString();
        showinfo();
    }

    /// <summary>
    /// Writes the working group to the log: each sprite card's hp, each skill card's id and
    /// description, and each item card's id and cost.
    /// </summary>
    void showinfo()
    {
        for (int s0 = 0; s0 < _tempGroup.spriteCard.Count; s0++)
        {
            Debug.Log(_tempGroup.spriteCard[s0].hp.ToString());
        }
        for (int s1 = 0; s1 < _tempGroup.skillCard.Count; s1++)
        {
            Debug.Log(_tempGroup.skillCard[s1].id + _tempGroup.skillCard[s1].description);
        }
        for (int s2 = 0; s2 < _tempGroup.itemCard.Count; s2++)
        {
            Debug.Log(_tempGroup.itemCard[s2].id + _tempGroup.itemCard[s2].cost);
        }
    }

    private void FightOut()
    {
        // A group needs at least one sprite card to be handed on; without one, panel 3 is flashed
        // instead.
        if (_tempGroup.spriteCard.Count >= 1)
        {
            CardGroupMgr.currGroup = _tempGroup;
            warnInfo[0].SetActive(true);
        }
        else
        {
            StartCoroutine(waitforShowWarn(3));
        }
    }

    /// <summary>
    /// Shows panel num for one second, then hides it again; it runs as a coroutine so the caller is
    /// not held up.
    /// </summary>
    IEnumerator waitforShowWarn(int num)
    {
        warnInfo[num].SetActive(true);
        yield return new WaitForSeconds(1);
        warnInfo[num].SetActive(false);
    }

    private void SureFunc(int num)
    {
        // 0 loads the level named by MainMenuUI.loadSence with "FighterAR" recorded in loadName, 1
        // does the same with "MainMenu", and 2 goes to UnARmode.
        switch (num)
        {
            case 0:
                MainMenuUI.loadName = "FighterAR";
                Application.LoadLevel(MainMenuUI.loadSence);
                break;
            case 1:
                MainMenuUI.loadName = "MainMenu";
                Application.LoadLevel(MainMenuUI.loadSence);
                break;
            case 2:
                UnARmode();
                break;
        }
    }

    private void CancelFunc(int num)
    {
        warnInfo[num].SetActive(false);
    }

    private void ShowOKCancel(int num)
    {
        warnInfo[num].SetActive(true);
    }

    private void UnARmode()
    {
        // Clearing this static flag makes CardGroupCtrl start in the mode that hides empty slots
        // and shows the fight buttons.
        CardGroupCtrl.showNullCardGroup = false;
        MainMenuUI.loadName = "CardGroup";
        Application.LoadLevel(MainMenuUI.loadSence);
    }
}
