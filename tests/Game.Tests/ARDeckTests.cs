/*
 * Drives the AR deck-building scene through scripted game steps. A card is scanned by marking its
 * frame marker tracked and then lost. The deck shows up as small card names, a remaining-cost
 * label and rows in the card database. The tests cover adding and refusing scanned cards, taking
 * one back out, the fight-out questions with their scene changes, and an AR fight that halts
 * whenever its marker leaves view.
 */
using System.Linq;
using Fight;
using UnityEngine;
using Xunit;
using static Game.Tests.TestGame;

namespace Game.Tests
{
    public class ARDeckTests
    {
        /// <summary>
        /// Reaches the AR card group from the main menu by the expedition path; each message is
        /// sent only after RunUntil has seen the scene it is meant for.
        /// </summary>
        static TestGame AtARCardGroup()
        {
            var game = new TestGame();
            game.RunUntil("MainMenu");
            game.Run("send MainMenuUI LoadTanXian");
            game.RunUntil("ChooseSPTTanxian");
            game.Run("send SPTTanXianUICtrl LoadARMode");
            game.RunUntil("ARCardGroup");
            return game;
        }
        static void Scan(TestGame game, params int[] markers)
        {
            // Each marker is in view for 0.1 s and out of view for 1.1 s before the next one, so
            // the ids are scanned one at a time in the order given.
            foreach (int id in markers) game.Run($"track FrameMarker{id}\nwait 0.1\nlose FrameMarker{id}\nwait 1.1");
        }
        /// <summary>
        /// The first label of the card group controller holds the remaining cost as text.
        /// </summary>
        static string Remaining() { return Get("CardGroupUI").GetComponent<ARCardGroupCtrl>().lableUI[0].text; }

        [Fact]
        public void ScanningCardsAddsThemAndRefusesWhatDoesNotFit()
        {
            using (var game = AtARCardGroup())
            {
                Assert.Equal("20", Remaining());
                Scan(game, 1, 2, 205, 298);
                // Marker 205 adds Skill_04 and marker 298 adds MP, and the next two asserts show
                // each one also marked owned in the database.
                Assert.Equal(new[] { "NO_001", "NO_002", "Skill_04", "MP" }, Small());
                // 20 − 14 = 6 for the four cards; the next test shows that marker 1 costs 2, so
                // the other three cost 4 together.
                Assert.Equal("14", Remaining());
                Assert.Equal(1, TestGame.Read(sql => sql.GetCardSkillInfo().Single(c => c.id == "Seer_Skill_04").has));
                Assert.Equal(1, TestGame.Read(sql => sql.GetCardItemInfo().Single(c => c.id == "Props_MP").has));
                // Marker 1, already in the deck, brings warning 5 and marker 5 brings warning 10;
                // each warning is gone 2.1 s after its marker is lost.
                foreach (var (marker, warning) in new[] { (1, 5), (5, 10) })
                {
                    game.Run($"track FrameMarker{marker}\nwait 0.1");
                    Assert.True(Get($"warnInfo{warning}").activeSelf);
                    game.Run($"lose FrameMarker{marker}\nwait 2.1");
                    Assert.False(Get($"warnInfo{warning}").activeSelf);
                }
                Scan(game, 3);
                // NO_003 was the third sprite, so the fourth, from marker 4, is refused with
                // warning 4.
                game.Run("track FrameMarker4\nwait 0.1");
                Assert.True(Get("warnInfo4").activeSelf);
                game.Run("lose FrameMarker4\nwait 1.1");
                // A cap of 9 leaves no room for marker 202, which brings warning 2 and adds
                // nothing, so the deck stays at five cards.
                Get("CardGroupUI").GetComponent<ARCardGroupCtrl>().cardGroupMaxCost = 9;
                game.Run("track FrameMarker202\nwait 0.1");
                Assert.True(Get("warnInfo2").activeSelf);
                Assert.Equal(5, Small().Length);
            }
        }

