/*
 * Tests the deck screen and the handbook, each reached from the main menu by its scene number. The
 * deck tests pick a card by clicking the clone in the select list that carries the card's id. They
 * read the result from the small card row, the cost label, the static CardGroupMgr groups and the
 * database. The handbook tests read the book item clones and the info panels. Warnings are checked
 * through the numbered warnInfo objects and panel moves through local positions.
 */
using System.Linq;
using Fight;
using UnityEngine;
using Xunit;
using static Game.Tests.TestGame;

namespace Game.Tests
{
    public class DeckTests
    {
        static TestGame AtScreen(int screen)
        {
            var game = new TestGame();
            game.RunUntil("MainMenu");
            game.Run("send MainMenuUI LoadSence " + screen);
            game.RunUntil(screen == 3 ? "CardGroup" : "HandBook");
            return game;
        }
        static void Click(string id)
        {
            // First throws when no offered card carries the id, so a card that is not offered
            // fails the test here.
            Clones("SelectCardItem").First(g => g.GetComponent<UICheckboxControlledObjectSendMes>().sendMesString == id).SendMessage("OnClick");
        }

        [Fact]
        public void DeckListOpensAFilledDeckAndOffersEmptySlots()
        {
            using (var game = AtScreen(3))
            {
                var slots = Clones("GroupItem");
                // Only the first slot holds a deck, drawn with the filled sprite and a delete
                // button; the other four show the empty sprite and call OnAddCardGroup.
                Assert.Equal(new[] { "卡组", "空白添加", "空白添加", "空白添加", "空白添加" }, slots.Select(s => s.GetComponent<UISprite>().spriteName));
                Assert.True(slots[0].transform.Find("delCardGroup").gameObject.activeSelf);
                Assert.Equal("OnAddCardGroup", slots[1].GetComponent<UIButtonMessageWithInt>().functionName);
                slots[0].SendMessage("OnClick");
                Assert.True(Get("cardShowView").activeSelf);
                var shown = Clones("GroupCardItem");
                // The opened deck lists its two sprites, two skills and one item in that order,
                // and NO_002 shows level 6.
                Assert.Equal(new[] { "NO_001", "NO_002", "Skill_01", "Skill_LeafStorm", "HP" }, shown.Select(s => s.GetComponent<UISprite>().spriteName));
                Assert.Equal("6", shown[1].GetComponent<CardLV>().LVlabel.text);
                game.Run("send CardGroupCtrl CloseShowView\nwait 0.1");
                Assert.Empty(Clones("GroupCardItem"));
                Assert.False(Get("cardShowView").activeSelf);
            }
        }

        [Fact]
        public void BuildingADeckSavesItAndTheListShowsIt()
        {
            using (var game = AtScreen(3))
            {
                // owned cards only, without hidden sprites or machine skills
                var offered = Clones("SelectCardItem").Select(g => g.GetComponent<UICheckboxControlledObjectSendMes>().sendMesString).ToList();
                Assert.Equal(new[] { "NO_001", "NO_002", "NO_003", "NO_004" }, offered.Where(i => i.StartsWith("NO_")));
                Assert.DoesNotContain("Seer_Skill_07", offered);
                Assert.DoesNotContain("Props_MP", offered);
                // The second slot is empty, so clicking it starts a new deck and brings the select
                // view to the origin.
                game.Run("send GroupItem(Clone)#2 OnClick");
                Assert.Equal(Vector3.zero, Get("cardSelectView").transform.localPosition);
                Click("NO_003"); Click("NO_004"); Click("Seer_Skill_03"); Click("Props_ATK");
                Assert.Equal(new[] { "NO_003", "NO_004", "Skill_03", "ATK" }, Small());
                // Removing ATK takes the label from 13 to 14, so that card cost 1 and the label
                // counts down as cost is added.
                Assert.Equal("13", Get("costLabel").GetComponent<UILabel>().text);
                // taking a card out from the chosen row unchecks it in the list
                Clones("SmallCardItem")[3].SendMessage("OnClick");
                game.Run("wait 0.1");
                Assert.Equal(new[] { "NO_003", "NO_004", "Skill_03" }, Small());
                Assert.Equal("14", Get("costLabel").GetComponent<UILabel>().text);
                game.Run("send CardGroupCtrl OnSaveWarn");
                Assert.True(Get("warnInfo7").activeSelf);
                game.Run("send CardGroupCtrl SureFunc 3\nwait 0.1");
                // A click after saving leaves the saved deck at two sprites, and the list now
                // shows two filled slots.
                Click("NO_004");
                Assert.Equal(2, CardGroupMgr.group[1].spriteCard.Count);
                Assert.Equal(new[] { "卡组", "卡组", "空白添加", "空白添加", "空白添加" }, Clones("GroupItem").Select(s => s.GetComponent<UISprite>().spriteName));
                game.Run("wait 1");
                Assert.Equal(new Vector3(-1500f, 0f, 0f), Get("cardSelectView").transform.localPosition);
                // starting the next deck leaves the saved one as it is
                game.Run("send CardGroupCtrl OnAddCardGroup 2\nwait 0.1");
                Assert.Equal(2, CardGroupMgr.group[1].spriteCard.Count);
                Assert.Empty(Small());
                // NO_003, NO_004 and Seer_Skill_03 are still the deck, with a cost of 6, after a
                // CardGroupMgr is built from a newly opened database.
                var sql = new SqlManager();
                sql.OpenSql(sql.DataBaseName);
                var read = new CardGroupMgr(sql);
                sql.CloseSql();
                Assert.Equal(new[] { "NO_003", "NO_004" }, CardGroupMgr.group[1].spriteCard.Select(c => c.id));
                Assert.Equal("Seer_Skill_03", CardGroupMgr.group[1].skillCard.Single().id);
                Assert.Equal(6, CardGroupMgr.group[1].cardGroupCost);
            }
        }

