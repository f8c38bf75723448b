using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>A fresh run of the game through the host, in a fresh data folder.</summary>
    public class TestGame : IDisposable
    {
        public readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        public readonly Shell Shell;

        public TestGame() { Shell = new Shell(Data); }

        public void Run(string commands)
        {
            foreach (string line in commands.Split('\n')) Shell.Execute(line);
        }

        /// <summary>Runs frames until the named scene is loaded and started, at most 20 s of game time.</summary>
        public void RunUntil(string scene)
        {
            for (int i = 0; i < 600 && Player.SceneName != scene; i++) Player.Frame();
            Assert.Equal(scene, Player.SceneName);
            Player.Frame();
        }

        /// <summary>Runs frames, in real time, until the condition holds (a reply from the game server), at most 5 s.</summary>
        public void Until(Func<bool> condition)
        {
            for (int i = 0; i < 500 && !condition(); i++)
            {
                Player.Frame();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        /// <summary>Reads the data folder's database through the game's own queries.</summary>
        public static T Read<T>(Func<SqlManager, T> read)
        {
            var sql = new SqlManager();
            sql.OpenSql(sql.DataBaseName);
            try { return read(sql); }
            finally { sql.CloseSql(); }
        }

        public T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

        public static GameObject Get(string name) { return Player.SceneObjects().First(g => g.name == name); }
        public static GameObject[] Clones(string prefab) { return Player.SceneObjects().Where(g => g.name == prefab + "(Clone)").ToArray(); }
        /// <summary>The sprites of the deck screen's small cards, in order.</summary>
        public static string[] Small() { return Get("SmallList").transform.Cast<Transform>().Select(t => t.GetComponent<UISprite>().spriteName).ToArray(); }

        public void Dispose()
        {
            Assert.Empty(Player.Errors);
            Player.Reset();
            // static: the store's events keep the handlers of every store script that subscribed
            foreach (var f in typeof(TELREVIK.iOS.IAP.IAPXT).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static))
                if (f.FieldType.Name.StartsWith("EventHandler")) f.SetValue(null, null);
            Directory.Delete(Data, true);
        }
    }
}
