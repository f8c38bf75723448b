/*
 * Drives the main menu scene through send, type and key commands and checks panels, labels and the
 * PlayerInfo table. AtMainMenu can seed the database through a SqlManager before the menu loads,
 * so code that runs at startup sees the seeded values. Icons lists the sprite names of a parent's
 * children in child order. Some tests set GlobleManager.playerinfo flags directly to reach the
 * guide branches, and the stamina test sets UpdateVitality's private strTime field by reflection
 * to fake elapsed time.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Game.Tests.TestGame;

namespace Game.Tests
{
    public class MainMenuTests
    {
        static TestGame AtMainMenu(Action<SqlManager> before = null)
        {
            var game = new TestGame();
            // The seeding runs before RunUntil, so the menu's startup reads what was written.
            before?.Invoke(new SqlManager());
            game.RunUntil("MainMenu");
            return game;
        }
        static string[] Icons(string parent)
        {
            return Get(parent).transform.Cast<Transform>().Select(t => t.GetComponent<UISprite>().spriteName).ToArray();
        }

        [Fact]
        public void AreaPanelShowsTheAreasSpritesAndReplacesThemOnTheNextCall()
        {
            using (var game = AtMainMenu())
            {
                // The clip range is moved off zero first so the check below can show that
                // GetAreaInfo resets the scroll.
                Get("AreaPanel").GetComponent<UIPanel>().clipRange = new Vector4(50, 0, 100, 100);
                game.Run("send MainMenuUI GetAreaInfo 0\nwait 0.1");
                Assert.True(Get("showAreaInfo").activeSelf);
                Assert.Equal("克洛斯星", game.Find<UILabel>("xxStar").text);
                Assert.Equal("Head_NO_005", game.Find<UISprite>("bossIcon").spriteName);
                Assert.Equal(new[] { "Head_NO_001", "Head_NO_002", "Head_NO_003" }, Icons("AreaGrid"));
                Assert.Equal(0, Get("AreaPanel").GetComponent<UIPanel>().clipRange.x);
                // A second call replaces the grid's icons rather than adding to them: area 1 shows
                // exactly its three heads.
                game.Run("send MainMenuUI GetAreaInfo 1\nwait 0.1");
                Assert.Equal("海洋星", game.Find<UILabel>("xxStar").text);
                Assert.Equal(new[] { "Head_NO_003", "Head_NO_004", "Head_NO_008" }, Icons("AreaGrid"));
                game.Run("send MainMenuUI CloseAreaShow");
                Assert.False(Get("showAreaInfo").activeSelf);
                // with the star guide still to be seen, the guide shows instead
                GlobleManager.playerinfo.FirstStar = 1;
                game.Run("send MainMenuUI GetAreaInfo 2");
                Assert.True(Get("Guide_Star").activeSelf);
                Assert.False(Get("showAreaInfo").activeSelf);
                game.Run("send Guide_Star CloseGuide");
                Assert.False(Get("Guide_Star").activeSelf);
            }
        }

        [Fact]
        public void ShortStaminaShowsTheWarningForTwoSecondsAndStays()
        {
            using (var game = AtMainMenu())
            {
                // 7 stamina is not enough for LoadSPT. The warning is up at 1 s and gone by 2.1 s.
                GlobleManager.playerinfo.vitality = 7;
                game.Run("send MainMenuUI LoadSPT\nwait 1");
                Assert.True(Get("notEnoughVitality").activeSelf);
                game.Run("wait 1.1");
                Assert.False(Get("notEnoughVitality").activeSelf);
                // 3 stamina is not enough for LoadTanXian either, and the scene stays MainMenu.
                GlobleManager.playerinfo.vitality = 3;
                game.Run("send MainMenuUI LoadTanXian\nwait 0.5");
                Assert.True(Get("notEnoughVitality").activeSelf);
                Assert.Equal("MainMenu", Player.SceneName);
            }
        }

        [Fact]
        public void LoadSenceClearsTheTrackingListsAndGoesToTheNamedScreen()
        {
            using (var game = AtMainMenu())
            {
                // The tracking list, marker count and null-deck flag are dirtied first so that
                // LoadSence 4 can be seen resetting all three on the way to HandBook.
                GlobleManager.charactersNumberList[1] = "NO_001";
                GetMaxFramemarkerNumber.currentFramemarkerNumber = 2;
                CardGroupCtrl.showNullCardGroup = false;
                game.Run("send MainMenuUI LoadSence 4");
                game.RunUntil("HandBook");
                Assert.Empty(GlobleManager.charactersNumberList);
                Assert.Equal(0, GetMaxFramemarkerNumber.currentFramemarkerNumber);
                Assert.True(CardGroupCtrl.showNullCardGroup);
            }
        }

        [Fact]
        public void SoundSwitchSavesTheSettingAndSetsEveryVolume()
        {
            using (var game = AtMainMenu())
            {
                // The first click turns sound off. It saves SoundOnOff as 0, switches the button
                // to sound_3 and mutes every AudioSource in the scene plus those in
                // AudioOnOff.unActiveBtn. A second click saves 1 and shows sound_1.
                game.Run("send soundBtn OnClick");
                Assert.Equal(0, new SqlManager().GetItemValue<int>("PlayerInfo", "SoundOnOff"));
                Assert.Equal("sound_3", Get("soundBtn").GetComponent<UIImageButton>().normalSprite);
                Assert.Equal("sound_3", Get("soundBtn").GetComponentInChildren<UISprite>().spriteName);
                Assert.All((AudioSource[])UnityEngine.Object.FindSceneObjectsOfType(typeof(AudioSource)), a => Assert.Equal(0, a.volume));
                Assert.All(game.Find<AudioOnOff>("Main Camera").unActiveBtn, b => Assert.Equal(0, b.volume));
                game.Run("send soundBtn OnClick");
                Assert.Equal(1, new SqlManager().GetItemValue<int>("PlayerInfo", "SoundOnOff"));
                Assert.Equal("sound_1", Get("soundBtn").GetComponentInChildren<UISprite>().spriteName);
            }
        }

        [Fact]
        public void HelpPanelsShowAndHide()
        {
            using (var game = AtMainMenu())
            {
                // ShowInstruction 1 opens showInstruction0 and 0 closes it, ShowInstruction 5
                // opens showInstruction3, and ShowGuide opens showInstruction4.
                game.Run("send MainMenuUI ShowInstruction 1");
                Assert.True(Get("showInstruction0").activeSelf);
                game.Run("send MainMenuUI ShowInstruction 0\nsend MainMenuUI ShowInstruction 5\nsend MainMenuUI ShowGuide");
                Assert.False(Get("showInstruction0").activeSelf);
                Assert.True(Get("showInstruction3").activeSelf);
                Assert.True(Get("showInstruction4").activeSelf);
                game.Run("send MainMenuUI CloseGuide\nsend showInstruction3 CloseGuide");
                Assert.False(Get("showInstruction4").activeSelf);
                Assert.False(Get("showInstruction3").activeSelf);
                // With FirstInfo at 1, ShowInstruction 3 shows Guide_Info instead of
                // showInstruction1.
                GlobleManager.playerinfo.FirstInfo = 1;
                game.Run("send MainMenuUI ShowInstruction 3");
                Assert.True(Get("Guide_Info").activeSelf);
                Assert.False(Get("showInstruction1").activeSelf);
            }
        }

        [Fact]
        public void EscapeTwiceQuits()
        {
            using (var game = AtMainMenu())
            {
                // A single Escape does not quit; the second one finishes the shell.
                game.Run("key Escape");
                Assert.False(game.Shell.Finished);
                game.Run("key Escape");
                Assert.True(game.Shell.Finished);
            }
        }

        [Fact]
        public void ResetFuncRestoresStaminaAndClearsThePassword()
        {
            // Stamina 10 and a password are seeded; ResetFunc must restore stamina to 50 and store
            // an empty Pwd.
            using (var game = AtMainMenu(sql => sql.SetItemValue("PlayerInfo", new[] { "Vitality", "Pwd" }, new object[] { 10, "secret" })))
            {
                game.Run("send MainMenuUI ResetFunc");
                var sql = new SqlManager();
                Assert.Equal(50, sql.GetItemValue<int>("PlayerInfo", "Vitality"));
                Assert.Equal(string.Empty, sql.GetItemValue<string>("PlayerInfo", "Pwd"));
            }
        }

        [Fact]
        public void ProfileShowsThePlayerAndSavesNameAndAvatar()
        {
            using (var game = AtMainMenu(sql => sql.SetItemValue("PlayerInfo", "Exp", 27000)))
            {
                // 27000 exp is seeded, so the profile shows 满级 and Lv:30.
                Assert.Equal("满级", game.Find<UILabel>("playExp").text);
                Assert.Equal("Lv:30", game.Find<UILabel>("playLevel").text);
                Assert.Equal("50/50", game.Find<UILabel>("playVitality").text);
                // The name is saved only after input, OnInputChanged and the sure click, in that
                // order.
                game.Run("send UIgetplayerinfo ShowModify\ntype playNameInput 新名字\nsend UIgetplayerinfo OnInputChanged\nsend sure OnClick");
                Assert.Equal("新名字", new SqlManager().GetItemValue<string>("PlayerInfo", "Name"));
                Assert.Equal("新名字", game.Find<UILabel>("playName").text);

                // confirmed without a tap, the avatar stays
                game.Run("send UIgetplayerinfo ShowModifyIcon\nsend UIgetplayerinfo UpdateIcon");
                // Confirming without a tap keeps HeadID at 1.
                Assert.Equal(1, new SqlManager().GetItemValue<int>("PlayerInfo", "HeadID"));
                game.Run("send UIgetplayerinfo ShowModifyIcon");
                var items = Get("IconGrid").transform.Cast<Transform>().Select(t => t.GetComponent<UICheckbox>()).ToList();
                // The picker has 12 items, with the first one checked to match HeadID 1 and three
                // of them disabled.
                Assert.Equal(12, items.Count);
                Assert.True(items[0].isChecked);
                Assert.Equal(3, items.Count(i => !i.enabled));
                // Clicking the third clone checks items[2] and unchecks the first, and UpdateIcon
                // then saves HeadID 3 and shows Head_NO_003.
                game.Run("send IconItem(Clone)#3 OnClick");
                Assert.True(items[2].isChecked);
                Assert.False(items[0].isChecked);
                game.Run("send UIgetplayerinfo UpdateIcon");
                Assert.Equal(3, new SqlManager().GetItemValue<int>("PlayerInfo", "HeadID"));
                Assert.Equal("Head_NO_003", game.Find<UISprite>("playIcon[0]").spriteName);
                // a later open reuses the items, with the scroll reset
                Get("IconPanel").GetComponent<UIPanel>().clipRange = new Vector4(0, 80, 10, 10);
                game.Run("send UIgetplayerinfo ShowModifyIcon");
                Assert.Equal(12, Get("IconGrid").transform.Cast<Transform>().Count());
                Assert.Equal(0, Get("IconPanel").GetComponent<UIPanel>().clipRange.y);
            }
        }

        [Fact]
        public void BlankNameGreysTheConfirmButton()
        {
            using (var game = AtMainMenu())
            {
                var sure = Get("sure");
                // The typed value "|" greys the button to sure2 and disables its message
                // component.
                game.Run("send UIgetplayerinfo ShowModify\ntype playNameInput |\nsend UIgetplayerinfo OnInputChanged");
                Assert.Equal("sure2", sure.GetComponent<UIImageButton>().normalSprite);
                Assert.False(sure.GetComponent<UIButtonMessageWithInt>().enabled);
                string name = new SqlManager().GetItemValue<string>("PlayerInfo", "Name");
                // Empty input keeps the button greyed, and clicking it leaves the stored name
                // unchanged; typing 名字 brings back sure0 and enables it.
                game.Run("type playNameInput\nsend UIgetplayerinfo OnInputChanged\nsend sure OnClick");
                Assert.Equal("sure2", sure.GetComponentInChildren<UISprite>().spriteName);
                Assert.Equal(name, new SqlManager().GetItemValue<string>("PlayerInfo", "Name"));
                game.Run("type playNameInput 名字\nsend UIgetplayerinfo OnInputChanged");
                Assert.Equal("sure0", sure.GetComponentInChildren<UISprite>().spriteName);
                Assert.True(sure.GetComponent<UIButtonMessageWithInt>().enabled);
            }
        }

        [Fact]
        public void StaminaComesBackOnePointInFiveMinutesUpToFifty()
        {
            string before = DateTime.Now.AddMinutes(-17).ToString("yyyy-MM-dd HH:mm");
            // Seeding 40 stamina with a last count 17 minutes ago gives 43 at startup: 17 / 5 is 3
            // whole points.
            using (var game = AtMainMenu(sql => sql.SetItemValue("PlayerInfo", new[] { "Vitality", "Time" }, new object[] { 40, before })))
            {
                var sql = new SqlManager();
                Assert.Equal(43, sql.GetItemValue<int>("PlayerInfo", "Vitality"));
                Assert.Equal(43, GlobleManager.playerinfo.vitality);
                // while running: more than five minutes since the last count add a point each five
                var vitality = game.Find<UpdateVitality>("UpdateVitality");
                // strTime holds the time of the last count, and setting it by reflection fakes
                // elapsed time for the next frame.
                var strTime = typeof(UpdateVitality).GetField("strTime", BindingFlags.NonPublic | BindingFlags.Instance);
                string eleven = DateTime.Now.AddMinutes(-11).ToString("yyyy-MM-dd HH:mm");
                strTime.SetValue(vitality, eleven);
                Player.Frame();
                // Eleven minutes give 2 points, 43 to 45. The saved time moves on by 10 minutes,
                // not to now, so the spare minute carries over.
                Assert.Equal(45, sql.GetItemValue<int>("PlayerInfo", "Vitality"));
                // the minute left over counts towards the next point, and five minutes make one
                Assert.Equal(DateTime.Parse(eleven).AddMinutes(10).ToString("yyyy-MM-dd HH:mm"), sql.GetItemValue<string>("PlayerInfo", "Time"));
                strTime.SetValue(vitality, DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm"));
                Player.Frame();
                Assert.Equal(46, sql.GetItemValue<int>("PlayerInfo", "Vitality"));
                // a day and five minutes away fill it to the cap, while running and at the start
                sql.SetItemValue("PlayerInfo", "Vitality", 30);
                // A day and five minutes away would add far more than the missing 20 points, so
                // stamina stops at the cap of 50.
                string dayAgo = DateTime.Now.AddDays(-1).AddMinutes(-5).ToString("yyyy-MM-dd HH:mm");
                strTime.SetValue(vitality, dayAgo);
                Player.Frame();
                Assert.Equal(50, GlobleManager.playerinfo.vitality);
                sql.SetItemValue("PlayerInfo", "Time", dayAgo);
                // GetDif returns whole minutes since the saved time, with one minute of slack
                // because the times are cut to the minute.
                Assert.InRange(sql.GetDif(), 24 * 60 + 5, 24 * 60 + 6);
                // back to the menu: the kept object stays the only one
                game.Run("send MainMenuUI LoadRank");
                game.RunUntil("Rank");
                Assert.Same(vitality, game.Find<UpdateVitality>("UpdateVitality"));
                MainMenuUI.loadName = "MainMenu";
                Application.LoadLevel("Loading");
                game.RunUntil("MainMenu");
                Player.Frame();
                Assert.Single(GameObject.FindGameObjectsWithTag("Vitality"));
            }
        }
    }
}
