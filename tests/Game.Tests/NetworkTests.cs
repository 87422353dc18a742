using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using Xunit;

[Collection("Game")]
public class NetworkTests
{
    [Fact]
    public void MoneyRequestGoesOutAndItsReplyUpdatesThePlayer()
    {
        Game game = Game.getGame();
        long roleId = game._roleID;
        int diamond = game._playerInfo._diamond;
        int received = 0;
        Game.OnReceiveDelegate onReceive = delegate(int cmd, byte[] data)
        {
            if (cmd == (int)CMD.CMD_PLAYER_MONEY_CHECK)
            {
                received++;
            }
        };
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        TcpClient client = null;
        try
        {
            game.CreateSocket("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
            client = server.AcceptTcpClient();
            NetworkStream stream = client.GetStream();
            stream.ReadTimeout = 5000;
            game.AddReceiveDelegate(onReceive);
            game._roleID = 77;
            game.SendRequestPlayerMoney(false);

            // Server side: length, command, then the request.
            byte[] body = new byte[ReadInt(stream)];
            stream.ReadExactly(body, 0, body.Length);
            Assert.Equal((int)CMD.CMD_PLAYER_MONEY_CHECK, ToInt(body, 0));
            ixteTro.PlayerMoneyRequest req = Serializer.Deserialize<ixteTro.PlayerMoneyRequest>(
                new MemoryStream(body, 4, body.Length - 4));
            Assert.Equal(77L, req.roleId);

            ixteTro.PlayerMoneyResponse resp = new ixteTro.PlayerMoneyResponse();
            resp.messageResponse = new ixteTro.MessageResponse();
            resp.messageResponse.state = 0;
            resp.diamond = 4321;
            MemoryStream payload = new MemoryStream();
            Serializer.Serialize(payload, resp);
            byte[] frame = new byte[8 + payload.Length];
            WriteInt(frame, 0, 4 + (int)payload.Length);
            WriteInt(frame, 4, (int)CMD.CMD_PLAYER_MONEY_CHECK);
            payload.ToArray().CopyTo(frame, 8);
            stream.Write(frame, 0, frame.Length);

            Stopwatch watch = Stopwatch.StartNew();
            while (received == 0 && watch.ElapsedMilliseconds < 5000)
            {
                game.UpdateEventQueue();
                Thread.Sleep(10);
            }
            Assert.Equal(1, received);
            Assert.Equal(4321, game._playerInfo._diamond);
        }
        finally
        {
            // The game's side closes first, so its reader reports no lost connection.
            game.RemoveReceiveDelegate(onReceive);
            game.DisconnectSocket();
            if (client != null)
            {
                client.Close();
            }
            server.Stop();
            game._roleID = roleId;
            game._playerInfo._diamond = diamond;
        }
    }

    static int ReadInt(Stream stream)
    {
        byte[] head = new byte[4];
        stream.ReadExactly(head, 0, 4);
        return ToInt(head, 0);
    }

    static int ToInt(byte[] b, int i)
    {
        return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
    }

    static void WriteInt(byte[] b, int i, int value)
    {
        b[i] = (byte)(value >> 24);
        b[i + 1] = (byte)(value >> 16);
        b[i + 2] = (byte)(value >> 8);
        b[i + 3] = (byte)value;
    }
}
