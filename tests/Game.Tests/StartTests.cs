/*
 * Starts a fresh game in its own data folder and checks, once the main menu runs, that the
 * database file exists there and was read into the game's static managers: player info, the area
 * and group card lists, the card base and the player icon. It also checks the values written back
 * at start.
 */
using System.IO;
using Fight;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartReadsTheShippedDatabaseAndReachesTheMainMenu()
        {
            using (var game = new TestGame())
            {
                game.RunUntil("MainMenu");
                Assert.True(File.Exists(Path.Combine(game.Data, "db_ARCardass.db")));
                Assert.Equal("玩家", GlobleManager.playerinfo.name);
                Assert.Equal(20, GlobleManager.playerinfo.cost);
                Assert.Equal(5, AreaSpriteMgr.AreaspriteCard.Count);
                Assert.Equal("NO_005", AreaSpriteMgr.AreaspriteCard[0].spriteCard[0].id);
                Assert.Equal(5, CardGroupMgr.group.Count);
                Assert.Equal(new[] { "NO_001", "NO_002" }, CardGroupMgr.group[0].spriteCard.ConvertAll(c => c.id));
                Assert.Equal(12, GetAllCardDate.cardDateBase.spriteCard.Count);
                Assert.Equal("Head_NO_001", GameObject.Find("playerIcon").GetComponent<UISprite>().spriteName);
                // the stored sound setting is applied and saved, and the stamina clock is saved
                var sql = new SqlManager();
                Assert.Equal(1, sql.GetItemValue<int>("PlayerInfo", "SoundOnOff"));
                // Only the first ten characters of the stored Time are compared, so only today's
                // date is checked and not the time of day.
                Assert.Equal(System.DateTime.Now.ToString("yyyy-MM-dd"), sql.GetItemValue<string>("PlayerInfo", "Time").Substring(0, 10));
                Assert.Single(GameObject.FindGameObjectsWithTag("Vitality"));
            }
        }
    }
}
