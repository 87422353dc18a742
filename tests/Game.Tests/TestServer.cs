/*
 * Plays the game server on a loopback TCP port that the OS picks. One background thread accepts a
 * single client, records every framed request and, when a reply is registered for the command,
 * sends it straight back. Tests register replies with Reply, send unasked messages with Push, and
 * read what arrived with Requests and Count. Each frame is a 4-byte big-endian length, then a
 * 4-byte big-endian command, then a protobuf body, where the length covers the command and the
 * body.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;

/// <summary>
/// A scripted server on loopback for the job tests: it records every request, answers the
/// commands it was given replies for, and pushes messages when told.
/// </summary>
public class TestServer
{
    /// <summary>
    /// Port 0 lets the OS choose a free port; the constructor reads back the chosen one into Port.
    /// </summary>
    private TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
    private NetworkStream _stream;
    /// <summary>
    /// One reply per command number, replaced on each Reply call and kept for all later requests of
    /// that command.
    /// </summary>
    private Dictionary<int, object> _replies = new Dictionary<int, object>();
    /// <summary>
    /// Raw bodies in arrival order with their command numbers. They are decoded only when asked
    /// for, so Requests can read them as any message type.
    /// </summary>
    private List<KeyValuePair<int, byte[]>> _requests = new List<KeyValuePair<int, byte[]>>();

    public int Port;

    public TestServer()
    {
        _listener.Start();
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        // A background thread, so it does not keep the process alive when the tests finish.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Every later request of that command gets this message as its answer.
    /// </summary>
    public void Reply(CMD cmd, object message)
    {
        // Locked because the serving thread reads this table while answering requests.
        lock (_replies) { _replies[(int)cmd] = message; }
    }

    /// <summary>
    /// Frames and writes one message to the connected client. For a 10-byte body the frame is 18
    /// bytes and the length field holds 14, the command plus the body. The lock keeps a reply
    /// written by the serving thread from interleaving with a push from the test thread.
    /// </summary>
    public void Push(CMD cmd, object message)
    {
        MemoryStream payload = new MemoryStream();
        Serializer.NonGeneric.Serialize(payload, message);
        byte[] frame = new byte[8 + payload.Length];
        WriteInt(frame, 0, 4 + (int)payload.Length);
        WriteInt(frame, 4, (int)cmd);
        payload.ToArray().CopyTo(frame, 8);
        lock (this) { _stream.Write(frame, 0, frame.Length); }
    }

    /// <summary>
    /// The requests of that command received so far, decoded as T.
    /// </summary>
    public List<T> Requests<T>(CMD cmd)
    {
        // Builds a new list on each call from a snapshot under the lock; index i is the i-th
        // request of that command, oldest first.
        List<T> list = new List<T>();
        lock (_requests)
        {
            foreach (KeyValuePair<int, byte[]> r in _requests)
            {
                if (r.Key == (int)cmd)
                {
                    list.Add(Serializer.Deserialize<T>(new MemoryStream(r.Value)));
                }
            }
        }
        return list;
    }

    public int Count(CMD cmd)
    {
        int n = 0;
        lock (_requests) { _requests.ForEach(delegate(KeyValuePair<int, byte[]> r) { if (r.Key == (int)cmd) n++; }); }
        return n;
    }

    private void Serve()
    {
        // Accepts only the first connection; the thread then serves that one client until reading
        // fails.
        TcpClient client = _listener.AcceptTcpClient();
        _stream = client.GetStream();
        byte[] head = new byte[4];
        try
        {
            while (true)
            {
                _stream.ReadExactly(head, 0, 4);
                // The length prefix covers the 4-byte command and the body, so the body holds
                // length - 4 bytes.
                byte[] body = new byte[ReadInt(head, 0)];
                _stream.ReadExactly(body, 0, body.Length);
                int cmd = ReadInt(body, 0);
                byte[] data = new byte[body.Length - 4];
                Array.Copy(body, 4, data, 0, data.Length);
                lock (_requests) { _requests.Add(new KeyValuePair<int, byte[]>(cmd, data)); }
                object reply;
                lock (_replies) { _replies.TryGetValue(cmd, out reply); }
                // Commands with no registered reply are only recorded.
                if (reply != null)
                {
                    Push((CMD)cmd, reply);
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Reads four bytes most significant first: bytes 00 00 01 02 give 258.
    /// </summary>
    private static int ReadInt(byte[] b, int at)
    {
        return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
    }

    /// <summary>
    /// The inverse of ReadInt: writes v most significant byte first.
    /// </summary>
    private static void WriteInt(byte[] b, int at, int v)
    {
        b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
    }
}
