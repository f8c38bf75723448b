/*
 * Plays the turn-based card fight end to end inside a TestGame. Each test first reaches the main
 * menu. It then either drives the menus with send commands, or uses InFight to set the static
 * fight inputs (mode flag, area, deck, enemy list) and load FighterSecond directly. Turns move on
 * either by waiting out the countdown or by broadcasting the same Messenger events the buttons
 * send. Results are read back from GlobleManager's lists, the UIControl labels and the PlayerInfo
 * and AreaSprite tables. Static fields such as UIControl.TimeStop, UIControl.FightDef and
 * CardGroupMgr.currGroup outlive a single game, so tests set them before they matter.
 */
using System.Linq;
using Fight;
using UnityEngine;
using Xunit;
using static Game.Tests.TestGame;

namespace Game.Tests
{
    public class FightTests
    {

        /// <summary>A fight with deck 1 (精灵一 Lv5 [草], 精灵二 Lv6 [火]) against the given sprites of area 0
        /// (0 精灵五 [地面], 1 精灵一 [草], 2 精灵二 [火], 3 精灵三 [水]).</summary>
        static TestGame InFight(bool boss, params (int index, int level)[] enemies)
        {
            var game = new TestGame();
            game.RunUntil("MainMenu");
            // FlagSptTanxian is the inverse of boss mode: the boss test below finds it false after
            // LoadSPT.
            GlobleManager.FlagSptTanxian = !boss;
            GlobleManager.globeAreaNum = 0;
            CardGroupMgr.currGroup = CardGroupMgr.group[0];
            GlobleManager.EnemyList.Clear();
            // Each enemy is built by FightDate.SetDate from area 0 at the given index and level,
            // so (3, 4) is 精灵三 at level 4.
            foreach (var e in enemies) GlobleManager.EnemyList.Add(FightDate.SetDate(0, e.index, e.level));
            // Loading FighterSecond directly skips the mode screen and the deck picker, which is
            // why the statics above are set before it.
            Application.LoadLevel("FighterSecond");
            game.RunUntil("FighterSecond");
            return game;
        }

        [Fact]
        public void ChoosingBossModeFillsTheEnemiesWithTheBossLast()
        {
            using (var game = new TestGame())
            {
                game.RunUntil("MainMenu");
                // GetAreaInfo 1 selects the second area before LoadSPT, so the boss enemies come
                // from that area and globeAreaNum reads 1.
                game.Run("send MainMenuUI GetAreaInfo 1\nsend MainMenuUI LoadSPT");
                game.RunUntil("ChooseSPTTanxian");
                Assert.Equal(1, GlobleManager.globeAreaNum);
                Assert.Equal("海洋星", GlobleManager.globeAreaName);
                Assert.False(GlobleManager.FlagSptTanxian);
                Assert.Equal("ChooseSPTTanxian", MainMenuUI.loadName);
                Assert.False(GlobleManager.LoadPicFlag);
                // Boss mode fills two or three enemies: the boss NO_006 at level 13 is last, the
                // others are at levels 6 to 9, and there is one iconSprite clone per enemy.
                var enemies = GlobleManager.EnemyList;
                Assert.InRange(enemies.Count, 2, 3);
                Assert.Equal("NO_006", enemies.Last().Id);
                Assert.Equal(13, enemies.Last().level);
                Assert.All(enemies.Take(enemies.Count - 1), e => Assert.InRange(e.level, 6, 9));
                Assert.Equal(enemies.Count, Clones("iconSprite").Length);
                Assert.False(Get("Explore_panel").activeSelf);
                game.Run("send SPTTanXianUICtrl LoadUnARMode");
                game.RunUntil("CardGroup");
                Assert.False(CardGroupCtrl.showNullCardGroup);
            }
        }

