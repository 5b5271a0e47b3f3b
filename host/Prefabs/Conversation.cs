using System;
using System.Linq;
using FMODUnity;
using PixelCrushers.DialogueSystem;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Make;

// What conversations use (the ConversationEvents asset is in Tools): the focus between the talking cats, the cats
// they create, the mission text, the scripted scene change; in the yard a cat to talk to, the sidekick and the yarn's
// objective marker.
public static class Conversation
{
    public static void Register()
    {
        Engine.Asset("Tools/MidPointObject", () => Obj("MidPointObject", null, typeof(StudioEventEmitter), typeof(PlayOneShotSound)));
        Engine.Asset("Tools/Mission Complete", MissionComplete);
        Engine.Asset("Tools/SceneTransition", Transition);
        Engine.Asset("Sprites/cat prefabs/Characters/Sidekick", () => Cat("Sidekick", "Sausage"));
        Engine.Asset("Sprites/cat prefabs/Characters/Patches", () => Cat("Patches", "Patches"));
        Engine.Asset("Sprites/cat prefabs/NormalCat", () => Talkable(Cat("NormalCat", "cat4")));
        Engine.Scene("CatSnap", () => Obj("Main Camera", null, typeof(Camera)).tag = "MainCamera");
        Music.Register();
    }

    // Patches, who sets the yarn quest going when talked to (GeneralChangesManager), the sidekick, the quest's marker.
    public static void Yard()
    {
        GameObject area = Talkable(Cat("Patches", "Patches")).At(4, 2).transform.Find("TalkArea").gameObject;
        area.AddComponent<Animator>();
        GeneralChangesManager quest = area.AddComponent<GeneralChangesManager>();
        Engine.Wire(area.GetComponentInChildren<Button>().onClick, quest, "Converse");
        quest.GeneralChangesID = "item-ww-9";
        quest.ChangeType = quest.GivesItemName = quest.GivesNote = quest.SetsQuestSuccess = "";
        quest.SetsVariableTrue = "Met Patches";
        quest.SetsQuest = "Find the Yarn";
        quest.SetsTask = 1;
        Cat("sidekick", "Sausage").At(-6, -1);
        MinimapObjectiveManager marker = Obj("Objective-Yarn", null, typeof(MinimapObjectiveManager)).At(8, 4).Get<MinimapObjectiveManager>();
        marker.Image = Obj("Icon", marker.gameObject, typeof(SpriteRenderer));
        marker.Quest = "Find the Yarn";
        marker.RequiresQuestEntry = true;
        marker.QuestEntries.Add(1);
        marker.DisplayOnGeneralChangesFalse = marker.DisableAfterQuestName = marker.DisableAfterQuestActiveName = "";
        Music.Yard();
    }

    // On the Dialogue Manager: ResponseSetSound and the response buttons it gives their sounds (the menu shows only
    // while a conversation offers responses); on the HUD the Cat Snap button.
    public static void Hud(GameObject manager)
    {
        ResponseSetSound sounds = manager.AddComponent<ResponseSetSound>();
        GameObject menu = Obj("Response Menu", manager, typeof(Canvas)).Off();
        for (int i = 0; i < 4; i++)
        {
            sounds.ResponseButtons[i] = Button("Response Button " + (i + 1), menu, null, null);
            sounds.ResponseButtons[i].AddComponent<StudioEventEmitter>();
            sounds.ResponseButtons[i].AddComponent<PlaySoundOnClick>();
        }
        Button("Button-CatSnap", manager.transform.Find("HUD").gameObject, null, null).AddComponent<ChangeScene>().SceneToLoad = "CatSnap";
    }