        [Fact]
        public void ThreeSpritesAndTheCostCapAreTheMost()
        {
            using (var game = AtScreen(3))
            {
                // NO_001 to NO_003 fill the three sprite places, so NO_004 is refused with warning
                // 4 and left unchecked in the list, and the warning is gone 1.1 s later.
                Click("NO_001"); Click("NO_002"); Click("NO_003");
                Click("NO_004");
                Assert.True(Get("warnInfo4").activeSelf);
                Assert.Equal(3, Small().Length);
                Assert.False(Clones("SelectCardItem")[3].GetComponent<UICheckbox>().isChecked);
                game.Run("wait 1.1");
                Assert.False(Get("warnInfo4").activeSelf);
                // With the cap at 7, LeafStorm no longer fits, but HP does and brings the label to
                // exactly 0.
                GetComponentOf<SelectCard>().cardGroupMaxCost = 7;
                Click("Seer_Skill_LeafStorm");
                Assert.True(Get("warnInfo2").activeSelf);
                Assert.Equal(3, Small().Length);
                Click("Props_HP");
                Assert.Equal(4, Small().Length);
                Assert.Equal("0", Get("costLabel").GetComponent<UILabel>().text);
            }
        }
        static T GetComponentOf<T>() where T : Component { return (T)Object.FindSceneObjectsOfType(typeof(T)).Single(); }

        [Fact]
        public void SaveAndBackWarnings()
        {
            using (var game = AtScreen(3))
            {
                game.Run("send CardGroupCtrl OnSaveWarn");
                // Saving an empty deck brings warning 3, and going back without saving leaves the
                // group view at the origin.
                Assert.True(Get("warnInfo3").activeSelf);
                game.Run("send CardGroupCtrl OnNotSaveWarn");
                Assert.Equal(Vector3.zero, Get("cardGroupView").transform.localPosition);
                Click("Seer_Skill_01");
                // A deck holding only a skill card is refused on save with the same warning 3;
                // leaving it unsaved now asks with warning 10.
                game.Run("send CardGroupCtrl SureSave");
                Assert.True(Get("warnInfo3").activeSelf);
                game.Run("send CardGroupCtrl OnNotSaveWarn");
                Assert.True(Get("warnInfo10").activeSelf);
                game.Run("send CardGroupCtrl CancelFunc 10\nsend CardGroupCtrl ShowOKCancel 7");
                Assert.False(Get("warnInfo10").activeSelf);
                // OnBack hides warning 7, opened just before, and moves the select view out;
                // answer 1 then goes through Loading to the main menu.
                game.Run("send CardGroupCtrl OnBack");
                Assert.False(Get("warnInfo7").activeSelf);
                Assert.Equal(new Vector3(-1500f, 0f, 0f), Get("cardSelectView").transform.localPosition);
                game.Run("send CardGroupCtrl SureFunc 1");
                game.RunUntil("Loading");
                game.RunUntil("MainMenu");
            }
        }