        [Fact]
        public void ExploreModeHasOneEnemyAndBackReturnsToTheMenu()
        {
            using (var game = new TestGame())
            {
                game.RunUntil("MainMenu");
                game.Run("send MainMenuUI LoadTanXian");
                game.RunUntil("ChooseSPTTanxian");
                // Single throws unless explore mode made exactly one enemy, and that enemy must
                // not be NO_005, which the area panel shows as area 0's boss icon.
                Assert.NotEqual("NO_005", GlobleManager.EnemyList.Single().Id);
                Assert.InRange(GlobleManager.EnemyList[0].level, 1, 4);
                Assert.Equal("Head_" + GlobleManager.EnemyList[0].Id, Get("Monster_icon").GetComponent<UISprite>().spriteName);
                game.Run("send SPTTanXianUICtrl LoadARMode");
                game.RunUntil("ARCardGroup");
                // Setting loadName before loading Loading brings the game back to
                // ChooseSPTTanxian, so BackToMainMenu is checked from a reloaded screen.
                MainMenuUI.loadName = "ChooseSPTTanxian";
                Application.LoadLevel("Loading");
                game.RunUntil("ChooseSPTTanxian");
                game.Run("send SPTTanXianUICtrl BackToMainMenu");
                game.RunUntil("MainMenu");
            }
        }

        [Fact]
        public void PickingADeckStartsTheFightWithIt()
        {
            using (var game = new TestGame())
            {
                game.RunUntil("MainMenu");
                game.Run("send MainMenuUI LoadTanXian");
                game.RunUntil("ChooseSPTTanxian");
                game.Run("send SPTTanXianUICtrl LoadUnARMode");
                game.RunUntil("CardGroup");
                Assert.Single(Clones("GroupItem"));
                // FightOut 0 with no deck picked raises warnInfo3. After the single GroupItem is
                // clicked, FightOut 1 raises warnInfo0 with currGroup set to the first deck, which
                // SureFunc 0 takes into the fight.
                game.Run("send CardGroupCtrl FightOut 0");
                Assert.True(Get("warnInfo3").activeSelf);
                game.Run("send GroupItem(Clone) OnClick\nsend CardGroupCtrl FightOut 1");
                Assert.True(Get("warnInfo0").activeSelf);
                Assert.Same(CardGroupMgr.group[0], CardGroupMgr.currGroup);
                game.Run("send CardGroupCtrl SureFunc 0");
                game.RunUntil("FighterSecond");
                // The deck's two sprites become the player list in deck order.
                Assert.Equal(new[] { "NO_001", "NO_002" }, GlobleManager.PlayerList.Select(p => p.Id));
            }
        }

        [Fact]
        public void FightStartsWithStaminaTakenAndTheHudUpAndTheCountdownAttacks()
        {
            using (var game = InFight(false, (3, 4)))
            {
                // Entering the fight takes stamina at once, and the new value is saved to the
                // PlayerInfo table as well as held in memory.
                Assert.Equal(46, GlobleManager.playerinfo.vitality);
                Assert.Equal(46, new SqlManager().GetItemValue<int>("PlayerInfo", "Vitality"));
                var ui = game.Find<UIControl>("UIControl");
                Assert.Equal("精灵一", ui.name[0].text);
                Assert.Equal("精灵三", ui.name[1].text);
                // Level index 1 carries the deck's second sprite (Lv6), and index 3 carries the
                // enemy's level 4.
                Assert.Equal("Lv:6", ui.Level[1].text);
                Assert.Equal("Lv:4", ui.Level[3].text);
                var me = GlobleManager.PlayerList[0];
                Assert.Equal(me.curHp + "/" + me.maxHP, ui.HPnum[0].text);
                Assert.Equal("0/60", ui.MPnum[0].text);
                // Only the first player sprite is on the field at the start; P_NO_002 stays hidden
                // until a switch.
                Assert.False(GlobleManager.FightSprite["P_NO_002"].activeSelf);
                // After 1.2 s the choose button shows with the countdown at 9. Nine seconds later
                // the countdown has run out and the button is gone, and 10 s after that the round
                // played without input has hurt the enemy and handed the turn back.
                game.Run("wait 1.2");
                Assert.True(ui.Btn_ChooseAction.activeSelf);
                Assert.Equal("9", ui.TimeNumObj.GetComponent<UISprite>().spriteName);
                game.Run("wait 9");
                Assert.False(ui.Btn_ChooseAction.activeSelf);
                game.Run("wait 10");
                Assert.True(GlobleManager.EnemyList[0].curHp < GlobleManager.EnemyList[0].maxHP);
                Assert.True(ui.Btn_ChooseAction.activeSelf);
            }
        }

