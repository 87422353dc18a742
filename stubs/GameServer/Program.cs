// Stands in for the game server: listens on 127.0.0.1:PORT, prints each request and answers it with
// the response type of its command (state 0, same-named fields copied). A command whose line in
// commands.txt ends in "noreply" is printed but not answered: the player's own moves, which the server
// passes on to the other players only. It plays no game rules.
// Console, one command a line:
//   <CMD name> <JSON>        sends that message now to every connected client
//   reply <CMD name> <JSON>  answers the next request of that command with it instead
//   quit                     closes the sockets and ends
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        private static Commands _commands;
        private static TcpListener _listener;
        private static readonly List<Connection> _clients = new List<Connection>();
        private static readonly Dictionary<int, object> _replies = new Dictionary<int, object>();
        private static readonly object _lock = new object();
        private static readonly ManualResetEvent _quit = new ManualResetEvent(false);

        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.WriteLine("usage: GameServer PORT");
                return 2;
            }
            _commands = new Commands(Path.Combine(AppContext.BaseDirectory, "commands.txt"));
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + port);

            Thread accept = new Thread(AcceptLoop);
            accept.IsBackground = true;
            accept.Start();
            Thread console = new Thread(ConsoleLoop);
            console.IsBackground = true;
            console.Start();

            // Without stdin (EOF) the server goes on until quit or killed.
            _quit.WaitOne();
            _listener.Stop();
            lock (_lock)
            {
                foreach (Connection client in _clients)
                {
                    client.Close();
                }
                _clients.Clear();
            }
            Console.WriteLine("bye");
            return 0;
        }

        private static void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    Connection client = new Connection(_listener.AcceptTcpClient(), OnFrame, OnClosed);
                    lock (_lock)
                    {
                        _clients.Add(client);
                    }
                    Console.WriteLine("+ " + client.Name);
                    client.Start();
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private static void OnClosed(Connection client)
        {
            lock (_lock)
            {
                if (!_clients.Remove(client))
                {
                    return;
                }
            }
            Console.WriteLine("- " + client.Name);
        }

        private static void OnFrame(Connection client, int cmd, byte[] data)
        {
            string name = Commands.Name(cmd);
            Type requestType = _commands.RequestType(cmd);
            object request = null;
            try
            {
                if (requestType != null)
                {
                    request = _commands.Decode(requestType, data);
                    Console.WriteLine("<- " + name + " " + _commands.ToJson(request));
                }
                else
                {
                    Console.WriteLine("<- " + name + " (" + data.Length + " bytes)");
                }
                if (requestType == null || !_commands.Answers(cmd))
                {
                    return;
                }
                object response;
                lock (_lock)
                {
                    if (_replies.TryGetValue(cmd, out response))
                    {
                        _replies.Remove(cmd);
                    }
                }
                if (response == null)
                {
                    response = _commands.Answer(cmd, request);
                }
                Send(client, cmd, response);
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + name + ": " + e.Message);
            }
        }

        private static void Send(Connection client, int cmd, object message)
        {
            byte[] data = _commands.Encode(message);
            Console.WriteLine("-> " + Commands.Name(cmd) + " " + _commands.ToJson(message));
            client.Send(cmd, data);
        }

        private static void ConsoleLoop()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                if (line == "quit")
                {
                    _quit.Set();
                    return;
                }
                try
                {
                    Execute(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine("! " + e.Message);
                }
            }
        }

        private static void Execute(string line)
        {
            bool reply = line.StartsWith("reply ");
            if (reply)
            {
                line = line.Substring(6).TrimStart();
            }
            int space = line.IndexOf(' ');
            string name = space < 0 ? line : line.Substring(0, space);
            string json = space < 0 ? "{}" : line.Substring(space + 1).Trim();
            int cmd = Commands.Parse(name);
            if (cmd < 0)
            {
                Console.WriteLine("! no command " + name);
                return;
            }
            object message = _commands.FromJson(cmd, json);
            if (reply)
            {
                lock (_lock)
                {
                    _replies[cmd] = message;
                }
                Console.WriteLine("reply set for " + Commands.Name(cmd));
                return;
            }
            List<Connection> clients;
            lock (_lock)
            {
                clients = new List<Connection>(_clients);
            }
            if (clients.Count == 0)
            {
                Console.WriteLine("! no client connected");
            }
            foreach (Connection client in clients)
            {
                Send(client, cmd, message);
            }
        }
    }
}
