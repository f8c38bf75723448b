/*
 * On first use, builds a persistent Gamed object and the GSocket. Requests then go out as event
 * 100 with sub-codes 1 to 5: code check, code activation, register, login and top scores. Replies
 * pass through Gamed.Update into Dispatch. Dispatch clears the waiting displays, decodes the body
 * by sub-code, updates the local card database on activation and broadcasts named messages. A
 * check reply must come before an action reply, because the action branch uses the card id the
 * check stored.
 */
using System.Collections.Generic;
using System.IO;
using game.GMsg;
using game.GUser;
using UnityEngine;

/// <summary>
/// Sends the player's requests to the game server through one GSocket, opened to the address in
/// the settings file, and turns the server's replies into the events the scenes listen for.
/// </summary>
public static class HandleMessage
{
    private static GSocket socket;
    private static Gamed gamed;
    // The card whose code was checked last; the action reply activates or strengthens it.
    private static string cardId;

    /// <summary>The socket, opened with the object that reads its replies, which stays from scene to scene.</summary>
    private static GSocket Socket()
    {
        // gamed doubles as the setup flag: a destroyed Unity object tests false, so the object and
        // the socket are built again if it is gone.
        if (!gamed)
        {
            GameObject go = new GameObject("Gamed");
            Object.DontDestroyOnLoad(go);
            gamed = go.AddComponent<Gamed>();
            net.ServerSettings settings = net.ServerSettings.Load();
            // The reset comes first, so the wait below sees only a signal set after it;
            // WaitOne(1000) blocks at most one second, and the socket is returned whether or not
            // it connected.
            GSocket.connectDone.Reset();
            socket = new GSocket(settings.host, settings.port);
            GSocket.connectDone.WaitOne(1000);
        }
        return socket;
    }

    public static void sendCheckCode(string code)
    {
        Socket().SendMsg(100, 1, new Msg_100_1 { QRCode = code });
    }

    public static void sendActionCode(string code)
    {
        Socket().SendMsg(100, 2, new Msg_100_2 { QRCode = code });
    }

    public static void SendRegister(string name, string pwd)
    {
        Socket().SendMsg(100, 3, new Msg_100_3 { name = name, pw = pwd });
    }

    public static void SendLogin(string id, string pwd, int score, int level, int headId, string name)
    {
        // The account id goes in name and the display name in name2.
        Socket().SendMsg(100, 4, new Msg_100_4 { name = id, pw = pwd, score = score, level = level, headId = headId, name2 = name });
    }

    public static void sendGetTopData()
    {
        // This request has no body, so the envelope is sent with msgbody left null.
        Socket().Send(new CMsg { event_1 = 100, event_2 = 5 });
    }

    /// <summary>A reply: the waiting display goes off and the scene hears what the server said.
    /// States: 0 done, 1 unknown code or refused, 2 code already used.</summary>
    public static void Dispatch(CMsg msg)
    {
        GameObject ui = GameObject.Find("ActiveUI");
        if (ui)
        {
            ui.GetComponent<WaitForServer>().enabled = false;
        }
        // These flags are cleared for every reply, including replies whose event_1 is not 100.
        ActiveCharacter._showDelay = false;
        Rank.LoadRank._showDelay = false;
        if (msg.event_1 != 100)
        {
            return;
        }
        switch (msg.event_2)
        {
            case 1:
                Msg_100_1_ check = Body<Msg_100_1_>(msg);
                if (check.state == 0)
                {
                    cardId = check.activeNO;
                    // An ActiveState of 1 means the card is already activated, which gives
                    // "Actived".
                    Broadcast(Sqlite().ActiveState(cardId) == 1 ? "Actived" : "UnActived");
                }
                else
                {
                    Broadcast(CodeError(check.state));
                }
                break;
            case 2:
                // Traced: state 0 with ActiveState 1 runs SuccessStrength and broadcasts
                // "Strengthen"; state 0 otherwise runs SuccessActive and broadcasts
                // "SccuessActived"; state 2 broadcasts "HadUsed".
                int state = Body<Msg_100_2_>(msg).state;
                ConnectSqlite sqlite = Sqlite();
                if (state != 0)
                {
                    Broadcast(CodeError(state));
                }
                else if (sqlite.ActiveState(cardId) == 1)
                {
                    sqlite.SuccessStrength(cardId);
                    Broadcast("Strengthen");
                }
                else
                {
                    sqlite.SuccessActive(cardId);
                    Broadcast("SccuessActived");
                }
                break;
            case 3:
                if (Body<Msg_100_3_>(msg).state == 0)
                {
                    Broadcast("SetPlayInfo");
                    // ShowWarn 0 reports a successful registration and ShowWarn 1 a refused one.
                    Messenger<int>.Broadcast("ShowWarn", 0, MessengerMode.DONT_REQUIRE_LISTENER);
                }
                else
                {
                    Messenger<int>.Broadcast("ShowWarn", 1, MessengerMode.DONT_REQUIRE_LISTENER);
                }
                break;
            case 4:
                Msg_100_4_ login = Body<Msg_100_4_>(msg);
                if (login.state == 0)
                {
                    Messenger<Msg_100_4_>.Broadcast("DisplaySelfRank", login, MessengerMode.DONT_REQUIRE_LISTENER);
                    // A successful login chains the top-score request, so a case 5 reply follows.
                    sendGetTopData();
                }
                else
                {
                    Messenger<int>.Broadcast("ShowWarn", 5, MessengerMode.DONT_REQUIRE_LISTENER);
                }
                break;
            case 5:
                Messenger<List<UserObj>>.Broadcast("DisplayRankByScores", Body<Msg_100_5_>(msg).userList, MessengerMode.DONT_REQUIRE_LISTENER);
                break;
        }
    }

    private static string CodeError(int state)
    {
        // Every state other than 1 and 2 maps to "Disconnection", e.g. 3.
        return state == 1 ? "QRError" : state == 2 ? "HadUsed" : "Disconnection";
    }

    private static T Body<T>(CMsg msg)
    {
        // A missing body is read as an empty stream, so protobuf-net returns an object with
        // default values, e.g. state 0.
        return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(msg.msgbody ?? new byte[0]));
    }

    private static ConnectSqlite Sqlite()
    {
        // Looked up by name on each call; this throws if the scene has no object named
        // ConnectSqlite.
        return GameObject.Find("ConnectSqlite").GetComponent<ConnectSqlite>();
    }

    private static void Broadcast(string name)
    {
        Messenger.Broadcast(name, MessengerMode.DONT_REQUIRE_LISTENER);
    }
}