        [Fact]
        public void AttackDamageFollowsTheAttributeTable()
        {
            using (var game = InFight(false, (3, 4)))
            {
                // TimeStop is a static flag set before the first wait; this test then drives the
                // round itself by broadcasting Player_Atk.
                UIControl.TimeStop = true;
                game.Run("wait 1.2");
                FightDate me = GlobleManager.PlayerList[0], enemy = GlobleManager.EnemyList[0];
                int hp = enemy.curHp;
                UIControl.FightDef = 1; // static: a defence left pending by an earlier fight would halve it
                // [草] attacking [水]: the table's 200 doubles the damage
                int expected = (int)((me.level * 2f / 5f + 2f) * 1f * me.ATK / enemy.DEF / 1 * 2f * 5f);
                Messenger.Broadcast("Player_Atk");
                game.Run("wait 1.5");
                Assert.Equal(hp - expected, enemy.curHp);
                Assert.Equal("-" + expected, game.Find<UIControl>("UIControl").bloodlost[1].text);
            }
        }

        [Fact]
        public void SkillChooserGreysSkillsBeyondTheMpAndItemsAreUsedOnce()
        {
            using (var game = InFight(false, (3, 4)))
            {
                // SetChooseAction 2 opens the skill cards. At the starting 0 MP both are greyed,
                // and clicking one leaves choosePanel open.
                game.Run("wait 1.2\nsend UIControl SetChooseAction 2");
                var cards = Clones("ChooseCard");
                Assert.Equal(new[] { "Skill_01", "Skill_LeafStorm" }, cards.Select(c => c.GetComponent<UISprite>().spriteName));
                Assert.All(cards, c => Assert.False(c.GetComponent<UIButtonMessageWithString>().enabled));
                cards[0].SendMessage("OnClick");
                Assert.True(Get("choosePanel").activeSelf);
                // power brings MP up, then the cheap skill can be chosen
                GlobleManager.PlayerList[0].currMP = 15;
                // With 15 MP, Skill_01 becomes enabled while Skill_LeafStorm stays greyed, so each
                // card is greyed by its own cost against currMP.
                game.Run("send UIControl SetChooseAction 2\nwait 0.1");
                cards = Clones("ChooseCard");
                Assert.True(cards[0].GetComponent<UIButtonMessageWithString>().enabled);
                Assert.False(cards[1].GetComponent<UIButtonMessageWithString>().enabled);
                // SetChooseAction 5 lists the item cards. The single HP item is used on click and
                // removed from currGroup.itemCard, and a reopened list shows only the 没有卡牌
                // placeholder.
                game.Run("send UIControl CloseChoosePanel\nsend UIControl SetChooseAction 5\nwait 0.1");
                cards = Clones("ChooseCard");
                Assert.Equal("HP", cards.Single().GetComponent<UISprite>().spriteName);
                cards[0].SendMessage("OnClick");
                Assert.Empty(CardGroupMgr.currGroup.itemCard);
                game.Run("wait 0.1\nsend UIControl SetChooseAction 5\nwait 0.1");
                Assert.Equal("没有卡牌", Clones("ChooseCard").Single().GetComponent<UISprite>().spriteName);
            }
        }

