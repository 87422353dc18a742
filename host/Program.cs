// The start, standing in for the Unity player and the game's missing start scene: sets up the engine stand-in,
// starts the game (tables, socket to the server, player info), builds the scenes that Application.LoadLevel names
// and runs frames at a fixed step while it reads one command a line.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public static class Program
{
    public const float Step = 1f / 30f;

    public static int Main(string[] args)
    {
        string server = null;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--server")
            {
                server = args[i + 1];
            }
        }
        if (server == null || server.IndexOf(':') < 0)
        {
            Console.WriteLine("usage: Host --server 127.0.0.1:PORT");
            return 2;
        }
        string[] address = server.Split(':');
        Start(address[0], int.Parse(address[1]));

        Queue<string> commands = new Queue<string>();
        Thread reader = new Thread(delegate()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lock (commands) { commands.Enqueue(line); }
            }
            lock (commands) { commands.Enqueue("quit"); }
        });
        reader.IsBackground = true;
        reader.Start();

        float waitUntil = 0;
        while (true)
        {
            RunFrame();
            Thread.Sleep((int)(Step * 1000));
            if (Time.time < waitUntil)
            {
                continue;
            }
            string command = null;
            lock (commands)
            {
                if (commands.Count > 0)
                {
                    command = commands.Dequeue();
                }
            }
            if (command == null)
            {
                continue;
            }
            if (command.Trim() == "quit")
            {
                Game.getGame().DisconnectSocket();
                return 0;
            }
            float wait = Commands.Run(command);
            waitUntil = Time.time + wait;
        }
    }

    /// <summary>
    /// What the game's start scene did: tables, the UI root, the socket and the player's info; the
    /// town is loaded once the player's info has come.
    /// </summary>
    public static void Start(string ip, int port)
    {
        Application.SceneBuilder = Scenes.Build;
        Game game = Game.getGame();
        game.LoadConfig();
        GameObject root = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("package_UI/UIRoot_2D"));
        UnityEngine.Object.DontDestroyOnLoad(root);
        game.AddReceiveDelegate(OnPlayerInfo);
        game.CreateSocket(ip, port);
        game.InitPlayer(1, 1);
    }

    private static void OnPlayerInfo(int cmd, byte[] data)
    {
        if (cmd == (int)CMD.CMD_GET_PLAYER_INFO)
        {
            Game.getGame().RemoveReceiveDelegate(OnPlayerInfo);
            Game.LoadLevel("RPG");
        }
    }

    public static void RunFrame()
    {
        Engine.Frame(Step);
        // As the engine does for a script: a handler's exception is logged and the next frame goes on.
        try
        {
            Game.getGame().UpdateEventQueue();
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
}
