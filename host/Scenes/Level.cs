using UnityEngine;
using UnityEngine.Tilemaps;
using UnityStandardAssets._2D;
using static Make;

// What every level scene holds: the game manager, the scene setter, the cameras, the minimap fog, the exits.
public static class Level
{
    public static GameObject GameManager()
    {
        GameObject go = Obj("GameManager", null, typeof(GameManager), typeof(SteamManager));
        go.Get<GameManager>().Steam = true;
        return go;
    }

    public static void Common(string fogKey)
    {
        GameManager();
        Obj("SceneSetter", null, typeof(SceneSetter));
        GameObject container = Obj("MainCameraContainer", null, typeof(Animator));
        GameObject follow = Obj("MainCameraPlayerFollow", container, typeof(Camera2DFollow));
        Obj("Main Camera", follow, typeof(Camera)).tag = "MainCamera";
        Fog(fogKey);
        Minimap.Build(follow);
    }

    // The fog over the level's map, a tile a cell; FogManager clears it around the player.
    static void Fog(string key)
    {
        GameObject fog = Obj("Minimap Fog", null, typeof(Tilemap), typeof(TilemapRenderer), typeof(FogManager));
        fog.layer = LayerMask.NameToLayer("Minimap Over Fog");
        fog.Get<FogManager>().scene = key;
        fog.Get<FogManager>().enabled = false;
        TileBase tile = new TileBase { name = "Fog" };
        for (int x = -30; x < 30; x++)
            for (int y = -30; y < 30; y++)
                fog.Get<Tilemap>().SetTile(new Vector3Int(x, y, 0), tile);
    }

    // An exit (tag LevelExit) named for where the player arrives, leading to the paired exit of another scene. Its arrow
    // points the way out (direction); the player starts inside of it.
    public static GameObject Exit(string name, string pairedScene, string pairedExit, float x, float y, string direction = "left")
    {
        GameObject exit = Obj(name, null).At(x, y);
        exit.tag = "LevelExit";
        GameObject root = Obj("ExitRoot", exit);
        GameObject trigger = Obj("LevelExit", root, typeof(LevelExit), typeof(CircleCollider2D), typeof(Animator));
        trigger.Get<CircleCollider2D>().isTrigger = true;
        Obj("StartPoint", root).At(direction == "left" ? 2 : -2, 0);
        GameObject transition = Obj("SceneTransition", root, typeof(SceneTransition), typeof(Animator)).Off();
        transition.Get<SceneTransition>().LevelEntry = trigger;
        Engine.OnAnimation(transition.Get<Animator>(), "Transition", 0.5f, "ChangeScene");
        Engine.OnAnimation(transition.Get<Animator>(), "Transition", 1.0f, "Destroy");
        LevelExit levelExit = trigger.Get<LevelExit>();
        levelExit.PairedScene = pairedScene;
        levelExit.PairedExit = pairedExit;
        levelExit.direction = direction;
        levelExit.SceneTransitionObject = transition;
        levelExit.Fader = transition;
        levelExit.StartPoint = root.transform.Find("StartPoint").gameObject;
        levelExit.Arrow = Obj("Arrow", trigger, typeof(SpriteRenderer));
        return exit;
    }
}
