using System;
using System.IO;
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

        public T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

        public void Dispose()
        {
            Assert.Empty(Player.Errors);
            Player.Reset();
            Directory.Delete(Data, true);
        }
    }
}
