/*
 * Starts a game server on three free loopback ports for one test and points the game at it. It
 * does this through a temporary copy of the top-level StreamingAssets files with a server.json
 * naming those ports, and the server reads codes.txt from the test output directory. Dispose
 * undoes the setup in order: it stops the server, pauses, drains Gamed.listMsg, restores
 * streamingAssetsPath, then deletes the copy.
 */
extern alias server;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>The game server stand-in on free loopback ports, with the game's settings file
    /// (in a copy of StreamingAssets) pointing at it.</summary>
    public class GameServerRun : IDisposable
    {
        readonly string original = Application.streamingAssetsPath;
        readonly string assets = Path.Combine(Path.GetTempPath(), "game-assets-" + Guid.NewGuid().ToString("N"));
        readonly server::GameServer.Server gameServer;
        public readonly int Port;

        public GameServerRun()
        {
            // The first port is exposed as Port; the second and third go to postPort and getPort,
            // in both server.json and the server.
            int[] ports = { FreePort(), FreePort(), FreePort() };
            Port = ports[0];
            Directory.CreateDirectory(assets);
            foreach (string file in Directory.GetFiles(original)) File.Copy(file, Path.Combine(assets, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(assets, "server.json"),
                $"{{ \"host\": \"127.0.0.1\", \"port\": {ports[0]}, \"postPort\": {ports[1]}, \"getPort\": {ports[2]} }}");
            Application.streamingAssetsPath = assets;
            gameServer = new server::GameServer.Server(ports[0], ports[1], ports[2], Path.Combine(AppContext.BaseDirectory, "codes.txt"));
            gameServer.Start();
        }

        public static int FreePort()
        {
            // Binding to port 0 lets the system choose a free port, which is read back and then
            // released.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Stop() { gameServer.Stop(); }

        public void Dispose()
        {
            gameServer.Stop();
            // replies still on their way would reach the next run's scene
            System.Threading.Thread.Sleep(50);
            while (Gamed.listMsg.TryTake(out _)) { }
            Application.streamingAssetsPath = original;
            Directory.Delete(assets, true);
        }
    }
}
