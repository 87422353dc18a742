// Stands in for the game's Unity scenes: builds the root objects that each scene's code needs.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    // A scene's own UI is put under the UI root so that `show` prints it; it goes with its scene.
    private static List<GameObject> _sceneUI = new List<GameObject>();

    public static void Build(string name)
    {
        foreach (GameObject go in _sceneUI)
        {
            Object.Destroy(go);
        }
        _sceneUI.Clear();
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        if (name == "RPG")
        {
            camera.AddComponent<RPGMusicManage>();
            new GameObject("RPGManage").AddComponent<RPGManage>();
            // The town's map pieces: the signal stations that set the camera in their area (the
            // default one elsewhere), the arrow on one of five spots, and the boat button.
            SignalControlCenter signal = new GameObject("SignalControlCenter").AddComponent<SignalControlCenter>();
            signal._defStation = new GameObject("DefaultStation");
            signal._defStation.AddComponent<BaseStation>();
            GameObject harbour = new GameObject("HarbourStation");
            harbour.transform.parent = signal.transform;
            harbour.transform.position = new Vector3(30f, 0f, 30f);
            BaseStation station = harbour.AddComponent<BaseStation>();
            station.Distance = 18f;
            station.Height = 6f;
            station.YAngle = 90f;
            Location_Arrow arrow = new GameObject("Location_Arrow").AddComponent<Location_Arrow>();
            GameObject[] spots = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                spots[i] = new GameObject("Positon" + (i + 1));
                spots[i].transform.parent = arrow.transform;
            }
            arrow.Positon1 = spots[0]; arrow.Positon2 = spots[1]; arrow.Positon3 = spots[2]; arrow.Positon4 = spots[3]; arrow.Positon5 = spots[4];
            GameObject boat = new GameObject("BoatTelBtn");
            boat.AddComponent<UIButtonScale>();
            boat.AddComponent<BoatTelBtn>();
            boat.transform.parent = UIRootManage.Instance.transform;
            _sceneUI.Add(boat);
        }
        else if (name == "Battle")
        {
            BuildBattle(camera);
        }
    }

    /// <summary>
    /// The battle: the camera the player drags (grey after a defeat), the HUD and the banners, and
    /// BattleManage wired to them, which builds both sides from the battle info on its Start.
    /// </summary>
    private static void BuildBattle(GameObject camera)
    {
        camera.transform.position = new Vector3(0f, 30f, -40f);
        camera.transform.LookAt(Vector3.zero);
        CameraFinger finger = camera.AddComponent<CameraFinger>();
        CameraFadeGray gray = camera.AddComponent<CameraFadeGray>();
        gray.enabled = false;

        UIBattleManage hud = SceneUI("package_UI/Battle/UIBattlePanel").GetComponent<UIBattleManage>();
        hud._simpleTips.AddComponent<UILabel>();
        hud._labelCountDown.AddComponent<TweenAlpha>();
        hud._originCell._silenceMark.SetActive(false);
        hud._originCell._vertigoMark.SetActive(false);
        hud._originCell._deathMark.SetActive(false);
        hud._originCell._cdSprite.gameObject.SetActive(false);
        UIBattleAnim anim = SceneUI("package_UI/Battle/UIBattleAnim").GetComponent<UIBattleAnim>();
        anim._label.gameObject.SetActive(false);
        anim._winObject.SetActive(false);
        anim._loseObject.SetActive(false);

        BattleManage battle = new GameObject("BattleManage").AddComponent<BattleManage>();
        battle._uiBattleManage = hud;
        battle._uiBattleAnim = anim;
        battle._cameraFinger = finger;
        battle._cameraFadeGray = gray;
    }

    private static GameObject SceneUI(string path)
    {
        GameObject go = (GameObject)Object.Instantiate(Resources.Load(path));
        go.name = path.Substring(path.LastIndexOf('/') + 1);
        go.transform.parent = UIRootManage.Instance.transform;
        _sceneUI.Add(go);
        return go;
    }
}