        [Fact]
        public void AWholeSideSkillHealsEveryAllyAndOneBeyondTheMpIsPassedOver()
        {
            using (var game = InFight(false, (3, 4)))
            {
                UIControl.TimeStop = true;
                game.Run("wait 1.2");
                FightDate me = GlobleManager.PlayerList[0], ally = GlobleManager.PlayerList[1];
                ally.curHp = 1;
                me.currMP = 60;
                // The skill name is broadcast first and Player_Skill then runs it. Seer_Skill_03
                // at 60 MP reaches the second ally even though that ally is not on the field.
                Messenger<string>.Broadcast("Player_Skill_Do", "Seer_Skill_03");
                Messenger.Broadcast("Player_Skill");
                game.Run("wait 4");
                Assert.True(ally.curHp > 1);
                // the MP gone by its turn, the skill is passed over and the round goes on
                UIControl.TimeStop = true;
                me.currMP = 0;
                Messenger<string>.Broadcast("Player_Skill_Do", "Seer_Skill_01");
                // ChooseAction 2 with currMP at 0 must not stall the round: after 8 s the choose
                // button is back.
                Messenger<int>.Broadcast("ChooseAction", 2);
                game.Run("wait 8");
                Assert.True(game.Find<UIControl>("UIControl").Btn_ChooseAction.activeSelf);
            }
        }

        [Fact]
        public void PowerAndSwitchRunThroughTheRoundQueue()
        {
            using (var game = InFight(false, (3, 4)))
            {
                var ui = game.Find<UIControl>("UIControl");
                // Action 4 plays a round that leaves MP at 15/60, 15 up from the starting 0.
                game.Run("wait 1.2\nsend UIControl SetChooseAction 4\nwait 8");
                Assert.Equal("15/60", ui.MPnum[0].text);
                Assert.True(ui.Btn_ChooseAction.activeSelf);
                // Action 6 offers the other deck sprite. Clicking it renames the HUD at once,
                // while the field sprites swap only after the round has played out.
                game.Run("send UIControl SetChooseAction 6");
                var choice = Clones("ChooseCard").Single();
                Assert.Equal("NO_002", choice.GetComponent<UISprite>().spriteName);
                choice.SendMessage("OnClick");
                Assert.Equal("精灵二", ui.name[0].text);
                game.Run("wait 8");
                Assert.True(GlobleManager.FightSprite["P_NO_002"].activeSelf);
                Assert.False(GlobleManager.FightSprite["P_NO_001"].activeSelf);
                // a fallen sprite is offered greyed and can't be chosen
                GlobleManager.PlayerList[1].curHp = 0;
                game.Run("send UIControl SetChooseAction 6\nwait 0.1");
                Assert.False(Clones("ChooseCard").Single().GetComponent<UIButtonMessageWithString>().enabled);
            }
        }

        [Fact]
        public void AFallenEnemyIsReplacedByTheNextLivingOne()
        {
            // The first enemy is 精灵三 (area index 3) and the second is 精灵一 (index 1), both at level
            // 2.
            using (var game = InFight(false, (3, 2), (1, 2)))
            {
                UIControl.TimeStop = true;
                game.Run("wait 1.2");
                GlobleManager.EnemyList[0].curHp = 1;
                Messenger.Broadcast("Player_Atk");
                game.Run("wait 6");
                // The fallen 精灵三 moves behind the living 精灵一, which takes index 0, the enemy name
                // label and the field sprite. No win panel shows while one enemy still lives.
                Assert.Equal("NO_001", GlobleManager.EnemyList[0].Id);
                Assert.Equal(0, GlobleManager.EnemyList[1].curHp);
                Assert.Equal("精灵一", game.Find<UIControl>("UIControl").name[1].text);
                Assert.True(GlobleManager.FightSprite["E_NO_001"].activeSelf);
                Assert.False(GlobleManager.FightSprite["E_NO_003"].activeSelf);
                Assert.False(Get("PanelWin").activeSelf);
            }
        }

