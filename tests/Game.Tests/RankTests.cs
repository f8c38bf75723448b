/*
 * Drives the Rank scene against a game server started per test. Seed registers users over a raw
 * game socket and drains their replies. AtRank opens a fresh game and walks it from the main menu
 * into Rank, and each test then sends UI commands and reads the ranking rows and the self row.
 * Checks that depend on a server reply go through Until, which runs frames in real time, while
 * local checks read the scene at once.
 */
using System.Linq;
using System.Text;
using game.GUser;
using UnityEngine;
using Xunit;
using static Game.Tests.TestGame;

namespace Game.Tests
{
    public class RankTests
    {
        /// <summary>
        /// With savedName set, the pair is written to PlayerInfo before the first frame, so the
        /// scene already finds it when it starts. ASavedPasswordLogsInByItself relies on that
        /// order.
        /// </summary>
        static TestGame AtRank(GameServerRun server, string savedName = null, string savedPwd = "")
        {
            var game = new TestGame();
            if (savedName != null) new SqlManager().SetItemValue("PlayerInfo", new[] { "PlayerID", "Pwd" }, new object[] { savedName, savedPwd });
            game.RunUntil("MainMenu");
            game.Run("send MainMenuUI LoadRank");
            game.RunUntil("Rank");
            return game;
        }
        static UIRankValue[] Rows() { return Player.SceneObjects().Where(g => g.name == "RankItem(Clone)").Select(g => g.GetComponent<UIRankValue>()).ToArray(); }
        static UISelfValue Self() { return Get("selfItem").GetComponent<UISelfValue>(); }

        /// <summary>Users the server holds before the scene opens: registered and logged in with their score.</summary>
        static void Seed(GameServerRun server, params (string name, int score)[] users)
        {
            // connectDone is a shared static signal, so it is reset before this connect; a signal
            // left set by an earlier connect would let WaitOne return at once. WaitOne gives up
            // after one second without throwing.
            GSocket.connectDone.Reset();
            var socket = new GSocket("127.0.0.1", server.Port);
            GSocket.connectDone.WaitOne(1000);
            foreach (var (name, score) in users)
            {
                socket.SendMsg(100, 3, new Msg_100_3 { name = name, pw = "pw" });
                // Each user costs two messages, a 3 and a 4 of event 100. The 4 carries the score,
                // level 3, head 2 and the upper-cased name, which is why the tests expect BOB,
                // ANN, level 3 and Head_NO_002.
                socket.SendMsg(100, 4, new Msg_100_4 { name = name, pw = "pw", score = score, level = 3, headId = 2, name2 = name.ToUpper() });
            }
            // the replies, taken before the scene's own socket would read them
            for (int i = 0, got = 0; i < 300 && got < users.Length * 2; i++)
            {
                // Polls at most 300 times 10 ms, about 3 s, until two replies per user are
                // counted. TryTake empties the shared queue each round, so replies of other events
                // are removed too, without being counted.
                System.Threading.Thread.Sleep(10);
                while (Gamed.listMsg.TryTake(out var reply)) if (reply.event_2 == 3 || reply.event_2 == 4) got++;
            }
        }

        [Fact]
        public void WithoutAPasswordTheTopTenAndTheOwnScoreShow()
        {
            using (var server = new GameServerRun())
            {
                Seed(server, ("ann", 50), ("bob", 90));
                using (var game = AtRank(server))
                {
                    game.Until(() => Rows()[0].RankName.text != "");
                    // Rows are sorted by score, so bob's 90 comes above ann's 50. A third row
                    // exists but stays blank, because only two users are held.
                    Assert.Equal(new[] { "BOB", "ANN", "" }, Rows().Take(3).Select(r => r.RankName.text));
                    Assert.Equal("90", Rows()[0].RankScore.text);
                    Assert.Equal("3", Rows()[0].RankLevel.text);
                    Assert.Equal("Head_NO_002", Rows()[0].RankIcon.spriteName);
                    Assert.Equal("未登陆", Self().RankIndex.text);
                    Assert.Equal(new SqlManager().CheckPlayerScore().ToString(), Self().RankScore.text);
                    Assert.True(Get("loginBtn").activeSelf);
                }
            }
        }

