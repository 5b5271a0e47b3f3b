using System;
using System.Linq;
using FMODUnity;
using UnityEngine;
using static Make;

// The music players (MusicSingleton keeps one across scenes): each level's, and the prefabs of the battle's and the
// victory's music; in the yard Fetch's corner, which moves the yard music between its sections, and a bat.
public static class Music
{
    public static void Register()
    {
        Engine.Asset("Tools/MusicPlayer", () => Player("MusicPlayer", ""));
        foreach (string name in new[] { "BattleMusic", "BattleMusicYard", "MinibossMusic", "BossMusic", "BossMusicBullDozer",
            "BossMusicJackHammer", "VictoryMusic", "VictoryMusicNight", "VictoryMusicBoss", "VictoryMusicMiniBoss" })
            Engine.Asset("Tools/" + name, () => Player(name, "event:/Music/" + name, false));
    }

    public static GameObject Player(string name, string musicEvent, bool nightVersion = true)
    {
        GameObject music = Obj(name, null, typeof(StudioEventEmitter), typeof(MusicSingleton));
        music.Get<StudioEventEmitter>().Event = musicEvent;
        music.Get<MusicSingleton>().NightVersion = nightVersion;
        return music;
    }

    public static void Yard()
    {
        GameObject corner = Obj("FetchCorner", null, typeof(FetchMusicYard), typeof(BoxCollider2D)).At(12, 6);
        corner.Get<BoxCollider2D>().isTrigger = true;
        corner.Get<FetchMusicYard>().Music = Player("MusicPlayer", "event:/Music/The Yard").Get<MusicSingleton>();
        // its emitter plays from the start; BatSound stops it when the bat goes
        GameObject bat = Obj("Bat", null, typeof(BatSound), typeof(StudioEventEmitter)).At(-4, 6);
        bat.Get<StudioEventEmitter>().Event = "event:/SFX/Bat";
        bat.Get<StudioEventEmitter>().PlayEvent = EmitterGameEvent.ObjectStart;
    }

    // For `show`: what the music players play, with their parameters.
    public static string Shown()
    {
        string[] playing = UnityEngine.Object.FindObjectsOfType<MusicSingleton>().Select(m => FMODPlayed.Playing(m.Music)).Where(p => p != null).ToArray();
        return playing.Length == 0 ? "" : "music: " + string.Join(", ", playing) + Environment.NewLine;
    }
}
