using UnityEngine;

/// <summary>
/// Game-wide helper kept across scenes. While a sky-ladder fight is being set up it keeps the
/// match alive with SKY_LADDER_HEART_BEAT (invoked repeatedly by name, from the match found until
/// the battle ends it as soon as both sides have loaded).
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

    // Seconds between two heartbeats; the first goes out at once.
    private const float HEART_BEAT_TIME = 2f;

    public void StartSkyLadderHeartBeat()
    {
        InvokeRepeating("SendSkyLadderHeartBeat", 0f, HEART_BEAT_TIME);
    }

    public void EndSkyLadderHeartBeat()
    {
        CancelInvoke("SendSkyLadderHeartBeat");
    }

    private void SendSkyLadderHeartBeat()
    {
        Game.getGame().SendRequest(CMD.SKY_LADDER_HEART_BEAT, new ixteTro.SkyLadderHeartBeatRequest(), false);
    }
}
