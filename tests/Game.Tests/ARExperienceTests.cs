/*
 * Drives the AR experience scene, where each tracked frame marker or image target brings its
 * character, effects and entries in the global character lists. Losing the marker takes them away
 * after a delay. The tests cover the cap of five characters with its waiting queue, skill and item
 * cards, image targets and the movie, the touch key, the on-screen prompt and the way back to the
 * main menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.TestGame;

namespace Game.Tests
{
    public class ARExperienceTests
    {
        static TestGame AtARExperience()
        {
            var game = new TestGame();
            game.RunUntil("MainMenu");
            game.Run("send MainMenuUI LoadSence 1");
            game.RunUntil("ARExperience");
            return game;
        }
        /// <summary>
        /// Matches by name and needs the object to be active in the hierarchy, so a clone under a
        /// hidden parent counts as not shown.
        /// </summary>
        static bool Shown(string name) { return Player.SceneObjects().Any(g => g.name == name && g.activeInHierarchy); }

        [Fact]
        public void ASpriteCardBringsItsCharacterAndLosingItTakesItAway()
        {
            using (var game = AtARExperience())
            {
                game.Run("track FrameMarker1\nwait 3");
                Assert.True(Shown("ARSeer_NO_001(Clone)"));
                Assert.True(Shown("Seer_Sound_Appear(Clone)") || Shown("Seer_Effect_Appear(Clone)"));
                // Characters are keyed FM_ plus the marker id, while the shown list holds card
                // info under the card id.
                Assert.Equal(new[] { "FM_1" }, GlobleManager.charactersList.Keys);
                Assert.Equal("NO_001", GlobleManager.showCharactersList.Single().id);
                Assert.True(GlobleManager.charactersList["FM_1"].animation.IsPlaying("idle@001"));
                // The character stays for at least 0.5 s after its marker is lost, and by 1.5 s it
                // is gone and both lists are empty.
                game.Run("lose FrameMarker1\nwait 0.5");
                Assert.True(Shown("ARSeer_NO_001(Clone)"));
                game.Run("wait 1");
                Assert.False(Shown("ARSeer_NO_001(Clone)"));
                Assert.Empty(GlobleManager.charactersList);
                Assert.Empty(GlobleManager.showCharactersList);
            }
        }

        [Fact]
        public void OverTheCapAMarkerWaitsWithTheWarningAndIsShownWhenOneIsLost()
        {
            using (var game = AtARExperience())
            {
                // found again within its second, then lost: a card that waits later is still offered
                game.Run("track FrameMarker6\nwait 0.1\nlose FrameMarker6\nwait 0.5\ntrack FrameMarker6\nwait 0.1\nlose FrameMarker6\nwait 1.5");
                // Seven markers come at once against a cap of five, so NO_006 and NO_007 wait and
                // the over-cap warning shows.
                game.Run("track FrameMarker1\ntrack FrameMarker2\ntrack FrameMarker3\ntrack FrameMarker4\ntrack FrameMarker5\ntrack FrameMarker6\ntrack FrameMarker7\nwait 1");
                Assert.Equal(5, GlobleManager.charactersList.Count);
                Assert.False(Shown("ARSeer_NO_006(Clone)") || Shown("ARSeer_NO_007(Clone)"));
                Assert.True(Get("overCardMaxNum").activeSelf);
                // the queue is re-offered once: one queued card takes the freed slot, the other waits again
                game.Run("lose FrameMarker2\nwait 1.5");
                // Exclusive or: exactly one waiting card took the slot freed by NO_002, and the
                // count stays at five.
                Assert.True(Shown("ARSeer_NO_006(Clone)") ^ Shown("ARSeer_NO_007(Clone)"));
                Assert.False(Shown("ARSeer_NO_002(Clone)"));
                Assert.Equal(5, GetMaxFramemarkerNumber.currentFramemarkerNumber);
                game.Run("lose FrameMarker3\nwait 1.5");
                Assert.True(Shown("ARSeer_NO_006(Clone)") && Shown("ARSeer_NO_007(Clone)"));
                Assert.Equal(5, GetMaxFramemarkerNumber.currentFramemarkerNumber);
                Assert.False(Get("overCardMaxNum").activeSelf);
            }
        }

        [Fact]
        public void ASkillCardPlaysOnCharactersOfItsAttributeAndBecomesOwnedOnce()
        {
            using (var game = AtARExperience())
            {
                // no character yet: the hint shows for a second
                game.Run("track FrameMarker208\nwait 0.1");
                Assert.True(Get("CharacterFirst").activeSelf);
                game.Run("wait 1");
                Assert.False(Get("CharacterFirst").activeSelf);
                game.Run("lose FrameMarker208\nwait 1.5\ntrack FrameMarker4\ntrack FrameMarker1\nwait 3\ntrack FrameMarker208\nwait 0.1");
                // Marker 4's character plays the skill with its effect as a child, while marker
                // 1's does not. Marker 208 has now been tracked twice, yet has is 1 both in the
                // database and in the cached card data.
                GameObject thunder = GlobleManager.charactersList["FM_4"];
                Assert.True(thunder.animation.IsPlaying("skill_attack@004"));
                Assert.NotNull(thunder.transform.Find("Seer_Effect_ThunderBird(Clone)"));
                Assert.False(GlobleManager.charactersList["FM_1"].animation.IsPlaying("skill_attack@001"));
                Assert.Equal(1, TestGame.Read(sql => sql.GetCardSkillInfo().Single(c => c.id == "Seer_Skill_ThunderBird").has));
                Assert.Equal(1, GetAllCardDate.cardDateBase.skillCard.Single(s => s.id == "Seer_Skill_ThunderBird").has);
            }
        }

        [Fact]
        public void AnItemCardShowsTheItemWarningAndBecomesOwned()
        {
            using (var game = AtARExperience())
            {
                // An item card needs no character: its warning shows at once, the item is marked
                // owned, and the warning is gone 1.1 s later.
                game.Run("track FrameMarker298\nwait 0.1");
                Assert.True(Get("ItemCardWarn").activeSelf);
                Assert.Equal(1, TestGame.Read(sql => sql.GetCardItemInfo().Single(c => c.id == "Props_MP").has));
                game.Run("wait 1");
                Assert.False(Get("ItemCardWarn").activeSelf);
            }
        }

        [Fact]
        public void AnImageTargetBringsItsCharacterAndTheMovieOnlyWithoutMarkers()
        {
            using (var game = AtARExperience())
            {
                // Image targets are tracked by name rather than by FrameMarker id, and the movie
                // target brings its clip beside the character.
                game.Run("track NO_009\ntrack ImageTargetMovie\nwait 0.5");
                Assert.True(Shown("ARSeer_NO_009(Clone)"));
                Assert.True(Shown("movie00(Clone)"));
                // With marker 1 in view, image target NO_010 brings no character even after 3.5 s,
                // and the movie warning shows instead.
                game.Run("lose NO_009\nlose ImageTargetMovie\nwait 1.5\ntrack FrameMarker1\nwait 0.5\ntrack NO_010\nwait 3.5");
                Assert.False(Shown("ARSeer_NO_010(Clone)"));
                Assert.True(Get("movieWarningWord").activeSelf);
            }
        }

        [Fact]
        public void TouchPlaysARandomAnimationOnEveryCharacter()
        {
            using (var game = AtARExperience())
            {
                // an image character that has come and gone is no longer touched
                game.Run("track NO_009\nwait 1\nlose NO_009\nwait 2");
                // Two seconds after NO_009 is lost the shown list is empty again, so the touch
                // below reaches only the two marker characters.
                Assert.Empty(GlobleManager.showCharactersList);
                // Key A may play any of three attacks, so each character is checked against all
                // three names with its own number suffix.
                game.Run("track FrameMarker1\ntrack FrameMarker2\nwait 3\nkey A\nwait 0.1");
                foreach (var (key, number) in new[] { ("FM_1", "001"), ("FM_2", "002") })
                    Assert.Contains(new[] { "normal_attack", "heavy_attack", "skill_attack" },
                        a => GlobleManager.charactersList[key].animation.IsPlaying(a + "@" + number));
                Assert.True(TouchAnimationInfo.touchON);
            }
        }

        [Fact]
        public void ThePromptShowsWhileNothingIsSeenAndBackLeavesTheScene()
        {
            using (var game = AtARExperience())
            {
                // Nothing is tracked yet, so the prompt is up; a single tracked marker hides it
                // within 0.1 s.
                Assert.True(Get("promptUI").activeSelf);
                game.Run("track FrameMarker1\nwait 0.1");
                Assert.False(Get("promptUI").activeSelf);
                game.Run("send ARExperienceCtrl BackToMainMenu");
                game.RunUntil("MainMenu");
            }
        }
    }
}
