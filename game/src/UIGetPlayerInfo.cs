/*
 * Fills a profile panel from the shared GlobleManager.playerinfo and lets the player change the
 * name and the avatar. OnEnable is the one refresh routine: it writes every label, slider and
 * avatar sprite, and both ModifyName and UpdateIcon call it again after saving to the PlayerInfo
 * table through SqlManager. The avatar picker is built on the first open and reused afterwards,
 * with IconIndex holding the pending choice until UpdateIcon commits it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIgetplayerinfo : MonoBehaviour {
    public UILabel playName;
    public UILabel playExp;
    public UILabel playLevel;
    public UILabel playCost;
    public UILabel playVitality;

    public UILabel playNameInput;
    public UIImageButton sure;

    public UIImageButton[] playIcon;

    public GameObject ModifyShow;
    public GameObject ModifyIcon;
    public UISlider ExpSlider;
    public UISlider Vitalily;

    public GameObject IconItem;
    public GameObject UIGrid;
    Vector3 _oldUIGridPos;

    /// <summary>
    /// Pending avatar choice, set by SetIconIndex; each open of the picker starts it at the current
    /// headId.
    /// </summary>
    int IconIndex = -1;

    List<GameObject> IconList = new List<GameObject>();

    SqlManager _sqlconl = new SqlManager();

    void OnEnable() {
        playName.text = GlobleManager.playerinfo.name;

        // Level is the floor of the cube root of exp, so level n covers exp from n³ up to (n+1)³;
        // for example, exp 100 gives level 4.
        int temp = Mathf.FloorToInt(Mathf.Pow(GlobleManager.playerinfo.exp, 1.0f / 3.0f));
        playLevel.text = "Lv:" + temp;
        // Only an exp of exactly 27000, the cube of 30, takes the full-bar branch with a fixed
        // label.
        if (GlobleManager.playerinfo.exp == 27000) {
            playExp.text = "满级";
            ExpSlider.sliderValue = 1.0f;
        } else {
            // Progress is counted within the current level: exp 100 at level 4 gives 100-64 = 36
            // over 125-64 = 61, and the slider gets 36/61, about 0.59.
            playExp.text = (GlobleManager.playerinfo.exp - Mathf.Pow(temp, 3)).ToString() +
                        "/" +
                        (Mathf.Pow((temp + 1), 3) - Mathf.Pow(temp, 3)).ToString();
            ExpSlider.sliderValue = (GlobleManager.playerinfo.exp - Mathf.Pow(temp, 3)) / (Mathf.Pow((temp + 1), 3) - Mathf.Pow(temp, 3));
        }
        playCost.text = GlobleManager.playerinfo.cost.ToString();
        playVitality.text = GlobleManager.playerinfo.vitality + "/50";
        Vitalily.sliderValue = (GlobleManager.playerinfo.vitality/50.0f);
        playNameInput.text = GlobleManager.playerinfo.name;

        // Every avatar button shows the current headId in all three states and in its child
        // sprite, so they stay in step after a change.
        for (int i = 0; i < playIcon.Length; ++i) {
            playIcon[i].normalSprite = "Head_NO_00" + GlobleManager.playerinfo.headId;
            playIcon[i].hoverSprite = "Head_NO_00" + GlobleManager.playerinfo.headId;
            playIcon[i].pressedSprite = "Head_NO_00" + GlobleManager.playerinfo.headId;

            playIcon[i].GetComponentInChildren<UISprite>().spriteName = "Head_NO_00" + GlobleManager.playerinfo.headId;
        }
    }
    void ShowModify() {
        ModifyShow.SetActive(true);
    }
    void HideModify() {
        ModifyShow.SetActive(false);
    }

    void ModifyName() {
        HideModify();
        GlobleManager.playerinfo.name = playNameInput.text;
        _sqlconl.SetItemValue<string>("PlayerInfo", "Name", GlobleManager.playerinfo.name);
        this.OnEnable();
    }

    void OnInputChanged() {
        // Text equal to "|" or empty counts as blank: the confirm button gets the greyed sprites
        // and its message component is disabled so it cannot fire.
        if (playNameInput.text == "|" || playNameInput.text == string.Empty) {
            print(playNameInput.text);
            sure.GetComponent<UIImageButton>().normalSprite = "sure2";
            sure.GetComponent<UIImageButton>().hoverSprite = "sure3";
            sure.GetComponent<UIImageButton>().pressedSprite = "sure3";
            sure.GetComponent<UIButtonMessageWithInt>().enabled = false;
            sure.GetComponentInChildren<UISprite>().spriteName = "sure2";
        } else  {
            sure.GetComponent<UIImageButton>().normalSprite = "sure0";
            sure.GetComponent<UIImageButton>().hoverSprite = "sure1";
            sure.GetComponent<UIImageButton>().pressedSprite = "sure1";
            sure.GetComponent<UIButtonMessageWithInt>().enabled = true;
            sure.GetComponentInChildren<UISprite>().spriteName = "sure0";
        }
    }

    void ShowModifyIcon() {
        ModifyIcon.SetActive(true);
        IconIndex = GlobleManager.playerinfo.headId;
        if (IconList.Count == 0) {
            int maxNum = 10;
            //产生可选头像
            for (int i = 1; i < maxNum; ++i) {
                // Avatars 1 to 9 are created, because the loop stops before maxNum. Each sends its
                // own number to this object, and all share the grid as radio root so only one
                // stays checked.
                GameObject gob = Instantiate(IconItem) as GameObject;
                gob.transform.parent = this.UIGrid.transform;
                gob.transform.localScale = Vector3.one;
                gob.transform.localPosition = Vector3.zero;
                gob.GetComponentInChildren<UISprite>().spriteName = "Head_NO_00" + i;
                gob.GetComponent<UIButtonMessageWithInt>().sendInt = i;
                gob.GetComponent<UIButtonMessageWithInt>().target = this.gameObject;
                gob.GetComponent<UIButtonSound>().volume = GlobleManager.playerinfo.soundonoff;
                gob.GetComponent<UICheckbox>().radioButtonRoot = this.UIGrid.transform;
                if (GlobleManager.playerinfo.headId == i) {
                    gob.GetComponent<UICheckbox>().isChecked = true;
                }
                IconList.Add(gob);
            }
            //产生多余的空白项来填满最后一排   若可以整除则不产生
            if (maxNum % 4 != 0) {
                // With maxNum 10 the bound is ((10/4)+1)*4 - 10 = 2, and the inclusive loop makes
                // 3 blanks, so 9 avatars plus 3 blanks fill three rows of four.
                for (int i = 0; i <= ((maxNum / 4) + 1) * 4 - 10; ++i) {
                    GameObject gob = Instantiate(IconItem) as GameObject;
                    gob.transform.parent = this.UIGrid.transform;
                    gob.transform.localScale = Vector3.one;
                    gob.transform.localPosition = Vector3.zero;
                    // Blanks have their checkbox, message and sprite disabled, so they take up
                    // space but cannot be chosen.
                    gob.GetComponent<UICheckbox>().enabled = false;
                    gob.GetComponent<UIButtonMessageWithInt>().enabled = false;
                    gob.GetComponentInChildren<UISprite>().enabled = false;
                    IconList.Add(gob);
                }
            }
            //重新定位
            this.UIGrid.GetComponent<UIGrid>().repositionNow = true;
            // The panel position is saved after the first build so that later opens can return to
            // it.
            _oldUIGridPos = this.UIGrid.transform.parent.localPosition;
        } else {
            foreach (var grid in IconList)
            {
                // soundonoff is read again on each open so the items follow the current setting.
                grid.GetComponent<UIButtonSound>().volume = GlobleManager.playerinfo.soundonoff;
            }
            //若以及产生过头像 则直接更改相应的UIPanel参数
            Vector4 temp = this.UIGrid.transform.parent.GetComponent<UIPanel>().clipRange;
            // Resetting the clip offset and the position returns the scrolled panel to its
            // starting view.
            temp.y = 0f;
            this.UIGrid.transform.parent.GetComponent<UIPanel>().clipRange = temp;
            this.UIGrid.transform.parent.localPosition = _oldUIGridPos;

            // Avatar i sits at index i-1, so headId must be 1 to 9 to check a real avatar.
            IconList[GlobleManager.playerinfo.headId - 1].GetComponent<UICheckbox>().isChecked = true;
        }

    }

    void HideModifyIcon() {
        ModifyIcon.SetActive(false);
    }

    void SetIconIndex(int num) {
        IconIndex = num;
    }

    void UpdateIcon() {
        HideModifyIcon();
        // Saving and refreshing happen only when the choice differs from the current headId.
        if (GlobleManager.playerinfo.headId != IconIndex) {
            GlobleManager.playerinfo.headId = IconIndex;
            _sqlconl.SetItemValue<int>("PlayerInfo", "HeadId", GlobleManager.playerinfo.headId);
            this.OnEnable();
        }
    }

}
