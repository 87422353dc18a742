// Stands in for the game's Unity scenes: builds the root objects that each scene's code needs.
using UnityEngine;

public static class Scenes
{
    public static void Build(string name)
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        if (name == "RPG")
        {
            camera.AddComponent<RPGMusicManage>();
            new GameObject("RPGManage").AddComponent<RPGManage>();
        }
    }
}
