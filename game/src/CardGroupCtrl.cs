/*
 * Lists the stored card groups, one slot for each of CardGroupMgr.GROUP_NUM, and lets the player
 * open, add or delete them. The static showNullCardGroup flag picks the mode. When it is true,
 * empty slots get an add button and filled slots a delete check box. When it is false, only filled
 * slots are drawn, the showBtnFight objects are shown and the other return handler is enabled.
 * Opening or adding passes the slot index to the SelectCard component on this object, and deleting
 * clears the slot in memory, redraws the list and writes the empty group to SQL.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Fight;

public class CardGroupCtrl : MonoBehaviour 
{
    public GameObject[] showBtnFight;
    public GameObject[] hideBtnFight;


    public GameObject cardGroupView;
    public GameObject cardSelectView;

    public GameObject cardShowView;
    public GameObject delWarn;
    public GameObject[] cardGroupList;
    public GameObject[] delCardGroup;

    public Transform gridUI;
    public Transform cardGridUI;

    public GameObject cardItemCheck;
    public GameObject cardGroupItem;
    /// <summary>
    /// Static so that it keeps its value across scene loads; ARCardGroupCtrl.UnARmode sets it to
    /// false before loading this screen.
    /// </summary>
    public static bool showNullCardGroup = true;

    public GameObject returnBtn ;

    /// <summary>
    /// SelectCard on the same object; it receives the chosen slot index and supplies the skill and
    /// item atlases and the warning coroutine.
    /// </summary>
    SelectCard _selCard;
    List<GameObject> _cardShowList = new List<GameObject>();
    List<GameObject> _showList = new List<GameObject>();
    SqlManager _sqlconn = new SqlManager();

    void Awake()
    {
        // Fetched before UpdateShowGroup, which runs next and builds the slot list.
        _selCard = GetComponent<SelectCard>();
        UpdateShowGroup();
        foreach (var per in showBtnFight)
        {
            if (showNullCardGroup)
            {
                per.SetActive(false);
            }
            else
            {
                per.SetActive(true);
            }
        }
        foreach (var per in hideBtnFight)
        {
            if (showNullCardGroup)
            {
                per.SetActive(true);
            }
            else
            {
                per.SetActive(false);
            }
        }
        // Only one of the return button's two message components is enabled, so which one sends
        // depends on the mode.
        if (!showNullCardGroup)
        {
            returnBtn.GetComponent<UIButtonMessage>().enabled = false;
            returnBtn.GetComponent<UIButtonMessageWithInt>().enabled = true;
        }
        else
        {
            returnBtn.GetComponent<UIButtonMessage>().enabled = true;
            returnBtn.GetComponent<UIButtonMessageWithInt>().enabled = false;
        }
    }

    /// <summary>
    /// Slot picked for deletion; it starts at -1 and is set by OnDelCardGroupWarn, which must run
    /// before OnDelCardGroup.
    /// </summary>
    int delCardGroupNum = -1;
    public void UpdateShowGroup()
    {
        GameObject _tempGrid = null;
        // Removes the items drawn by the previous call before the list is built again.
        foreach (GameObject per in _cardShowList)
        {
            Destroy(per);
        }
        _cardShowList.Clear();
        for (int i = 0; i < CardGroupMgr.GROUP_NUM; i++)
        {
            // A slot counts as filled when any of its three card lists is non-empty.
            if (CardGroupMgr.group[i].spriteCard.Count != 0 || CardGroupMgr.group[i].skillCard.Count != 0 || CardGroupMgr.group[i].itemCard.Count != 0)
            {
                _tempGrid = (GameObject)Instantiate(cardGroupItem);
                _tempGrid.transform.parent = cardGridUI;
                _tempGrid.transform.localScale = Vector3.one;

                _tempGrid.GetComponentInChildren<UISprite>().spriteName = "卡组";
                _tempGrid.GetComponentInChildren<UIButtonMessageWithInt>().functionName = "OnShowCardGroup";
                _tempGrid.GetComponentInChildren<UIButtonMessageWithInt>().sendInt = i;
                _tempGrid.GetComponentInChildren<UIButtonMessageWithInt>().target = this.gameObject;

                if (showNullCardGroup)
                {
                    // In this mode a filled slot also shows its check box, which sends the same
                    // slot index back to this object.
                    _tempGrid.GetComponentInChildren<UIButtonMessageWithInt>().checkBox.SetActive(true);
                    _tempGrid.GetComponentInChildren<UIButtonMessageWithInt>().checkBox.GetComponentInChildren<UIButtonMessageWithInt>().sendInt = i;
                    _tempGrid.GetComponentInChildren<UIButtonMessageWithInt>().checkBox.GetComponentInChildren<UIButtonMessageWithInt>().target = this.gameObject;
                    _cardShowList.Add(_tempGrid);
                }

            }
            else
            {
                if (showNullCardGroup)
                {
                    _tempGrid = (GameObject)Instantiate(cardGroupItem);
                    _tempGrid.transform.parent = cardGridUI;
                    _tempGrid.transform.localScale = Vector3.one;

                    _tempGrid.GetComponentInChildren<UISprite>().spriteName = "空白添加";
                    _tempGrid.GetComponentInChildren<UIButtonMessageWithInt>().functionName = "OnAddCardGroup";
                    _tempGrid.GetComponentInChildren<UIButtonMessageWithInt>().sendInt = i;
                    _tempGrid.GetComponentInChildren<UIButtonMessageWithInt>().target = this.gameObject;
                    _cardShowList.Add(_tempGrid);
                }
            }
            // The sound step runs only once some item has been created; each item's button sounds
            // take the player's sound setting as their volume.
            if (_tempGrid == null) continue;
            UIButtonSound[] listsound = _tempGrid.GetComponentsInChildren<UIButtonSound>();
            foreach (UIButtonSound per in listsound)
            {
                per.volume = GlobleManager.playerinfo.soundonoff;
            }
        }
        cardGridUI.GetComponent<UIGrid>().repositionNow = true;
        // Destroy takes effect at the end of the frame, so the grid is asked to lay out again 0.02
        // seconds later, once the old items are gone.
        Invoke("delayforupdate", 0.02f);
    }

    private void delayforupdate()
    {
        cardGridUI.GetComponent<UIGrid>().repositionNow = true;
    }

    private void BackToMenu()
    {

    }

    private void OnShowCardGroup(int num)
    {
        _selCard.cardGroupNum = num;
        // The list view is moved 1500 units off to the left rather than disabled, and the detail
        // view is turned on.
        cardGroupView.transform.localPosition = new Vector3(-1500, 0, 0);
        cardShowView.SetActive(true);
        GameObject temp;
        // Sprite cards keep the atlas of the item prefab and show their level; skill and item
        // cards switch to the atlases from SelectCard and drop the "Seer_" or "Props_" prefix from
        // the sprite name.
        for (int i = 0; i < CardGroupMgr.group[num].spriteCard.Count; i++)
        {
            //创建物件
            temp = (GameObject)Instantiate(cardItemCheck);
            temp.transform.parent = gridUI;
            temp.transform.localScale = Vector3.one;
            temp.transform.localPosition = Vector3.zero;
            temp.GetComponentInChildren<UISprite>().spriteName = CardGroupMgr.group[num].spriteCard[i].id;
            temp.GetComponent<CardLV>().LVsprite.gameObject.SetActive(true);
            temp.GetComponent<CardLV>().LVlabel.gameObject.SetActive(true);
            temp.GetComponent<CardLV>().LVlabel.text = CardGroupMgr.group[num].spriteCard[i].level.ToString();
            _showList.Add(temp);
        }
        for (int j = 0; j < CardGroupMgr.group[num].skillCard.Count; j++)
        {
            temp = (GameObject)Instantiate(cardItemCheck);
            temp.transform.parent = gridUI;
            temp.transform.localScale = Vector3.one;
            temp.transform.localPosition = Vector3.zero;
            temp.GetComponentInChildren<UISprite>().atlas = _selCard.SkillAtlas;
            temp.GetComponentInChildren<UISprite>().spriteName = CardGroupMgr.group[num].skillCard[j].id.Replace("Seer_", string.Empty);
            _showList.Add(temp);
        }
        for (int k = 0; k < CardGroupMgr.group[num].itemCard.Count; k++)
        {
            temp = (GameObject)Instantiate(cardItemCheck);
            temp.transform.parent = gridUI;
            temp.transform.localScale = Vector3.one;
            temp.transform.localPosition = Vector3.zero;
            temp.GetComponentInChildren<UISprite>().atlas = _selCard.ItemAtlas;
            temp.GetComponentInChildren<UISprite>().spriteName = CardGroupMgr.group[num].itemCard[k].id.Replace("Props_", string.Empty);
            _showList.Add(temp);
        }
        gridUI.GetComponent<UIGrid>().repositionNow = true;
    }

    private void OnAddSelectCard()
    {
        _selCard.ClearTempGroup();
        cardGroupView.transform.localPosition = new Vector3(-1500, 0, 0);
        cardSelectView.transform.localPosition = Vector3.zero;
    }

    private void OnAddCardGroup(int num)
    {
        _selCard.cardGroupNum = num;
        // Both entry points clear SelectCard's working group; only OnAddCardGroup also sets the
        // slot index.
        _selCard.ClearTempGroup();
        cardGroupView.transform.localPosition = new Vector3(-1500, 0, 0);
        cardSelectView.transform.localPosition = Vector3.zero;
    }

    private void OnDelCardGroupWarn(int num)
    {
        delCardGroupNum = num;
        delWarn.SetActive(true);
    }

    private void OnDelCardGroup()
    {
        StartCoroutine(DelCardGroupSqlDate());
    }
    IEnumerator DelCardGroupSqlDate()
    {
        CardGroup _tempGroup = new CardGroup();
        // The slot is replaced by a new empty group, so the redraw right after it treats the slot
        // as empty.
        CardGroupMgr.group[delCardGroupNum] = _tempGroup;
        UpdateShowGroup();
        // Stored rows are counted from one while slots are counted from zero, so slot 0 is written
        // as 1.
        _sqlconn.SetCardInfo(_tempGroup, (delCardGroupNum + 1));
        yield return null;
    }

    private void OnOK()
    {
        // Deletes the chosen slot, hides the dialog, then flashes SelectCard's panel 9.
        OnDelCardGroup();
        OnCancel();
        StartCoroutine(_selCard.waitforShowWarn(9));
    }

    private void OnCancel()
    {
        delWarn.SetActive(false);
    }

    private void CloseShowView()
    {
        // Brings the list view back to the origin and destroys every detail item made by
        // OnShowCardGroup.
        cardGroupView.transform.localPosition = Vector3.zero;

        foreach (GameObject per in _showList)
        {
            Destroy(per);
        }
        _showList.Clear();
        cardShowView.SetActive(false);
    }
}
