/*
 * Tests card activation by code. A code is read by the scanner or typed in and sent to the game
 * server that GameServerRun runs. The reply opens an activate or strengthen panel, whose Send
 * changes the card's row in the database, or else a wrong, used or no-answer panel. The last test
 * checks the socket's message framing directly against a bare TCP listener, with a four-byte
 * length before each protobuf message.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using game.GMsg;
using UnityEngine;
using Xunit;
using static Game.Tests.TestGame;

namespace Game.Tests
{
    public class ActiveCardTests
    {
        static TestGame AtActiveCard()
        {
            var game = new TestGame();
            game.RunUntil("MainMenu");
            game.Run("send MainMenuUI LoadSence 0");
            game.RunUntil("ActiveCard");
            return game;
        }
        /// <summary>
        /// The wait component is enabled from the send until an answer or the time limit ends it.
        /// </summary>
        static bool Waiting() { return Get("ActiveUI").GetComponent<WaitForServer>().enabled; }
        /// <summary>
        /// Reads the card's row fresh from the database, so activation and strengthening are
        /// checked where they are stored.
        /// </summary>
        static Card.SpriteCardInfo Card(string id) { return TestGame.Read(sql => sql.GetCardSpriteInfo().Single(c => c.id == id)); }

        [Fact]
        public void AValidCodeActivatesItsCardOrStrengthensAnActiveOne()
        {
            using (var server = new GameServerRun())
            using (var game = AtActiveCard())
            {
                game.Run("send ActiveCharacter StartScan\nscan CODE-0001");
                Player.Frame(); // sent: the reply can come from the next frame on
                Assert.True(Waiting());
                Assert.True(Get("waitLabel").activeSelf);
                // CODE-0001 is answered with the activate panel, and the wait ends when it shows;
                // its Send hides the panel at once and leaves NO_005 active.
                game.Until(() => Get("ActiveSelcet").activeSelf);
                Assert.False(Waiting());
                game.Run("send ActiveStrengthen Send");
                Assert.False(Get("ActiveSelcet").activeSelf);
                game.Until(() => Get("successActive").activeSelf);
                Assert.Equal(1, Card("NO_005").active);

                // The same exchange with a typed code: CODE-0003 is answered with the strengthen
                // panel instead, and after its Send NO_001's quality is 6.
                game.Run("send ActiveResult Showoff\nsend ActiveCharacter InputMode\ntype inputQRcode CODE-0003\nsend ActiveCharacter InputedQRcode");
                Assert.True(Waiting());
                game.Until(() => Get("StrengthenSelcet").activeSelf);
                game.Run("send ActiveStrengthen Send");
                game.Until(() => Get("successStrengthen").activeSelf);
                Assert.Equal(6, Card("NO_001").quality);
            }
        }

        [Fact]
        public void WrongAndUsedCodesShowTheirPanelsAndAnEmptyReadIsNotSent()
        {
            using (var server = new GameServerRun())
            using (var game = AtActiveCard())
            {
                game.Run("send ActiveCharacter StartScan\nscan CODE-9999");
                game.Until(() => Get("QRcodeWrong").activeSelf);
                game.Run("send ActiveCharacter StartScan\nscan CODE-0002");
                game.Until(() => Get("ActiveSelcet").activeSelf);
                game.Run("send ActiveStrengthen Send");
                game.Until(() => Get("successActive").activeSelf);
                game.Run("send ActiveCharacter StartScan\nscan CODE-0002");
                game.Until(() => Get("QRcodeUsed").activeSelf);
                // An empty read starts no wait at all.
                game.Run("send ActiveResult Showoff\nsend ActiveCharacter StartScan\nscan \nwait 0.1");
                Assert.False(Waiting());
            }
        }

        [Fact]
        public void NoAnswerOrADroppedConnectionShowsTheWaitWarning()
        {
            using (var server = new GameServerRun())
            using (var game = AtActiveCard())
            {
                game.Run("send ActiveCharacter StartScan\nscan CODE-9999");
                game.Until(() => Get("QRcodeWrong").activeSelf);
                // The first reply proves the connection before the server stops, and the next code
                // then gets no answer.
                server.Stop();
                // It is still waiting at 19 s with no warning, and by 20.1 s the warning shows and
                // the wait has ended, so the time limit lies between the two.
                game.Run("send ActiveResult Showoff\nsend ActiveCharacter StartScan\nscan CODE-0001\nwait 19");
                Assert.True(Waiting());
                Assert.False(Get("waitForReturn").activeSelf);
                game.Run("wait 1.1");
                Assert.True(Get("waitForReturn").activeSelf);
                Assert.False(Waiting());
                game.Run("send ActiveResult Showoff");
                // Each check sends again over the dropped connection, until one of the sends
                // brings up the same warning.
                game.Until(() =>
                {
                    game.Run("send ActiveStrengthen Send");
                    return Get("waitForReturn").activeSelf;
                });
            }
        }

        [Fact]
        public void TheScannersButtonsLeaveOrOpenTheInputAndShowoffHidesTheResults()
        {
            using (var game = AtActiveCard())
            {
                // No server is needed here: the scanner's events alone open the input or leave the
                // scene.
                game.Run("send ActiveCharacter StartScan\nscanner EVENT_HAND");
                Assert.True(Get("inputMode").activeSelf);
                // All six result panels are forced on, so Showoff is seen to hide every one of
                // them.
                foreach (string panel in new[] { "successActive", "successStrengthen", "QRcodeWrong", "QRcodeUsed", "ServerDisconnect", "waitForReturn" })
                    Get(panel).SetActive(true);
                game.Run("send ActiveResult Showoff");
                Assert.DoesNotContain(Player.SceneObjects(), g => g.transform.parent != null && g.transform.parent.name == "ActiveResult fields" && g.activeSelf);
                game.Run("send ActiveCharacter StartScan\nscanner EVENT_CLOSED");
                game.RunUntil("MainMenu");
                game.Run("send GoToActiveCard ActiveCard");
                game.RunUntil("ActiveCard");
            }
        }

        [Fact]
        public void FramesInOneReadOrSplitAcrossReadsAreEachQueuedWhole()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // Only what the socket receives is checked: its messages land in the shared
                // Gamed.listMsg queue.
                new GSocket("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    byte[] Frame(CMsg msg)
                    {
                        var body = new System.IO.MemoryStream();
                        ProtoBuf.Serializer.Serialize(body, msg);
                        int n = (int)body.Length;
                        // Big-endian length, then body: a 300-byte body gets the prefix 00 00 01
                        // 2C.
                        return new[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n }.Concat(body.ToArray()).ToArray();
                    }
                    var stream = client.GetStream();
                    byte[] three = Enumerable.Range(1, 3).SelectMany(i => Frame(new CMsg { event_1 = 100, event_2 = i })).ToArray();
                    stream.Write(three, 0, three.Length);
                    // a frame split across two reads, then one longer than the read buffer
                    byte[] split = Frame(new CMsg { event_1 = 100, event_2 = 4 }), big = Frame(new CMsg { event_1 = 100, event_2 = 5, msgbody = new byte[5000] });
                    // The first 6 bytes are the whole length prefix and the start of the body; the
                    // 200 ms pause keeps them apart from the rest.
                    stream.Write(split, 0, 6);
                    System.Threading.Thread.Sleep(200);
                    stream.Write(split, 6, split.Length - 6);
                    stream.Write(big, 0, big.Length);
                    // Polls up to 200 times at 10 ms, two seconds in all, until all five messages
                    // are queued.
                    for (int i = 0; i < 200 && Gamed.listMsg.Count < 5; i++) System.Threading.Thread.Sleep(10);
                }
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Gamed.listMsg.Select(m => m.event_2));
                Assert.Equal(5000, Gamed.listMsg.Last().msgbody.Length);
            }
            finally
            {
                listener.Stop();
                // The queue is static, so it is drained here and later tests start with it empty.
                while (Gamed.listMsg.TryTake(out _)) { }
            }
        }
    }
}
