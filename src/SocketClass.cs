using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// TCP client. A frame is a 4-byte big-endian length of what follows, a 4-byte big-endian command,
/// then the protobuf payload. A background thread reads frames and hands them to the listener's
/// OnSocketReceive on that thread; connection changes go to OnSocketStatus with this socket's tag.
/// </summary>
public class SocketClass
{
    private SocketClassListener _listener;
    private int _tag;
    private TcpClient _client;
    private NetworkStream _stream;
    private Thread _readThread;
    private readonly object _sendLock = new object();
    private int _closed;    // 1 once closed, on purpose or not

    public SocketClass(SocketClassListener listener, int tag)
    {
        _listener = listener;
        _tag = tag;
    }

    /// <summary>
    /// Connects at once (the caller's thread waits) and reports CONNECTED or CONNECT_FAIL.
    /// </summary>
    public void SocketConnection(string ipAddress, int port)
    {
        try
        {
            _client = new TcpClient();
            _client.NoDelay = true;
            _client.Connect(ipAddress, port);
            _stream = _client.GetStream();
        }
        catch (Exception e)
        {
            Debuger.LogWarning("Socket connect " + ipAddress + ":" + port + " failed: " + e.Message);
            Close();
            _listener.OnSocketStatus(_tag, SocketStatus.SOCKET_STATUS_CONNECT_FAIL);
            return;
        }
        _listener.OnSocketStatus(_tag, SocketStatus.SOCKET_STATUS_CONNECTED);
        _readThread = new Thread(ReadLoop);
        _readThread.IsBackground = true;
        _readThread.Name = "SocketClass" + _tag;
        _readThread.Start();
    }

    /// <summary>
    /// Closes on purpose: the reader stops without reporting a disconnection.
    /// </summary>
    public void SocketDisconnection()
    {
        Interlocked.Exchange(ref _closed, 1);
        Close();
    }

    /// <summary>
    /// Sends one frame; a message for a closed socket is dropped, a write error closes it.
    /// </summary>
    public void Send(int cmd, byte[] data)
    {
        NetworkStream stream = _stream;
        if (stream == null)
        {
            return;
        }
        int payload = data == null ? 0 : data.Length;
        byte[] frame = new byte[8 + payload];
        WriteInt(frame, 0, 4 + payload);
        WriteInt(frame, 4, cmd);
        if (payload > 0)
        {
            Buffer.BlockCopy(data, 0, frame, 8, payload);
        }
        try
        {
            lock (_sendLock)
            {
                stream.Write(frame, 0, frame.Length);
            }
        }
        catch (Exception e)
        {
            Debuger.LogWarning("Socket send failed: " + e.Message);
            Lost();
        }
    }

    private void ReadLoop()
    {
        byte[] head = new byte[4];
        try
        {
            while (Volatile.Read(ref _closed) == 0)
            {
                if (!ReadFull(head, 4))
                {
                    break;
                }
                int length = ReadInt(head, 0);
                if (length < 4)
                {
                    throw new IOException("bad frame length " + length);
                }
                byte[] body = new byte[length];
                if (!ReadFull(body, length))
                {
                    break;
                }
                int cmd = ReadInt(body, 0);
                byte[] data = new byte[length - 4];
                Buffer.BlockCopy(body, 4, data, 0, data.Length);
                _listener.OnSocketReceive(cmd, data);
            }
        }
        catch (Exception e)
        {
            if (Volatile.Read(ref _closed) == 0)
            {
                Debuger.LogWarning("Socket read failed: " + e.Message);
            }
        }
        Lost();
    }

    private void Lost()
    {
        // Only the first of the reader and a failing Send reports the loss.
        if (Interlocked.Exchange(ref _closed, 1) != 0)
        {
            return;
        }
        Close();
        _listener.OnSocketStatus(_tag, SocketStatus.SOCKET_STATUS_DISCONNECTED);
    }

    private void Close()
    {
        NetworkStream stream = _stream;
        _stream = null;
        if (stream != null)
        {
            stream.Close();
        }
        if (_client != null)
        {
            _client.Close();
        }
    }

    private bool ReadFull(byte[] buffer, int count)
    {
        NetworkStream stream = _stream;
        int read = 0;
        while (read < count)
        {
            if (stream == null)
            {
                return false;
            }
            int n = stream.Read(buffer, read, count - read);
            if (n <= 0)
            {
                return false;
            }
            read += n;
        }
        return true;
    }

    private static void WriteInt(byte[] buffer, int offset, int value)
    {
        buffer[offset] = (byte)(value >> 24);
        buffer[offset + 1] = (byte)(value >> 16);
        buffer[offset + 2] = (byte)(value >> 8);
        buffer[offset + 3] = (byte)value;
    }

    private static int ReadInt(byte[] buffer, int offset)
    {
        return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
    }
}
