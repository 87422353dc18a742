using System.IO;
using UnityEngine;

/// <summary>
/// Game-wide helper kept across scenes. While a sky-ladder fight is being set up it keeps the
/// match alive with SKY_LADDER_HEART_BEAT (invoked repeatedly by name); the battle ends that as
/// soon as both sides have loaded.
/// </summary>
public class GameDontDestroy : MonoBehaviour
{
    private static GameDontDestroy _instance;

    public static GameDontDestroy Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("GameDontDestroy");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<GameDontDestroy>();
            }
            return _instance;
        }
    }

    public void EndSkyLadderHeartBeat()
    {
        CancelInvoke("SendSkyLadderHeartBeat");
    }

    private void SendSkyLadderHeartBeat()
    {
        Game.getGame().Send((int)CMD.SKY_LADDER_HEART_BEAT, new MemoryStream());
    }
}
