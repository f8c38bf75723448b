/*
 * Drives the card-group editing screen. Start loads every sprite, skill and item card from the SQL
 * database, sorts owned or active cards first and builds one checkbox per listable card under
 * three tab lists. Each checkbox names this object as its eventReceiver, and OnSelect takes its
 * SendInfo to keep _tempGroup, two parallel object lists and the remaining-cost label in step.
 * Warnings and dialogs in warnInfo are shown and hidden by index from the save, back and fight
 * flows. OnSave copies the edited group into Fight.CardGroupMgr.group, writes it to the database
 * and returns to the group view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SelectCard : MonoBehaviour {
	
	/// <summary>
	/// lableUI[0] shows the maximum cost after Start, and the remaining cost after each OnSelect.
	/// </summary>
	public UILabel[] lableUI;
	public int tabNum = 0;//0表示精灵卡，1表示技能卡，2表示物品卡
	public GameObject[] tabBtn;
	
	/// <summary>
	/// Tab currently shown; SetTabNum reads it to restore the previous tab's button before
	/// switching.
	/// </summary>
	int _lastTabNum = 0;
	
	/// <summary>
	/// Slot in Fight.CardGroupMgr.group used by OnSave and FightOut; the database slot is this
	/// value plus one.
	/// </summary>
	public int cardGroupNum = 0;
	public UIPanel panelRefresh;
	public GameObject cardItemCheck;
	public GameObject smallItemCheck;
	/// <summary>
	/// One list parent per tab. A list is hidden by moving it back to z -1200, and the shown list
	/// sits at z -7.6.
	/// </summary>
	public Transform[] tabListParent;
	public Transform smallListParent ;
	public UIPanel smallRefresh;
	
	public UIAtlas SpriteAtlas;
	public UIAtlas SkillAtlas;
	public UIAtlas ItemAtlas;
	/// <summary>
	/// Carries the accepted card's atlas and sprite name from OnSelect's switch to the small card
	/// built after it.
	/// </summary>
	private UIAtlas _tempAtlas;
	private string _tempStr;
	
    public GameObject cardGroupView;
    public GameObject cardSelectView;
	
	public GameObject[] warnInfo;
	
	public Fight.CardGroup cardDateBase = new Fight.CardGroup();
	public Fight.CardGroup cardActiveSort = new Fight.CardGroup();
	/// <summary>
	/// Parallel lists: index i holds a checked card and the small card created for it. Entries are
	/// added in pairs and removed in pairs at the same index.
	/// </summary>
	private List<GameObject> _selectedItem = new List<GameObject>();
	private List<GameObject> _selectedSmallItem = new List<GameObject>();
	
	/// <summary>
	/// The group being edited. Its cost stays the sum of its cards' costs because every add and
	/// remove in OnSelect also adjusts the cost.
	/// </summary>
	private Fight.CardGroup _tempGroup = new Fight.CardGroup();
	/// <summary>
	/// Default only; Start replaces it with GlobleManager.playerinfo.cost.
	/// </summary>
	public int cardGroupMaxCost = 20;
	
	private SqlManager _sqlconn = new SqlManager();
	
	
	void Start(){
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		cardGroupMaxCost = GlobleManager.playerinfo.cost;
		lableUI[0].text = cardGroupMaxCost.ToString();
		_lastTabNum = tabNum;
		// SetTabNum indexes tabBtn and tabListParent with this value, so tabNum must be 0, 1 or 2.
		SetTabNum(_lastTabNum);
		// All three card lists are read within a single open/close of the database, before any UI
		// is built.
		_sqlconn.OpenSql(_sqlconn.DataBaseName);
		cardDateBase.spriteCard = _sqlconn.GetCardSpriteInfo();
		cardDateBase.skillCard = _sqlconn.GetCardSkillInfo();
		cardDateBase.itemCard = _sqlconn.GetCardItemInfo();
		_sqlconn.CloseSql();
		
		// Assigns the same lists rather than copies, so the sorts below also reorder cardDateBase.
		cardActiveSort = cardDateBase;
		// Comparing B to A sorts in descending order. Active (1) sprite cards come before inactive
		// (0) ones, and owned (has 1) skill and item cards come before unowned ones.
		cardActiveSort.spriteCard.Sort(delegate(Card.SpriteCardInfo A, Card.SpriteCardInfo B) {
			return  B.active.CompareTo(A.active);});
		cardActiveSort.skillCard.Sort(delegate(Card.SkillCardInfo A, Card.SkillCardInfo B) {
		    return  B.has.CompareTo(A.has);});
		cardActiveSort.itemCard.Sort(delegate(Card.ItemCardInfo A, Card.ItemCardInfo B) {
			return  B.has.CompareTo(A.has);});
		
		GameObject _temp;
//		精灵卡
		for(int i = 0;i < cardActiveSort.spriteCard.Count;i++){
			// Cards with showflag 0 are never listed; of the rest, only active ones get a
			// checkbox.
			if(cardActiveSort.spriteCard[i].showflag == 0) continue;
			if(cardActiveSort.spriteCard[i].active == 1){
				_temp = (GameObject)Instantiate(cardItemCheck);
				_temp.transform.parent = tabListParent[0];
				_temp.transform.localScale = Vector3.one;
				_temp.transform.localPosition = Vector3.zero;
				// No atlas is assigned for sprite cards, so the prefab's own atlas is used, with
				// the card id as the sprite name.
				_temp.GetComponentInChildren<UISprite>().spriteName = cardActiveSort.spriteCard[i].id;
				// The checkbox carries the card type and full id so that OnSelect can find the
				// card again.
				_temp.GetComponentInChildren<UICheckboxControlledObjectSendMes>().sendMesStyle = CardStyle.sprite;
				_temp.GetComponentInChildren<UICheckboxControlledObjectSendMes>().sendMesString = cardActiveSort.spriteCard[i].id;
				_temp.GetComponentInChildren<UICheckboxControlledObjectSendMes>().eventReceiver = this.gameObject;
				_temp.GetComponent<CardLV>().LVsprite.gameObject.SetActive(true);
				_temp.GetComponent<CardLV>().LVlabel.gameObject.SetActive(true);
				_temp.GetComponent<CardLV>().LVlabel.text = cardActiveSort.spriteCard[i].level.ToString();
				tabListParent[0].GetComponent<UIGrid>().repositionNow = true;
			}
		}
//		技能卡
		for(int i = 0;i < cardActiveSort.skillCard.Count;i++){
			// Skill cards with the Machine attribute are never listed, and only owned ones are.
			if(cardActiveSort.skillCard[i].attr == Card.CardAttr.Machine) continue;
			if(cardActiveSort.skillCard[i].has == 1){
				_temp = (GameObject)Instantiate(cardItemCheck);
				_temp.transform.parent = tabListParent[1];
				_temp.transform.localScale = Vector3.one;
				_temp.transform.localPosition = Vector3.zero;
				_temp.GetComponentInChildren<UISprite>().atlas = SkillAtlas;
				// The sprite name is the id without its Seer_ prefix, e.g. Seer_12 becomes 12,
				// while the checkbox still sends the full id.
				_temp.GetComponentInChildren<UISprite>().spriteName = cardActiveSort.skillCard[i].id.Replace( "Seer_", string.Empty );
				_temp.GetComponentInChildren<UICheckboxControlledObjectSendMes>().sendMesStyle = CardStyle.skill;
				_temp.GetComponentInChildren<UICheckboxControlledObjectSendMes>().sendMesString = cardActiveSort.skillCard[i].id;
				_temp.GetComponentInChildren<UICheckboxControlledObjectSendMes>().eventReceiver = this.gameObject;
				tabListParent[1].GetComponent<UIGrid>().repositionNow = true;
			}
		}
//		道具卡
		for(int i = 0;i < cardActiveSort.itemCard.Count;i++){
			if(cardActiveSort.itemCard[i].has == 1){
				_temp = (GameObject)Instantiate(cardItemCheck);
				_temp.transform.parent = tabListParent[2];
				_temp.transform.localScale = Vector3.one;
				_temp.transform.localPosition = Vector3.zero;
				_temp.GetComponentInChildren<UISprite>().atlas = ItemAtlas;
				_temp.GetComponentInChildren<UISprite>().spriteName = cardActiveSort.itemCard[i].id.Replace( "Props_", string.Empty );
				_temp.GetComponentInChildren<UICheckboxControlledObjectSendMes>().sendMesStyle = CardStyle.item;
				_temp.GetComponentInChildren<UICheckboxControlledObjectSendMes>().sendMesString = cardActiveSort.itemCard[i].id;
				_temp.GetComponentInChildren<UICheckboxControlledObjectSendMes>().eventReceiver = this.gameObject;
				tabListParent[2].GetComponent<UIGrid>().repositionNow = true;
			}
		}
		panelRefresh.Refresh();
		// Hides every list by pushing it back in z, then brings the starting tab's list forward.
		foreach(Transform tf in tabListParent){
			tf.localPosition = new Vector3(-395f, 108.6f, -1200f);
		}
		tabListParent[tabNum].localPosition = new Vector3(-395f, 108.6f, -7.6f);
	}
	
	void Update(){
		if(Input.GetKeyDown(KeyCode.Space)){}
	}
	
	/// <summary>
	/// Restores the previous tab button (collider on, normal sprite) and moves its list back, then
	/// brings the chosen list forward. It then disables the chosen button's collider so it can't be
	/// pressed again, and gives it the pressed sprite: the base name plus a suffix. A num outside
	/// 0..2 matches no case, so the previous tab is simply pressed again.
	/// </summary>
	void SetTabNum(int num){
		tabBtn[_lastTabNum].GetComponent<BoxCollider>().enabled = true;
		tabBtn[_lastTabNum].GetComponentInChildren<UISprite>().spriteName = CheckTabStr(_lastTabNum);
		switch(num){
		case 0:
			tabListParent[_lastTabNum].localPosition = new Vector3(-395f, 108.6f, -1200f);
			tabListParent[0].localPosition = new Vector3(-395f, 108.6f, -7.6f);
			_lastTabNum = 0;
			break;
		case 1:
			tabListParent[_lastTabNum].localPosition = new Vector3(-395f, 108.6f, -1200f);
			tabListParent[1].localPosition = new Vector3(-395f, 108.6f, -7.6f);
			_lastTabNum = 1;
			break;
		case 2:
			tabListParent[_lastTabNum].localPosition = new Vector3(-395f, 108.6f, -1200f);
			tabListParent[2].localPosition = new Vector3(-395f, 108.6f, -7.6f);
			_lastTabNum = 2;
			break;
		}
		tabBtn[_lastTabNum].GetComponent<BoxCollider>().enabled = false;
		tabBtn[_lastTabNum].GetComponentInChildren<UISprite>().spriteName = CheckTabStr(_lastTabNum) + "按下";
	}
	/// <summary>
	/// Maps a tab index to its button's base sprite name; any other index gives an empty string.
	/// </summary>
	string CheckTabStr(int num){
		switch(num){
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
	
	
	/// <summary>
	/// isActive true adds the card and false removes it. Cards are looked up by id in
	/// cardActiveSort. A refused add unchecks its checkbox and returns before the target or the
	/// label are touched.
	/// </summary>
	void OnSelect(SendInfo Mes){
		print(Mes.cardstyle + "   " + Mes.sendString );
//		选择加入临时卡组
		if(Mes.isActive){
			switch(Mes.cardstyle){
			case CardStyle.sprite:
				Card.SpriteCardInfo _tempSprite = cardActiveSort.spriteCard.Find(P => P.id == Mes.sendString);
				// At most three sprite cards: a fourth is refused with warning 4 before its cost
				// is checked.
				if(_tempGroup.spriteCard.Count >= 3) {
					Mes.selectOne.GetComponentInChildren<UICheckbox>().isChecked = false;
					StartCoroutine(waitforShowWarn(4));
					print("精灵卡不能大于三张");
					return;
				}
				// Refuses any add that would pass the limit. For example, with max 20 and 15 used,
				// a 6-cost card is rejected (21 > 20) but a 5-cost card is accepted (20).
				if(_tempGroup.cardGroupCost + _tempSprite.cost > cardGroupMaxCost){
					Mes.selectOne.GetComponentInChildren<UICheckbox>().isChecked = false;
					StartCoroutine(waitforShowWarn(2));
					print("cost不足");
					return ;
				}
				_tempGroup.spriteCard.Add(_tempSprite);
				_tempGroup.cardGroupCost += _tempSprite.cost;
				_tempAtlas = SpriteAtlas;
				_tempStr = _tempSprite.id;
				break;
			case CardStyle.skill:
				Card.SkillCardInfo _tempSkill = cardActiveSort.skillCard.Find(P => P.id == Mes.sendString);
				if(_tempGroup.cardGroupCost + _tempSkill.cost > cardGroupMaxCost){
					Mes.selectOne.GetComponentInChildren<UICheckbox>().isChecked = false;
					StartCoroutine(waitforShowWarn(2));
					print("cost不足");
				return ;
				}
				_tempGroup.skillCard.Add(_tempSkill);
				_tempGroup.cardGroupCost += _tempSkill.cost;
				_tempAtlas = SkillAtlas;
				_tempStr = _tempSkill.id.Replace("Seer_",string.Empty);
				break;
			case CardStyle.item:
				Card.ItemCardInfo _tempItem = cardActiveSort.itemCard.Find(P => P.id == Mes.sendString);
				if(_tempGroup.cardGroupCost + _tempItem.cost > cardGroupMaxCost){
					Mes.selectOne.GetComponentInChildren<UICheckbox>().isChecked = false;
					StartCoroutine(waitforShowWarn(2));
					print("cost不足");
					return ;
				}
				_tempGroup.itemCard.Add(_tempItem);
				_tempGroup.cardGroupCost += _tempItem.cost;
				_tempAtlas = ItemAtlas;
				_tempStr = _tempItem.id.Replace("Props_", string.Empty);
				break;
			}
			// Each accepted add gets a small card in the selected list. The small card sends the
			// same type and id back to this object.
			GameObject _smallCard;
			_smallCard = (GameObject)Instantiate(smallItemCheck);
			_smallCard.transform.parent = smallListParent;
			_smallCard.transform.localPosition = Vector3.zero;
			_smallCard.transform.localScale = Vector3.one;
			_smallCard.GetComponentInChildren<UISprite>().atlas = _tempAtlas;
			_smallCard.GetComponentInChildren<UISprite>().spriteName = _tempStr;
			_smallCard.GetComponentInChildren<UICheckboxControlledObjectSendMes>().sendMesStyle = Mes.cardstyle;
			_smallCard.GetComponentInChildren<UICheckboxControlledObjectSendMes>().sendMesString = Mes.sendString;
			_smallCard.GetComponentInChildren<UICheckboxControlledObjectSendMes>().eventReceiver = this.gameObject;
			smallListParent.GetComponent<UIGrid>().repositionNow = true;
			smallRefresh.Refresh();
			
			_selectedItem.Add(Mes.selectOne);
			_selectedSmallItem.Add(_smallCard);
		}
//		移出临时卡组
		else{
			// An uncheck for a card that isn't in the selection, such as one whose add was just
			// refused, finds -1. It then leaves the group and cost untouched.
			int _a = _selectedItem.FindIndex(go => go == Mes.selectOne);
			if(_a == -1) return;
			_selectedItem.Remove(_selectedItem[_a]);
			Destroy(_selectedSmallItem[_a]);
			_selectedSmallItem.Remove(_selectedSmallItem[_a]);
			
			smallListParent.GetComponent<UIGrid>().repositionNow = true;
			smallRefresh.Refresh();
			// Destroy takes effect only at the end of the frame, so the immediate reposition still
			// counts the removed card. refresh runs again after 0.15 s, once the card is gone.
			Invoke("refresh", 0.15f);
			
			switch(Mes.cardstyle){
			case CardStyle.sprite:
				Card.SpriteCardInfo _tempCard = cardActiveSort.spriteCard.Find(P => P.id == Mes.sendString);
				// List.Remove drops the first matching entry, and the cost falls by that card's
				// cost.
				_tempGroup.spriteCard.Remove(_tempCard);
				_tempGroup.cardGroupCost -= _tempCard.cost;
				break;
			case CardStyle.skill:
				Card.SkillCardInfo _tempSkillCard = cardActiveSort.skillCard.Find(P => P.id == Mes.sendString);
				_tempGroup.skillCard.Remove(_tempSkillCard);
				_tempGroup.cardGroupCost -= _tempSkillCard.cost;
				break;
			case CardStyle.item:
				Card.ItemCardInfo _tempItemCard = cardActiveSort.itemCard.Find(P => P.id == Mes.sendString);
				_tempGroup.itemCard.Remove(_tempItemCard);
				_tempGroup.cardGroupCost -= _tempItemCard.cost;
				break;
			}
		}		
		if(Mes.selectOne != null){
			NGUITools.SetActive(Mes.selectOne.GetComponent<UICheckboxControlledObjectSendMes>().target,Mes.isActive);
		}
		// Shows what is left, e.g. max 20 minus a group cost of 13 shows 7.
		lableUI[0].text = (cardGroupMaxCost - _tempGroup.cardGroupCost).ToString();
	}
	
	
	/// <summary>
	/// Called by name through Invoke from OnSelect to lay out the small list again.
	/// </summary>
	void refresh(){
		smallListParent.GetComponent<UIGrid>().repositionNow = true;
		smallRefresh.Refresh();
	}
	/// <summary>
	/// Finds the clicked small card's index and unchecks the card at the same index in
	/// _selectedItem. This method itself changes neither the group nor the cost.
	/// </summary>
	void OnRemoveSelect(SendInfo Mes){
		int _a = _selectedSmallItem.FindIndex(go => go == Mes.selectOne);
		_selectedItem[_a].GetComponent<UICheckbox>().isChecked = false;
	}
	
	void SelectCardGroup(){
		
	}
	
	/// <summary>
	/// Unchecks selected cards from last to first, so lower indices stay valid if an uncheck
	/// removes entries from _selectedItem. It then empties both lists and the group and sets the
	/// cost to zero.
	/// </summary>
	public void ClearTempGroup(){
		for(int i = _selectedItem.Count - 1; i >= 0;i--){
			_selectedItem[i].GetComponent<UICheckbox>().isChecked = false;
		}
		_selectedSmallItem.Clear();
		_selectedItem.Clear();
		_tempGroup.spriteCard.Clear();
		_tempGroup.skillCard.Clear();
		_tempGroup.itemCard.Clear();
		_tempGroup.cardGroupCost = 0;
	}
	
	/// <summary>
	/// Closes dialogs 10 and 7, then returns to the group view by moving the two views rather than
	/// deactivating them.
	/// </summary>
	void OnBack(){
		CancelFunc(10);
		CancelFunc(7);
		cardGroupView.transform.localPosition = Vector3.zero;
		cardSelectView.transform.localPosition = new Vector3(-1500f, 0f, 0f);
	}
	
	/// <summary>
	/// A group needs at least one sprite card to be saved. With one, dialog 7 opens to confirm;
	/// with none, warning 3 shows.
	/// </summary>
	void OnSaveWarn(){
		if(_tempGroup.spriteCard.Count >= 1) {
			ShowOKCancel(7);
		}
		else{
			StartCoroutine(waitforShowWarn(3));
		}
	}
	/// <summary>
	/// Leaving with an empty group goes straight back; otherwise dialog 10 asks first.
	/// </summary>
	void OnNotSaveWarn(){
		if(_tempGroup.spriteCard.Count == 0 && _tempGroup.skillCard.Count == 0 && _tempGroup.itemCard.Count == 0){
			OnBack();
		}
		else{
			ShowOKCancel(10);
		}
	}
	/// <summary>
	/// Saves only if the group has a sprite card; otherwise it closes dialog 10 and shows warning
	/// 3.
	/// </summary>
	void SureSave(){
		if(_tempGroup.spriteCard.Count < 1){
			CancelFunc(10);
			StartCoroutine(waitforShowWarn(3));
		}
		else{
			OnSave();
		}
	}
	/// <summary>
	/// Closes both dialogs and stores a copy of the group in its slot. It then writes the group to
	/// the database and has CardGroupCtrl redraw. Warning 8 comes last, and waitforShowWarn calls
	/// OnBack once it hides.
	/// </summary>
	void OnSave(){
		CancelFunc(10);
		CancelFunc(7);
		//保存的是临时卡组的副本，之后的编辑不改动已保存的卡组
		Fight.CardGroupMgr.group[cardGroupNum] = new Fight.CardGroup { cardGroupCost = _tempGroup.cardGroupCost,
			spriteCard = new List<Card.SpriteCardInfo>(_tempGroup.spriteCard), skillCard = new List<Card.SkillCardInfo>(_tempGroup.skillCard),
			itemCard = new List<Card.ItemCardInfo>(_tempGroup.itemCard) };
		// An int plus a string concatenates, so slot 0 holding 2 sprite cards prints 02.
		print(cardGroupNum+Fight.CardGroupMgr.group[cardGroupNum].spriteCard.Count.ToString());
		// The database slot is one-based, so array slot 0 is written as slot 1.
		_sqlconn.SetCardInfo(_tempGroup, cardGroupNum + 1);
		this.gameObject.GetComponent<CardGroupCtrl>().UpdateShowGroup();
		StartCoroutine(waitforShowWarn(8));
	}
	
	/// <summary>
	/// Sets MainMenuUI.loadName, then loads the scene named by MainMenuUI.loadSence; SureFunc and
	/// ARmode do the same with other names.
	/// </summary>
	void BackToMainMenu(){
		MainMenuUI.loadName = "MainMenu";
		Application.LoadLevel(MainMenuUI.loadSence);
	}
	
	/// <summary>
	/// Picks the group for the fight and shows warnInfo[0]. Case 0 uses the edited group itself,
	/// not a copy, and requires a sprite card. Case 1 uses the saved slot with no check.
	/// </summary>
	void FightOut(int num){
		switch(num){
		case 0:
			print(_tempGroup.spriteCard.Count);
			if(_tempGroup.spriteCard.Count >= 1){
				Fight.CardGroupMgr.currGroup = _tempGroup;
				warnInfo[0].SetActive(true);
			}
			else{
				StartCoroutine(waitforShowWarn(3));
			}
			break;
		case 1:
			Fight.CardGroupMgr.currGroup = Fight.CardGroupMgr.group[cardGroupNum];
			warnInfo[0].SetActive(true);
			break;
		}
	}
	
	/// <summary>
	/// Shows warnInfo[num] for one second, then hides it; only warning 8 then goes back to the
	/// group view. Other indices used: 2 means cost over the limit, 3 means no sprite card, 4 means
	/// a fourth sprite card.
	/// </summary>
	public IEnumerator waitforShowWarn(int num){
		warnInfo[num].SetActive(true);
		yield return new WaitForSeconds(1.0f);
		warnInfo[num].SetActive(false);
		switch(num){
		case 8:
			OnBack();
			break;
		}
	}
	
	
	
	/// <summary>
	/// Acts on a confirmed dialog: 0 loads FighterSecond, 1 loads the main menu, 2 opens AR mode
	/// and 3 saves. Any other number does nothing.
	/// </summary>
	void SureFunc(int num){
		switch(num){
		case 0:
			MainMenuUI.loadName = "FighterSecond";
			Application.LoadLevel(MainMenuUI.loadSence);
			break;
		case 1:
			MainMenuUI.loadName = "MainMenu";
			Application.LoadLevel(MainMenuUI.loadSence);
			break;
		case 2:
			ARmode();
			break;
		case 3:
			OnSave();
			break;
		}
	}
	
	/// <summary>
	/// Dialog 7 is opened by OnSaveWarn and dialog 10 by OnNotSaveWarn.
	/// </summary>
	void CancelFunc(int num){
		warnInfo[num].SetActive(false);
	}
	
	void ShowOKCancel(int num){
		warnInfo[num].SetActive(true);
	}
	
	void ARmode(){
		MainMenuUI.loadName = "ARCardGroup";
		Application.LoadLevel(MainMenuUI.loadSence);
	}
}