        [Fact]
        public void RemovingASmallCardGivesItsCostBack()
        {
            using (var game = AtARCardGroup())
            {
                Scan(game, 1, 202);
                Assert.Equal("16", Remaining());
                // The second small card is the one marker 202 added; removing it takes the label
                // from 16 back to 18, so that card cost 2.
                game.Run("send SmallCardItem(Clone)#2 OnClick\nwait 0.1");
                Assert.Equal(new[] { "NO_001" }, Small());
                Assert.Equal("18", Remaining());
            }
        }

        [Fact]
        public void FightOutAsksAndTheAnswerChoosesTheScene()
        {
            using (var game = AtARCardGroup())
            {
                game.Run("send CardGroupUI FightOut");
                Assert.True(Get("warnInfo3").activeSelf);
                Scan(game, 1);
                game.Run("send CardGroupUI FightOut");
                Assert.True(Get("warnInfo0").activeSelf);
                Assert.Equal("NO_001", CardGroupMgr.currGroup.spriteCard.Single().id);
                // Cancelling warning 0 and then opening warning 1 leads, by answer 2, to the card
                // group screen with a deck present.
                game.Run("send CardGroupUI CancelFunc 0\nsend CardGroupUI ShowOKCancel 1");
                Assert.False(Get("warnInfo0").activeSelf);
                Assert.True(Get("warnInfo1").activeSelf);
                game.Run("send CardGroupUI SureFunc 2");
                game.RunUntil("CardGroup");
                Assert.False(CardGroupCtrl.showNullCardGroup);
                game.Run("send CardGroupCtrl ARmode");
                game.RunUntil("ARCardGroup");
                // left with a card in view, then reached again by the expedition's AR choice
                game.Run("track FrameMarker1\nwait 0.1\nsend CardGroupUI SureFunc 1");
                game.RunUntil("MainMenu");
                game.Run("send MainMenuUI LoadTanXian");
                game.RunUntil("ChooseSPTTanxian");
                game.Run("send SPTTanXianUICtrl LoadARMode");
                game.RunUntil("ARCardGroup");
                // Only NO_002 is in the deck, so neither the card in view on leaving nor the
                // earlier NO_001 deck carries into the new visit.
                Scan(game, 2);
                Assert.Equal(new[] { "NO_002" }, Small());
            }
        }

        [Fact]
        public void TheARFightRunsOnlyWhileItsMarkerIsSeen()
        {
            using (var game = AtARCardGroup())
            {
                Scan(game, 1);
                game.Run("send CardGroupUI FightOut\nsend CardGroupUI SureFunc 0");
                game.RunUntil("FighterAR");
                var ui = game.Find<UIControl>("UIControl");
                game.Run("wait 2");
                Assert.False(ui.Btn_ChooseAction.activeSelf);
                game.Run("track FrameMarker0\nwait 1.2");
                Assert.True(Player.SceneObjects().Any(g => g.name == "Seer_Effect_Appear(Clone)"));
                Assert.True(ui.Btn_ChooseAction.activeSelf);
                Assert.False(FightRoundCtrl.StopFightMsg);
                // Losing the marker sets the stop flag, shows ShowWarn and hides the action
                // button; finding it again clears the flag and the warning within 0.1 s, but the
                // button needs another 1.2 s.
                game.Run("lose FrameMarker0\nwait 1.2");
                Assert.True(FightRoundCtrl.StopFightMsg);
                Assert.True(Get("ShowWarn").activeSelf);
                Assert.False(ui.Btn_ChooseAction.activeSelf);
                game.Run("track FrameMarker0\nwait 0.1");
                Assert.False(FightRoundCtrl.StopFightMsg);
                Assert.False(Get("ShowWarn").activeSelf);
                game.Run("wait 1.2");
                Assert.True(ui.Btn_ChooseAction.activeSelf);
            }
        }
    }
}
