/*
 * Fetches and posts small payloads to the game server over HTTP, returning the raw response bytes.
 * Both methods lock the same object, so only one request runs at a time across the class, and each
 * returns a fixed-size buffer filled by a single read of the response stream, or null.
 */
using System;
using System.Net;
using System.IO;
using UnityEngine;
using game.GMsg;
namespace net
{
    public class GHttp
    {
        // The addresses come from the settings file, read once.
        private static ServerSettings settings = ServerSettings.Load();
        private static string postUrl = "http://" + settings.host + ":" + settings.postPort;
        private static string getUrl = "http://" + settings.host + ":" + settings.getPort + "/RM";


        public static byte[] requestGet(string fileurl)
        {
            // The lock is shared with requestPost, so a GET waits for any POST in progress and the
            // reverse.
            lock (GHttp.getUrl)
            {
                byte[] buf = null;
                try
                {
                    if (fileurl == null)
                    {
                        return null;
                    }
                    // The path is appended directly to the base address, so fileurl should begin
                    // with a separator.
                    String url = getUrl + fileurl;
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                    req.Method = "GET";
                    Console.WriteLine("url=" + url);
                    System.Net.WebResponse response = req.GetResponse();


                    Stream responseStream = response.GetResponseStream();
                    buf = new byte[1024];
                    // Only one read is made, and its byte count is discarded, so callers get the
                    // whole 1024-byte array.
                    responseStream.Read(buf, 0, buf.Length);

                    return buf;
                }
                catch (IOException e) { }

                // Reached after an IOException, returning null or the buffer allocated before the
                // failure.
                return buf;
            }
        }


        public static byte[] requestPost(string content)
        {
            lock (GHttp.getUrl)
            {
                byte[] buf = null;
                try
                {
                    // Null or empty content returns null without contacting the server.
                    if (content == null || content.Equals(string.Empty))
                    {
                        return null;
                    }
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(postUrl);
                    req.Method = "POST";
                    System.Net.WebResponse response = req.GetResponse();


                    Stream responseStream = response.GetResponseStream();
                    buf = new byte[2048];
                    responseStream.Read(buf, 0, buf.Length);

                    return buf;
                }
                catch (IOException e) { }

                return buf;
            }
        }

    }
}
