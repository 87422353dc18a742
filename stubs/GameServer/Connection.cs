// Stands in for the game server: one connected client. A frame (both ways) is a 4-byte big-endian
// length of what follows, a 4-byte big-endian command, then the protobuf payload.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class Connection
    {
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly object _writeLock = new object();
        private readonly Action<Connection, int, byte[]> _onFrame;
        private readonly Action<Connection> _onClosed;
        public readonly string Name;

        public Connection(TcpClient client, Action<Connection, int, byte[]> onFrame, Action<Connection> onClosed)
        {
            _client = client;
            _client.NoDelay = true;
            _stream = client.GetStream();
            _onFrame = onFrame;
            _onClosed = onClosed;
            Name = client.Client.RemoteEndPoint.ToString();
        }

        public void Start()
        {
            Thread thread = new Thread(ReadLoop);
            thread.IsBackground = true;
            thread.Name = "client " + Name;
            thread.Start();
        }

        public void Send(int cmd, byte[] data)
        {
            byte[] frame = new byte[8 + data.Length];
            WriteInt(frame, 0, 4 + data.Length);
            WriteInt(frame, 4, cmd);
            Buffer.BlockCopy(data, 0, frame, 8, data.Length);
            try
            {
                lock (_writeLock)
                {
                    _stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("! send to " + Name + " failed: " + e.Message);
                Close();
            }
        }

        public void Close()
        {
            _client.Close();
        }

        private void ReadLoop()
        {
            byte[] head = new byte[4];
            try
            {
                while (ReadFull(head))
                {
                    int length = ReadInt(head, 0);
                    if (length < 4 || length > 64 * 1024 * 1024)
                    {
                        throw new IOException("bad frame length " + length);
                    }
                    byte[] body = new byte[length];
                    if (!ReadFull(body))
                    {
                        break;
                    }
                    byte[] data = new byte[length - 4];
                    Buffer.BlockCopy(body, 4, data, 0, data.Length);
                    _onFrame(this, ReadInt(body, 0), data);
                }
            }
            catch (Exception e)
            {
                if (_client.Connected)
                {
                    Console.WriteLine("! " + Name + ": " + e.Message);
                }
            }
            Close();
            _onClosed(this);
        }

        private bool ReadFull(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = _stream.Read(buffer, read, buffer.Length - read);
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
}
