/*
 * Checks the marker-driven free fight. InFreeFight tracks two frame markers so the two sprite
 * cards face each other, then waits for the fight to be set up. Tests press the attacker's hit
 * button through Hit or step single frames with Player.Frame. Fight state is read from
 * FightResourcesLoad's static per-side arrays, indexed by attackOne and defenseOne, and the shown
 * values come from the labels of the FightResourcesLoad component on FreeFightUI. Sides swap after
 * each hit, and moving, losing or swapping a marker changes what the scene shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.TestGame;

namespace Game.Tests
{
    public class FreeFightTests
    {
        /// <summary>Sprite cards 1 (精灵一) and 2 (精灵二) face to face, card 2 on the left.</summary>
        static TestGame InFreeFight(string second = "track FrameMarker2 -1 0 3 180")
        {
            // LoadSence 2 opens FreeFight. The 3.5 s wait lets the tracked markers be taken up and
            // the fight set up before any check.
            var game = new TestGame();
            game.RunUntil("MainMenu");
            game.Run("send MainMenuUI LoadSence 2");
            game.RunUntil("FreeFight");
            game.Run("track FrameMarker1 0 0 5 0\n" + second + "\nwait 3.5");
            return game;
        }
        /// <summary>
        /// The component is looked up on each call rather than kept, so it always comes from the
        /// FreeFightUI object of the current scene.
        /// </summary>
        static FightResourcesLoad UI() { return Get("FreeFightUI").GetComponent<FightResourcesLoad>(); }
        /// <summary>Clicks the attacker's hit button and runs the round to its end.</summary>
        static void Hit(TestGame game) { game.Run($"send hitStrengButton{FightResourcesLoad.attackOne} OnClick\nwait 3"); }

        [Fact]
        public void FacingCardsBringTheFightWithBothSidesFromTheDatabase()
        {
            using (var game = InFreeFight())
            {
                Assert.Equal(new[] { "FM_1", "FM_2" }, GlobleManager.charactersList.Keys);
                Assert.True(FightCheckUp.Gofighting);
                Assert.False(Get("title").activeSelf);
                var ui = UI();
                // Card 2 is on the left, so index 0 shows 精灵二 at 2560 HP and index 1 shows 精灵一 at
                // 2680, both full.
                Assert.Equal(new[] { "精灵二", "精灵一" }, ui.fightCharactarsNameTextMash.Take(2).Select(l => l.text));
                Assert.Equal("2560/2560", ui.bloodHP[0].text);
                Assert.Equal("2680/2680", ui.bloodHP[1].text);
                Assert.Equal("60/60", ui.bloodMP[0].text);
                Assert.Equal("Head_NO_002", ui.fightCharactarsIcon[0].spriteName);
            }
            // With the second marker's last track value at 90 instead of 180, the cards no longer
            // face each other, so no fight starts and the title prompt stays.
            using (var game = InFreeFight("track FrameMarker2 -1 0 3 90"))
            {
                Assert.False(FightCheckUp.Gofighting);
                Assert.True(Get("title").activeSelf);
            }
        }

        [Fact]
        public void AHitTakesTheFormulasDamageFromTheDefenderAndSidesSwap()
        {
            using (var game = InFreeFight())
            {
                int attacker = FightResourcesLoad.attackOne, defender = FightResourcesLoad.defenseOne;
                Assert.True(Get("hitStrengButton" + attacker).activeSelf);
                float hp = FightResourcesLoad.fightCharactarsCurrentHP[defender];
                // Damage is 378·ATK/DEF in float; for example, ATK 20 and DEF 30 give 252.
                float damage = 378f * FightResourcesLoad.fightCharactarsATK[attacker] / FightResourcesLoad.fightCharactarsDEF[defender];
                Hit(game);
                Assert.Equal(hp - damage, FightResourcesLoad.fightCharactarsCurrentHP[defender], 2);
                // The HP label truncates the remaining hp while the hit label rounds the damage
                // up. From 2560 hp, a damage of 252.4 shows 2307/2560 and "-253".
                Assert.Equal((int)(hp - damage) + "/" + FightResourcesLoad.fightCharactarsTotalHP[defender], UI().bloodHP[defender].text);
                Assert.Equal((hp - damage) / FightResourcesLoad.fightCharactarsTotalHP[defender], UI().blood[defender].GetComponent<UISlider>().sliderValue, 3);
                Assert.Equal("-" + Mathf.CeilToInt(damage), UI().bloodNum[defender].text);
                // After the hit, the defender becomes the attacker and its own hit button shows.
                Assert.Equal(defender, FightResourcesLoad.attackOne);
                Assert.True(Get("hitStrengButton" + defender).activeSelf);
                // the cards swap places: each keeps its hp, shown whole
                game.Run("track FrameMarker1 -1 0 3 180\ntrack FrameMarker2 0 0 5 0\nwait 0.1");
                Assert.Equal("精灵一", UI().fightCharactarsNameTextMash[0].text);
                Assert.All(UI().bloodHP.Take(2), l => Assert.Matches(@"^\d+/\d+$", l.text));
            }
        }

        [Fact]
        public void TheRingsSizeSetsTheHitAndTheRoundsEndHitsWithNothing()
        {
            using (var game = InFreeFight())
            {
                // The ring is found by its name, which includes the attacker's index, and its
                // scale is sampled once per frame.
                var ring = Player.SceneObjects().First(g => g.name == "hitStrengthRing[" + FightResourcesLoad.attackOne + "]").transform;
                int[] seen = new int[5];
                for (int i = 0; i < 40; i++)
                {
                    Player.Frame();
                    float size = ring.localScale.x;
                    if (size >= 1f) continue;
                    // A scale below 1 maps to a strength band. For example, 0.62 is under 0.65 but
                    // not under 0.6, so it gives 2; from 0.7 up it gives 4.
                    int expected = size < 0.55f ? 0 : size < 0.6f ? 1 : size < 0.65f ? 2 : size < 0.7f ? 3 : 4;
                    Assert.Equal(expected, ButtonHitStrength.hitStrengthValue);
                    seen[expected]++;
                }
                // Each of the five bands must appear at least once in the 40 sampled frames.
                Assert.All(seen, n => Assert.True(n > 0));
                // Stepping until roundTimeGo is false, capped at 300 frames, lets the round run
                // out without a press. That leaves strength 5, skill "nothing" and a critical
                // multiplier of 1.
                for (int i = 0; i < 300 && ButtonHitStrength.roundTimeGo; i++) Player.Frame();
                Assert.Equal(5, ButtonHitStrength.hitStrengthValue);
                Assert.Equal("nothing", ButtonHitStrength.skillName);
                Assert.Equal(1f, FightResult.CriticalMultplier);
                // the hit with nothing plays the attacker's normal attack
                Player.Frame();
                int a = FightResourcesLoad.attackOne;
                // The animation name takes the part of the ID after its underscore, so NO_002
                // plays normal_attack@002.
                Assert.True(FightResourcesLoad.fightCharactars[a].animation.IsPlaying("normal_attack@" + FightResourcesLoad.fightCharactarsID[a].Split('_')[1]));
            }
        }

        [Fact]
        public void DeathEndsTheGameAndRestartBringsFullHp()
        {
            using (var game = InFreeFight())
            {
                int defender = FightResourcesLoad.defenseOne;
                // With 1 HP left, any hit on the defender is fatal.
                FightResourcesLoad.fightCharactarsCurrentHP[defender] = 1;
                Hit(game);
                Assert.True(FightRound.deathFlag);
                Assert.Equal("0/" + FightResourcesLoad.fightCharactarsTotalHP[defender], UI().bloodHP[defender].text);
                Assert.NotNull(FightResourcesLoad.fightCharactars[defender].transform.Find("Seer_Effect_Dead(Clone)"));
                // The game-over sprite shows by 2 s and gives way to the restart button by 3 s.
                // Restarting clears deathFlag and refills the defender's hp.
                game.Run("wait 2");
                Assert.True(Get("GameOverSprite").activeSelf);
                Assert.False(Get("RestartButton").activeSelf);
                game.Run("wait 1");
                Assert.False(Get("GameOverSprite").activeSelf);
                Assert.True(Get("RestartButton").activeSelf);
                game.Run("send RestartButton OnClick\nwait 0.5");
                Assert.False(FightRound.deathFlag);
                Assert.Equal(FightResourcesLoad.fightCharactarsTotalHP[defender], FightResourcesLoad.fightCharactarsCurrentHP[defender]);
                Assert.False(Get("RestartButton").activeSelf);
            }
        }

        [Fact]
        public void ACardTakenAwayWarnsAndAfterTenSecondsGoesBackToTheMenu()
        {
            using (var game = InFreeFight())
            {
                // Losing a marker mid-fight shows interruptShow and stops the fight. At 9.5 s the
                // scene is still FreeFight, and RunUntil then waits for the return to MainMenu.
                game.Run("lose FrameMarker2\nwait 1.5");
                Assert.True(Get("interruptShow").activeSelf);
                Assert.False(FightCheckUp.Gofighting);
                game.Run("wait 8");
                Assert.Equal("FreeFight", Player.SceneName);
                game.RunUntil("MainMenu");
            }
        }

        [Fact]
        public void BackLeavesTheFight()
        {
            using (var game = InFreeFight())
            {
                // Going back mid-round must leave no fight state behind for the next visit.
                game.Run("send ButtonHitStrength BackToMainMenu");
                game.RunUntil("MainMenu");
                // entered again after leaving mid-round: nothing but the prompt shows, and facing cards fight
                game.Run("send MainMenuUI LoadSence 2");
                game.RunUntil("FreeFight");
                Assert.True(Get("title").activeSelf);
                Assert.DoesNotContain(new[] { "GameOverSprite", "interruptShow", "hitStrengButton0", "hitStrengButton1" }, n => Get(n).activeSelf);
                game.Run("track FrameMarker1 0 0 5 0\ntrack FrameMarker2 -1 0 3 180\nwait 3.5");
                Assert.True(FightCheckUp.Gofighting);
                Assert.True(Get("hitStrengButton" + FightResourcesLoad.attackOne).activeSelf);
            }
        }
    }
}