        [Fact]
        public void DeletingADeckEmptiesItAndCancelKeepsIt()
        {
            using (var game = AtScreen(3))
            {
                game.Run("send delCardGroup OnClick");
                // Cancel keeps the first deck's two sprites; OK empties it, shows warning 9,
                // stores "/" as its sprite value and turns every slot to the empty sprite.
                Assert.True(Get("delWarn").activeSelf);
                game.Run("send CardGroupCtrl OnCancel");
                Assert.False(Get("delWarn").activeSelf);
                Assert.Equal(2, CardGroupMgr.group[0].spriteCard.Count);
                game.Run("send delCardGroup OnClick\nsend CardGroupCtrl OnOK\nwait 0.1");
                Assert.Empty(CardGroupMgr.group[0].spriteCard);
                Assert.True(Get("warnInfo9").activeSelf);
                Assert.Equal("/", new SqlManager().GetItemValue<string>("CardGroup", "Sprite", 1));
                Assert.All(Clones("GroupItem"), g => Assert.Equal("空白添加", g.GetComponent<UISprite>().spriteName));
            }
        }

        [Fact]
        public void HandBookShowsEveryCardAndItsInfo()
        {
            using (var game = AtScreen(4))
            {
                var items = Clones("BookCardItem");
                // 11 + 15 + 4 = 30 book items; the first item shows its level label while the
                // fifth does not.
                Assert.Equal(11 + 15 + 4, items.Length);
                Assert.True(items[0].GetComponent<CardLV>().LVlabel.gameObject.activeSelf);
                Assert.False(items[4].GetComponent<CardLV>().LVlabel.gameObject.activeSelf);
                Assert.True(Get("BuyedBtn").activeSelf);
                items[1].SendMessage("OnClick");
                var info = Get("SpriteInfo").GetComponent<ShowSpriteCardInfo>();
                Assert.True(info.gameObject.activeSelf);
                Assert.Equal("精灵二", info.name.text);
                Assert.Equal("初级精灵", info.grade.text);
                Assert.Equal("attr_3", info.attr.spriteName);
                // The expected attack is traced in float: 52 × 2 + 5 + 63 = 172, × 6 = 1032, / 100
                // = 10.32, + 5 = 15.32, × 10 = 153.2, cut to 153.
                Assert.Equal(((int)(((52 * 2 + 5 + 63) * 6 * 1.0f / 100 + 5) * 10)).ToString(), info.atk.text);
                // Only the first two of the first five cost pips are shown for this card.
                Assert.Equal(new[] { true, true, false, false, false }, info.cost.Take(5).Select(c => c.gameObject.activeSelf));
                game.Run("send CardAni OnClick");
                Assert.False(info.gameObject.activeSelf);
                // Item cards are found by the id they send, and their info goes to a separate
                // panel.
                items.First(i => i.GetComponent<UIButtonMessageWithStruct>().sendString == "Props_HP").SendMessage("OnClick");
                Assert.Equal("道具三", Get("ItemInfo").GetComponent<ShowItemCardInfo>().name.text);
                game.Run("send HandBookCtrl CloseShowInfo\nsend HandBookCtrl SetTabNum 2");
                Assert.False(Get("ItemInfo").activeSelf);
                // Tab 2 brings its list forward to z = −7.6, while list 0 sits back at −1200.
                Assert.Equal(-7.6f, Get("BookList2").transform.localPosition.z, 3);
                Assert.Equal(-1200f, Get("BookList0").transform.localPosition.z, 3);
                game.Run("send SelcetCard SpriteBook SkillCardBook");
                Assert.True(Get("SkillCardBook").activeSelf);
                Assert.False(Get("SpriteBook").activeSelf);
            }
        }

        [Fact]
        public void BuyAllButtonHiddenOnceEveryCardIsActiveAndCancelReloads()
        {
            using (var game = AtScreen(4))
            {
                new SqlManager().GetAllCard();
                game.Run("send HandBookCtrl OnBuyed 1");
                Assert.True(Get("BuyedWarn1").activeSelf);
                // Cancelling warning 1 with answer 3 reloads the handbook through Loading;
                // afterwards the buy button is hidden and each of the first 11 items shows its
                // level.
                game.Run("send HandBookCtrl OnCancel 3");
                game.RunUntil("Loading");
                game.RunUntil("HandBook");
                Assert.False(Get("BuyedBtn").activeSelf);
                Assert.All(Clones("BookCardItem").Take(11), i => Assert.True(i.GetComponent<CardLV>().LVlabel.gameObject.activeSelf));
                game.Run("send HandBookCtrl BackToMainMenu");
                game.RunUntil("Loading");
                game.RunUntil("MainMenu");
            }
        }
    }
}