        [Fact]
        public void WinningAddsExpAndMarksTheBossArea()
        {
            // Boss mode against area index 0 at level 8, so winning also writes the area's
            // Winflag.
            using (var game = InFight(true, (0, 8)))
            {
                int exp = GlobleManager.playerinfo.exp;
                GlobleManager.EnemyList[0].curHp = 1;
                // Action 1 attacks the 1 HP enemy, and the 15 s wait covers both the round and the
                // win panel.
                game.Run("wait 1.2\nsend UIControl SetChooseAction 1\nwait 15");
                Assert.True(Get("PanelWin").activeSelf);
                // 180·8 = 1440, divided by 7 gives 205.71, divided by 2 gives 102.86, and the cast
                // truncates it to 102; the 8 is the enemy level.
                int gained = (int)(180 * 8 * 1f / 7 / 2);
                Assert.Equal(gained.ToString(), game.Find<UIControl>("UIControl").ExpLabel[0].text);
                var sql = new SqlManager();
                Assert.Equal(exp + gained, sql.GetItemValue<int>("PlayerInfo", "Exp"));
                // Winflag row 1 turns to 1 while row 2 stays 0, so only the fought area is marked.
                Assert.Equal(1, sql.GetItemValue<int>("AreaSprite", "Winflag", 1));
                Assert.Equal(0, sql.GetItemValue<int>("AreaSprite", "Winflag", 2));
                // GetCardSpriteInfo is called between OpenSql and CloseSql on the same SqlManager.
                // Card NO_001 is expected at 125 + 102 = 227 exp.
                sql.OpenSql(sql.DataBaseName);
                Assert.Equal(125 + gained, sql.GetCardSpriteInfo().Find(c => c.id == "NO_001").exp);
                sql.CloseSql();
                game.Run("send UIControl BackToMainMenu");
                game.RunUntil("MainMenu");
            }
        }

        [Fact]
        public void LosingShowsTheLostPanelAndPauseStopsTime()
        {
            using (var game = InFight(false, (0, 30)))
            {
                // Every player is at 1 HP and the second one at 0, so a single attack from the
                // level 30 精灵五 ends the fight in a loss.
                foreach (var me in GlobleManager.PlayerList) me.curHp = 1;
                GlobleManager.PlayerList[1].curHp = 0;
                game.Run("wait 1.2");
                Messenger.Broadcast("Enemy_Atk");
                game.Run("wait 8");
                Assert.True(Get("PanelLost").activeSelf);
                Assert.False(Get("PanelWin").activeSelf);
                // ShowPanel 2 pauses the game with Time.timeScale at 0 and PanelWarn up; ShowPanel
                // 3 sets timeScale back to 1.
                game.Run("send UIControl ShowPanel 2");
                Assert.Equal(0, Time.timeScale);
                Assert.True(Get("PanelWarn").activeSelf);
                game.Run("send UIControl ShowPanel 3");
                Assert.Equal(1, Time.timeScale);
            }
        }

        [Fact]
        public void StaminaNeverFallsBelowZero()
        {
            using (var game = new TestGame())
            {
                game.RunUntil("MainMenu");
                // With only 3 stamina, the fight's cost would go below zero. The result is clamped
                // to 0 both in memory and in PlayerInfo.
                GlobleManager.playerinfo.vitality = 3;
                GlobleManager.FlagSptTanxian = false;
                CardGroupMgr.currGroup = CardGroupMgr.group[0];
                GlobleManager.EnemyList.Clear();
                GlobleManager.EnemyList.Add(FightDate.SetDate(0, 0, 8));
                Application.LoadLevel("FighterSecond");
                game.RunUntil("FighterSecond");
                Assert.Equal(0, GlobleManager.playerinfo.vitality);
                Assert.Equal(0, new SqlManager().GetItemValue<int>("PlayerInfo", "Vitality"));
            }
        }
    }
}
