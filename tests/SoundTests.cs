/*
 * Tests FMOD music and sound effects: one MusicSingleton carrying music across scenes, The Yard's
 * emitters and section parameters, battle and night music, response button sounds and the cat's
 * footsteps. Music lists the event path of each MusicSingleton that FMODPlayed reports as playing,
 * so a second music object still playing would show up as an extra entry. Parameter reads a named
 * parameter from the current singleton's music instance. FMODPlayed.Events records played events
 * in order.
 */
using System.Linq;
using FMODUnity;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

public class SoundTests : Play
{
    static string[] Music() { return Object.FindObjectsOfType<MusicSingleton>().Select(m => FMODPlayed.Playing(m.Music)).Where(p => p != null).ToArray(); }

    static float Parameter(string name)
    {
        // The first out value is returned and the second is discarded.
        MusicSingleton.Instance.Music.getParameterByName(name, out float value, out _);
        return value;
    }

    [Fact]
    public void OneMusicPlayerFollowsTheScenesAndTheYardPlaysItsSounds()
    {
        // Clearing the list first means the Last check below sees only this test's events.
        FMODPlayed.Events.Clear();
        NewGame();
        Assert.Equal(new[] { "event:/Music/Fort Pawprint (Music Fade 0)" }, Music());
        // Touching the exit to The Yard swaps the music and starts the bat's emitter.
        Do("touch FPtoTY", "wait 1");
        Assert.Equal(new[] { "event:/Music/The Yard (Music Fade 0)" }, Music());
        StudioEventEmitter bat = GameObject.Find("Bat").GetComponent<StudioEventEmitter>();
        Assert.Equal("event:/SFX/Bat", FMODPlayed.Playing(bat.EventInstance));

        // Fetch's corner: section C on the way in, then A; C on the way out, then B
        Do("touch FetchCorner");
        // A transition parameter reads 1 when set and 0 when cleared. Section A needs the
        // 3.5-second wait, and B needs the 12 seconds after leaving.
        Assert.Equal(1, Parameter("Section C Transition"));
        Do("wait 3.5");
        Assert.Equal(new[] { 1f, 0f }, new[] { Parameter("Section A Transition"), Parameter("Section C Transition") });
        Do("leave FetchCorner", "wait 12");
        Assert.Equal(new[] { 0f, 1f }, new[] { Parameter("Section A Transition"), Parameter("Section B Transition") });

        Do("touch Patches", "click TalkButton");
        Assert.Equal("event:/Menu/Player Interaction Menu/Talk", FMODPlayed.Events.Last());
        // The Teleport conversation event brings back the Fort Pawprint music and stops the bat's
        // sound.
        Do("send ConversationEvents Teleport Fort Pawprint", "wait 1");
        Assert.Equal(new[] { "event:/Music/Fort Pawprint (Music Fade 0)" }, Music());
        Assert.Null(FMODPlayed.Playing(bat.EventInstance));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AFadeEndsAndTheNextSceneOrTheBattleBringsItsOwnMusic()
    {
        NewGame();
        // Once the fade is marked, a second later it is over and Music Fade has reached at least
        // 3.
        MusicSingleton.Instance.FadingMusic = true;
        Do("wait 1");
        Assert.False(MusicSingleton.Instance.FadingMusic);
        Assert.True(Parameter("Music Fade") >= 3);

        // the battle's music takes over; after it the level's comes back (as CombatManager makes it), at night its
        // night version
        Object.Instantiate(Resources.Load("Tools/BattleMusic"));
        Do("wait 0.1");
        Assert.Equal(new[] { "event:/Music/BattleMusic (Music Fade 0)" }, Music());
        CurrentGameState.TimeOfDay = "Night";
        // Night is set before the level's music player is made, so the player starts the night
        // version of its event.
        GameObject level = (GameObject)Object.Instantiate(Resources.Load("Tools/MusicPlayer"));
        level.name = "MusicPlayer";
        level.GetComponent<StudioEventEmitter>().Event = "event:/Music/Fort Pawprint";
        Do("wait 0.1");
        Assert.Equal(new[] { "event:/Music/Fort Pawprint Night (Music Fade 0)" }, Music());

        // the scene's own music player for the same music gives way to the one playing, unless that one is fading
        Do("send ConversationEvents Teleport Fort Pawprint", "wait 1");
        // After a full teleport, the instantiated player stays as the singleton.
        Assert.Same(level, MusicSingleton.Instance.gameObject);
        Do("send ConversationEvents Teleport Fort Pawprint", "wait 0.3");
        // Marking it as fading partway through the next teleport lets the scene's own player take
        // over, while still only one music plays.
        level.GetComponent<MusicSingleton>().FadingMusic = true;
        Do("wait 0.7");
        Assert.NotSame(level, MusicSingleton.Instance.gameObject);
        Assert.Equal(new[] { "event:/Music/Fort Pawprint Night (Music Fade 0)" }, Music());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ResponsesSoundByTheirAnswer()
    {
        NewGame();
        // The responses carry only a destination title, the part the sound is chosen by.
        Response[] responses = new[] { "Yes", "No", "Maybe" }.Select(t => new Response { destinationEntry = new DialogueEntry { Title = t } }).ToArray();
        GameObject manager = GameObject.Find("Dialogue Manager");
        manager.SendMessage("OnConversationResponseMenu", responses);
        // Yes and No get their answer events, and any other title gets the "Cycle Dialouge" event,
        // spelled as in the event path.
        string[] events = manager.GetComponent<ResponseSetSound>().ResponseButtons.Take(3).Select(b => b.GetComponent<StudioEventEmitter>().Event).ToArray();
        Assert.Equal(new[] { "event:/Menu/Player Interaction Menu/Yes Answer", "event:/Menu/Player Interaction Menu/No Answer",
            "event:/Menu/Player Interaction Menu/Cycle Dialouge" }, events);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheCatsRunPlaysALongWalkClip()
    {
        // Both clips are registered under their resource paths before the player is built.
        foreach (string clip in new[] { "Long Walk Grass 1", "Long Walk Grass 2" })
            Engine.Asset("Sound/SFX/Grass/Long Walk/" + clip, () => new AudioClip { name = clip });
        // A minimal tree is built: Player, then cat-full with PlayerSFX, then legs1 with an
        // AudioSource. The wait lets their start-up run.
        GameObject body = Make.Obj("cat-full", Make.Obj("Player"), typeof(PlayerSFX));
        AudioSource leg = Make.Obj("legs1", body, typeof(AudioSource)).Get<AudioSource>();
        Do("wait 0.1");

        // "run" plays one of the two long-walk clips on the leg's source.
        body.Get<PlayerSFX>().PlaySound("run");
        Assert.StartsWith("Long Walk Grass ", leg.clip.name);
        Assert.True(leg.isPlaying);
    }
}