        /// <summary>
        /// Warnings follow the order of the checks: labelWarn3 for an empty name, labelWarn4 for a
        /// missing password, and labelWarn5, which only appears after the server's reply, for a
        /// wrong pair.
        /// </summary>
        [Fact]
        public void LoginChecksItsFieldsThenThePairWithTheServer()
        {
            using (var server = new GameServerRun())
            {
                Seed(server, ("ann", 9999), ("zed", 9000));
                using (var game = AtRank(server))
                {
                    game.Run("send LoadRank goLogin");
                    Assert.True(Get("labelWarn3").activeSelf);
                    game.Run("type LoginUserName ann\nsend LoadRank goLogin");
                    Assert.True(Get("labelWarn4").activeSelf);
                    game.Run("wait 2.1\ntype LoginPassWord wrong\nsend LoadRank goLogin");
                    game.Until(() => Get("labelWarn5").activeSelf);
                    Assert.Equal("未登陆", Self().RankIndex.text);
                    game.Run("type LoginPassWord pw\nsend LoadRank goLogin");
                    game.Until(() => Self().RankIndex.text == "2");
                    Assert.False(Get("loginBtn").activeSelf);
                    Assert.False(Get("LoginRegisiter0").activeSelf);
                    Assert.Equal(new object[] { "ann", "pw" }, new SqlManager().GetItemValue("PlayerInfo", new[] { "PlayerID", "Pwd" }));
                }
            }
        }

        [Fact]
        public void RegisterChecksItsFieldsAndATakenName()
        {
            using (var server = new GameServerRun())
            {
                Seed(server, ("ann", 100));
                using (var game = AtRank(server))
                {
                    // The register panel checks in this order. A name still equal to its hint text
                    // gives labelWarn3, a second password equal to its hint gives labelWarn4,
                    // passwords that differ give labelWarn2, and a name the server already holds
                    // gives labelWarn1, after which no password is saved.
                    game.Run("send LoadRank showLoginReg 1\ntype regisiterName 请输入QQ号码\ntype regisiterPassword1 a\ntype regisiterPassword2 a\nsend LoadRank goRegisier");
                    Assert.True(Get("labelWarn3").activeSelf);
                    game.Run("type regisiterName cid\ntype regisiterPassword2 请再输入密码\nsend LoadRank goRegisier");
                    Assert.True(Get("labelWarn4").activeSelf);
                    game.Run("type regisiterPassword2 b\nsend LoadRank goRegisier");
                    Assert.True(Get("labelWarn2").activeSelf);
                    game.Run("type regisiterName ann\ntype regisiterPassword2 a\nsend LoadRank goRegisier");
                    game.Until(() => Get("labelWarn1").activeSelf);
                    Assert.Equal(string.Empty, new SqlManager().GetItemValue<string>("PlayerInfo", "Pwd"));
                    game.Run("type regisiterName cid\nsend LoadRank goRegisier");
                    game.Until(() => Self().RankIndex.text == "2");
                    Assert.Equal(new object[] { "cid", "a" }, new SqlManager().GetItemValue("PlayerInfo", new[] { "PlayerID", "Pwd" }));
                }
            }
        }

        [Fact]
        public void ASavedPasswordLogsInByItself()
        {
            using (var server = new GameServerRun())
            {
                Seed(server, ("ann", 1));
                using (var game = AtRank(server, "ann", "pw"))
                {
                    // The login button is already hidden on the first frame, before any server
                    // reply; the self rank and top row then wait for the automatic login's answer.
                    Assert.False(Get("loginBtn").activeSelf);
                    game.Until(() => Self().RankIndex.text == "1");
                    game.Until(() => Rows()[0].RankName.text == "玩家");
                }
            }
        }

        [Fact]
        public void LoginAndRegisterPanelsOpenAndCloseAndBackLeaves()
        {
            using (var server = new GameServerRun())
            using (var game = AtRank(server))
            {
                Get("LoginRegisiter0").SetActive(true);
                game.Run("send LoadRank showLoginReg 2");
                Assert.False(Get("LoginRegisiter0").activeSelf);
                Assert.True(Get("LoginRegisiter2").activeSelf);
                game.Run("send LoadRank hideLoginReg 2");
                Assert.False(Get("LoginRegisiter2").activeSelf);
                game.Run("send LoadRank BackToMainMenu");
                game.RunUntil("MainMenu");
            }
        }

        [Fact]
        public void TheHttpHelperAsksTheServerInTheSettingsFile()
        {
            using (var server = new GameServerRun())
            {
                Seed(server, ("ann", 5));
                // the whole answer, no more
                Assert.Equal("ANN 5\n", Encoding.UTF8.GetString(net.GHttp.requestGet("/top")));
                // GHttp is called without any scene. The GET answer holds the seeded upper-case
                // name and score, and the POST answer counts the single seeded user.
                Assert.Equal("users 1\ncodes 4\nused 0\n", Encoding.UTF8.GetString(net.GHttp.requestPost("anything")));
                Assert.Null(net.GHttp.requestGet(null));
                Assert.Null(net.GHttp.requestPost(string.Empty));
            }
        }
    }
}