    // For `show`: the walking cats of a conversation (their facing and expression), the Dialogue System's variables and
    // quest states as its save data holds them, the achievements, and a mode other than exploring.
    public static string Shown()
    {
        string shown = "";
        GameObject focus = GameObject.Find("TempConvoFocus");
        if (focus != null)
            shown += "conversation at " + focus.transform.position + ": " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<ExpressionHandler>()
                .Where(f => f.GetComponentInParent<PlayerMobility>() != null).Select(Face)) + Environment.NewLine;
        string[] dialogue = PersistentDataManager.GetSaveData().Split('\n').Skip(1).Select(l => l.Split('\t')).Where(f => f.Length > 2)
            .Select(f => f[0] == "V" ? f[1] + " = " + f[3] : f[0] == "Q" ? f[1] + " " + f[2] : f[1] + " #" + f[2] + " " + f[3]).ToArray();
        if (dialogue.Length > 0) shown += "dialogue: " + string.Join(", ", dialogue) + Environment.NewLine;
        if (SteamAchievements.Set.Count > 0) shown += "achievements: " + string.Join(", ", SteamAchievements.Set) + Environment.NewLine;
        if (CurrentGameState.mode != "explore")
            shown += "mode: " + CurrentGameState.mode + ", back to " + CurrentGameState.currentScene + " at (" + string.Join(", ", CurrentGameState.currentPosition) + ")" + Environment.NewLine;
        return shown;
    }

    static string Face(ExpressionHandler face)
    {
        Sprite expression = face.GetComponent<SpriteRenderer>().sprite;
        return face.GetComponentInParent<PlayerMobility>().name + (face.GetComponentInParent<PlayerSpritePicker>().transform.localScale.x < 0 ? " facing right" : " facing left")
            + (expression == null ? "" : " " + expression.name.Split('-')[1]);
    }

    // A character cat: its Away clip (whose event removes it), its sprites under a position container, the face that
    // shows expressions, the headwear five levels down as Headwear reads it.
    static GameObject Cat(string name, string sprites)
    {
        GameObject cat = Obj(name, null, typeof(Animator), typeof(PlayerMobility), typeof(GeneralFunctions));
        cat.Get<PlayerMobility>().mode = "stop";
        Engine.OnAnimation(cat.Get<Animator>(), "Away", 1f, "DestroySelf");
        GameObject container = Obj("catContainer", Obj("PositionContainer", cat), typeof(PlayerSpritePicker));
        container.Get<PlayerSpritePicker>().Name = sprites;
        GameObject body = PlayerPrefab.Parts(container);
        body.AddComponent<Animator>();
        body.GetComponentsInChildren<Transform>().First(t => t.name == "Headwear").gameObject.AddComponent<Headwear>();
        return cat;
    }

    // The talk button over a cat: NameDisplay raises it while the player stands by; a tap starts the cat's
    // conversation (DialogueInteract: its Dialogue System trigger) and plays the button's sound.
    static GameObject Talkable(GameObject cat)
    {
        cat.AddComponent<DialogueSystemTrigger>();
        GameObject area = Obj("TalkArea", cat, typeof(NameDisplay), typeof(CircleCollider2D));
        area.Get<CircleCollider2D>().isTrigger = true;
        area.Get<NameDisplay>().TextToDisplay = cat.name;
        GameObject button = Button("TalkButton", Obj("TalkCanvas", area, typeof(Canvas)), cat.AddComponent<DialogueInteract>(), "Interaction");
        Engine.Shows(button.AddComponent<Animator>(), "TalkUp");
        button.AddComponent<StudioEventEmitter>().Event = "event:/Menu/Player Interaction Menu/Talk";
        button.AddComponent<PlaySoundOnClick>();
        return cat;
    }

    static GameObject MissionComplete()
    {
        GameObject canvas = Obj("Mission Complete", null, typeof(Canvas), typeof(Animator), typeof(GeneralFunctions));
        Engine.OnAnimation(canvas.Get<Animator>(), null, 4f, "DestroySelf");
        Label("Text-MissionComplete", canvas, "MISSION COMPLETE");
        return canvas;
    }

    // The scripted scene change (ConversationEvents.Teleport): its clip fades out, then changes the scene.
    static GameObject Transition()
    {
        GameObject fader = Obj("Fader", Obj("SceneTransition"), typeof(SceneTransition), typeof(Animator));
        Engine.OnAnimation(fader.Get<Animator>(), "Transition", 0.5f, "ChangeScene");
        Engine.OnAnimation(fader.Get<Animator>(), "Transition", 1.0f, "Destroy");
        return fader.transform.parent.gameObject;
    }
}
