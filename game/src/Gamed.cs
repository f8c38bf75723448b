using System.Collections.Concurrent;
using game.GMsg;
using UnityEngine;

/// <summary>
/// Takes the game server's replies, which GSocket adds from its socket thread, and hands them to
/// HandleMessage on the main thread, each frame.
/// </summary>
public class Gamed : MonoBehaviour
{
    public static BlockingCollection<CMsg> listMsg = new BlockingCollection<CMsg>();

    void Update()
    {
        CMsg msg;
        while (listMsg.TryTake(out msg))
        {
            HandleMessage.Dispatch(msg);
        }
    }
}
