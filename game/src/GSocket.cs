/*
 * Keeps one TCP connection to the game server, opened asynchronously by the constructor. Once
 * connected, a chain of receive callbacks reads into a 4096-byte buffer and splits what it holds into
 * frames of a 4-byte big-endian length followed by a protobuf CMsg; an unfinished frame waits at the
 * start of the buffer for the next read, and the buffer grows when it fills. Each CMsg is appended to
 * Gamed.listMsg. Sending uses the same framing with a blocking write, and a failed send on a
 * dropped connection broadcasts "waitforReturn".
 */
using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;

using System.Threading;
using game.GMsg;

/// <summary>
/// Carries the socket and read buffer from one receive callback to the next; the first offset bytes
/// of the buffer are an unfinished frame kept from the reads before.
/// </summary>
public class SocketObject
{
    public const int BufferSize = 4096;
    public Socket workSocket = null;
    public byte[] buffer = new byte[BufferSize];
    public int offset;
   
}

public class GSocket
{
    private net.SocketHandler handler;


    /// <summary>
    /// The connection attempt starts here, replacing the default host and port, and completes later
    /// in ConnectCallback.
    /// </summary>
    public GSocket(string host,int port) {
        this.host = host;
        this.port = port;
        StartClient();
    }


    public void ThreadProc()
    {
        Receive(socket);
    }
    private Socket socket;
    private String host = "203.0.113.50";
    private int port = 6000;

      // ManualResetEvent instances signal completion.
    public static ManualResetEvent connectDone =
        new ManualResetEvent(false);
    private static ManualResetEvent receiveDone =
        new ManualResetEvent(false);

    private static String response = String.Empty;

    public void StartClient()
    {
        IPAddress ip = IPAddress.Parse(host);
        IPEndPoint ipEndPoint = new IPEndPoint(ip, port);

        socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        socket.BeginConnect(ipEndPoint,
            new AsyncCallback(ConnectCallback), socket);
    }

    private void ConnectCallback(IAsyncResult ar)
    {
        try
        {
            Socket client = (Socket)ar.AsyncState;
            client.EndConnect(ar);
            connectDone.Set();
            // The receive chain starts only after the connection succeeds; a failed connect is
            // logged and no receive is posted.
            Receive(socket);

        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString());
        }
    }

    private void Receive(Socket client)
    {
        try
        {
            SocketObject state = new SocketObject();
            state.workSocket = client;
            client.BeginReceive(state.buffer, 0, SocketObject.BufferSize, 0,
                                new AsyncCallback(ReceiveCallback), state);
        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString());
        }
    }

    private void ReceiveCallback(IAsyncResult ar)
    {
        try
        {
            SocketObject state = (SocketObject)ar.AsyncState;
            Socket client = state.workSocket;
            int bytesRead = client.EndReceive(ar);
            if (bytesRead > 0)
            {
                bytesRead += state.offset;
                int bufferLength = state.buffer.Length;
                int checkSize = 0;
                int len;
                int sizeMark;
                int checkLen;
                // Each pass consumes one frame; a remainder shorter than the 4-byte header ends
                // the loop.
                while (checkSize < bytesRead) //分包判断，循环处理server在极短时间内发出的几个包
                {
                    if (bytesRead - checkSize < 4)
                        break;
                    len = state.buffer[checkSize + 3];
                    checkLen = state.buffer[checkSize + 2];
                    // The header is big-endian, so bytes 00 00 01 2C give a length of 300.
                    sizeMark = (state.buffer[checkSize + 3]) | (state.buffer[checkSize + 2] << 8)
                        | (state.buffer[checkSize + 1] << 16) | (state.buffer[checkSize + 0] << 24);
                    len = sizeMark;
                    // A frame whose payload runs past the bytes read ends the loop, and waits for
                    // the next receive.
                    if (len < 0 || len > bytesRead - checkSize - 4)
                        break;


                    byte[] data = new byte[len];
                    int count = 0;
                    for (int index = checkSize + 4; index < checkSize + 4 + len; index++)
                    {
                        int tmp = state.buffer[index];
                        if (tmp < 0)
                            tmp += 256;


                        data[count] = (byte)tmp;
                        count++;
                    }
                    // Moves past the header and payload, so 0 plus 300 plus 4 gives 304, the start
                    // of the next frame.
                    checkSize = checkSize + len + 4; //下个包


                    try
                    {
                        // A frame that fails to deserialize is dropped silently, and parsing
                        // continues with the next one.
                        CMsg msg = ProtoBuf.Serializer.Deserialize<CMsg>(new MemoryStream(data));
                        
                        Gamed.listMsg.Add(msg);
                    }
                    catch (Exception e)
                    {
                    }


                }


                // The unfinished frame moves to the start and the next read goes after it; the
                // next read reuses the same state object, and a zero-byte read (peer closed)
                // posts no further receive, ending the chain.
                state.offset = bytesRead - checkSize;
                Buffer.BlockCopy(state.buffer, checkSize, state.buffer, 0, state.offset);
                if (state.offset == state.buffer.Length)
                    Array.Resize(ref state.buffer, state.buffer.Length * 2);
                client.BeginReceive(state.buffer, state.offset, state.buffer.Length - state.offset, 0,
                    new AsyncCallback(ReceiveCallback), state);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine(e.ToString());
        }
    }

    /// <summary>
    /// The body is serialized into msgbody, so the receiver must know its type from the two event
    /// codes.
    /// </summary>
    public void SendMsg(int event1, int event2, ProtoBuf.IExtensible body)
    {
        CMsg msg = new CMsg();
        msg.event_1 = event1;
        msg.event_2 = event2;
        msg.msgbody=Serialize(body);

        Send(msg);
    }


    /// <summary>A message's bytes, serialized by its runtime type.</summary>
    private static byte[] Serialize(object body)
    {
        MemoryStream stream = new MemoryStream();
        ProtoBuf.Serializer.NonGeneric.Serialize(stream, body);
        return stream.ToArray();
    }

    public void Send(CMsg msg)
    {
        try
        {
            byte[] tmp = Serialize(msg);
               byte[] sendData = new byte[tmp.Length + 4];
              int len = tmp.Length;
              // Writes the length big-endian, so 300 becomes 00 00 01 2C, matching the parsing in
              // ReceiveCallback.
              sendData[0] = (byte)((len & 0xFF000000L) >> 24);
              sendData[1] = (byte)((len & 0xFF0000) >> 16);
              sendData[2] = (byte)((len & 0xFF00) >> 8);
              sendData[3] = (byte)(len & 0xFF);
               int tmplen = System.Net.IPAddress.HostToNetworkOrder(123);
 
              for (int count = 0; count < len; count++)
              {
                  sendData[count + 4] = tmp[count];
              }
              // The write blocks the calling thread until the data is handed to the socket.
              socket.Send(sendData);
              Debug.Log("reve data.size:" + sendData.Length);
               tmp=null;
              sendData=null;
        }
        catch (Exception e)
        {
            // Errors are swallowed while the socket still reports connected; only a lost
            // connection triggers the broadcast.
            if (!socket.Connected)
            {
                Messenger.Broadcast("waitforReturn", MessengerMode.REQUIRE_LISTENER);
                Debug.Log("disconnection..");
            }
        }
    }

}
