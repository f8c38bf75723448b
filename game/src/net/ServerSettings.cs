using System.IO;
using System.Text.Json;
using UnityEngine;

namespace net
{
    /// <summary>The game server's address: its host, the socket port and the HTTP ports, read from
    /// the settings file in StreamingAssets.</summary>
    public class ServerSettings
    {
        public string host { get; set; }
        public int port { get; set; }
        public int postPort { get; set; }
        public int getPort { get; set; }

        public static ServerSettings Load()
        {
            return JsonSerializer.Deserialize<ServerSettings>(File.ReadAllText(Application.streamingAssetsPath + "/server.json"));
        }
    }
}
