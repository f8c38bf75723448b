/*
 * Fetches and posts small payloads to the game server over HTTP, returning the raw response bytes.
 * Both methods lock the same object, so only one request runs at a time across the class, and each
 * returns the whole response, read to its end, or null when the request or the read fails.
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
                    using (System.Net.WebResponse response = req.GetResponse())
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        MemoryStream whole = new MemoryStream();
                        responseStream.CopyTo(whole);
                        buf = whole.ToArray();
                    }

                    return buf;
                }
                catch (IOException e) { Debug.Log(e.Message); }
                catch (WebException e) { Debug.Log(e.Message); }

                // Reached after a failed request or read, returning null.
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
                    byte[] body = System.Text.Encoding.UTF8.GetBytes(content);
                    req.ContentLength = body.Length;
                    using (Stream requestStream = req.GetRequestStream())
                    {
                        requestStream.Write(body, 0, body.Length);
                    }
                    using (System.Net.WebResponse response = req.GetResponse())
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        MemoryStream whole = new MemoryStream();
                        responseStream.CopyTo(whole);
                        buf = whole.ToArray();
                    }

                    return buf;
                }
                catch (IOException e) { Debug.Log(e.Message); }
                catch (WebException e) { Debug.Log(e.Message); }

                return buf;
            }
        }

    }
}
