/*
 * Turns one text command at a time into an input on the running game, and prints a text picture of
 * the screen. Run splits the line on spaces and hands the words to the helpers. The helpers that
 * act on a named object look it up through WithObject, which acts only on objects that are on
 * screen, and the inputs themselves go through Engine. Screen gathers the scene, the player's cat,
 * the party, the changes and notes, and each root canvas's texts, bars and buttons into one
 * string.
 */
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The player's commands (see README): taps, holds, walking onto objects, pointer moves, dialogue messages, time.
public static class Commands
{
    /// <summary>
    /// The line is split on single spaces, so two spaces in a row make an empty word, and the verb
    /// must come first. move, wait, sleep and type read words[1] directly (move also reads
    /// words[2]), so those verbs need their arguments. For example, "move 0.5 -1" calls
    /// Engine.Move(0.5, -1, 1).
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ');
        string verb = words[0];
        string rest = string.Join(" ", words.Skip(1));
        switch (verb)
        {
            case "click": Tap(rest); break;
            case "hold": WithObject(rest, go => Engine.Hold(go, 0.5f)); break;
            case "touch": WithObject(rest, go => Engine.Touch(GameManager.instance.player, go)); break;
            case "leave": WithObject(rest, go => Engine.Leave(GameManager.instance.player, go)); break;
            case "move": Engine.Move(Number(words[1]), Number(words[2]), 1f); break;
            case "wait": Engine.Wait(Number(words[1])); break;
            // Blocks the calling thread for the given number of seconds: "sleep 1.5" sleeps 1500
            // ms, and the cast to int drops any fraction of a millisecond.
            case "sleep": System.Threading.Thread.Sleep((int)(Number(words[1]) * 1000)); break;
            case "send": Send(words); break;
            case "type": Type(words[1], string.Join(" ", words.Skip(2))); break;
            case "show": Console.Write(Screen()); break;
            case "quit": Application.Quit(); break;
            default: Console.WriteLine("unknown command: " + verb); break;
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under any system locale; a word that is not
    /// a number throws FormatException.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    // A tap on a button known by its name or, as the copies of one button in a list are, by its label.
    static void Tap(string name)
    {
        // Finds the first on-screen Selectable that has a legacy Text or a TextMeshPro text
        // exactly equal to the name.
        GameObject labelled = UnityEngine.Object.FindObjectsOfType<Selectable>().Select(b => b.gameObject).FirstOrDefault(g => Engine.OnScreen(g)
            && (g.GetComponentsInChildren<TMP_Text>().Any(t => t.text == name) || g.GetComponentsInChildren<Text>().Any(t => t.text == name)));
        // An active object with that exact name wins over a label. The label is used only when no
        // such object exists, and with neither, WithObject prints that nothing has that name.
        if (GameObject.Find(name) == null && labelled != null) Engine.Click(labelled);
        else WithObject(name, Engine.Click);
    }

    /// <summary>
    /// FindObjectsOfType returns only active objects. Ordering by !OnScreen puts the on-screen
    /// matches (false) first, so an off-screen match is picked, and then reported, only when no
    /// match is on screen. The action never runs on an off-screen object.
    /// </summary>
    static void WithObject(string name, Action<GameObject> act)
    {
        // of the active objects with that name, the one on screen: the one the player sees; a path ("Parent/Child") names one
        GameObject go = name.Contains("/") ? GameObject.Find(name)
            : UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.name == name).OrderBy(g => !Engine.OnScreen(g)).FirstOrDefault();
        if (go == null) Console.WriteLine("no active object named " + name);
        else if (!Engine.OnScreen(go)) Console.WriteLine(name + " is off screen");
        else act(go);
    }

    // type NAME TEXT: into the input field NAME, or the option TEXT picked in the dropdown NAME (its caption shows it).
    static void Type(string name, string text)
    {
        // Only the legacy InputField is typed into. For a dropdown, the first Text below it, its
        // caption, gets the text, and only when one option's text equals it exactly.
        WithObject(name, go =>
        {
            if (go.GetComponent<InputField>() != null) go.GetComponent<InputField>().text = text;
            else if (go.GetComponent<Dropdown>() != null && go.GetComponent<Dropdown>().options.Any(o => o.text == text)) go.GetComponentInChildren<Text>().text = text;
            else Console.WriteLine(name + " takes no " + text);
        });
    }

    // send NAME METHOD [ARG]: NAME is an asset (such as ConversationEvents) or an active object.
    static void Send(string[] words)
    {
        if (words.Length < 3) { Console.WriteLine("send NAME METHOD [ARG]"); return; }
        // Everything after METHOD is rejoined with spaces into one string argument; with no such
        // words, null is sent.
        string arg = words.Length > 3 ? string.Join(" ", words.Skip(3)) : null;
        UnityEngine.Object asset = Resources.Load(words[1]);
        // The name is tried as an asset first. When Engine.Send returns false, it is looked up
        // again as an active object. Engine.Step follows each delivered message.
        if (asset is ScriptableObject && Engine.Send(asset, words[2], arg)) { Engine.Step(); return; }
        GameObject go = GameObject.Find(words[1]);
        if (go == null) { Console.WriteLine("no asset or active object named " + words[1]); return; }
        // SendMessage calls METHOD on every MonoBehaviour of the object; by Unity's default it
        // logs an error when no component has that method.
        go.SendMessage(words[2], arg);
        Engine.Step();
    }

    // the cat's sprites face left as drawn; turned right, their container is mirrored
    static string Facing(GameObject player)
    {
        PlayerSpritePicker sprites = player.GetComponentInChildren<PlayerSpritePicker>();
        // Empty when there is no picker; otherwise the text starts with a space so it follows the
        // layer on the same line.
        return sprites == null ? "" : sprites.transform.localScale.x < 0 ? " facing right" : " facing left";
    }

    // a colour as #RRGGBB
    static string Colour(Color c) { return "#" + string.Concat(new[] { c.r, c.g, c.b }.Select(v => ((int)Math.Round(v * 255)).ToString("X2"))); }

    /// <summary>The screen as text: the active scene, the player's cat (what it wears, its parts) and party, the
    /// world's changes and the notes found, then every text on screen.</summary>
    public static string Screen()
    {
        string shown = "scene: " + SceneManager.GetActiveScene().name + Environment.NewLine;
        // Without a GameManager the player is null, and the sprite lists below start from an empty
        // array.
        GameObject player = GameManager.instance == null ? null : GameManager.instance.player;
        if (player != null && player.activeInHierarchy)
            shown += "player: " + player.transform.position + " layer " + LayerMask.LayerToName(player.layer) + Facing(player) + Environment.NewLine;
        // The lookup files Headwear and Bodywear… renderers under true and every other drawn part
        // under false. A key that was never filled gives an empty sequence, so either list can be
        // empty without a check.
        ILookup<bool, SpriteRenderer> drawn = (player == null ? new SpriteRenderer[0] : player.GetComponentsInChildren<SpriteRenderer>())
            .Where(r => r.sprite != null).ToLookup(r => r.name == "Headwear" || r.name.StartsWith("Bodywear"));
        string[] worn = drawn[true].Select(r => r.name + " " + r.sprite.name).ToArray();
        if (worn.Length > 0) shown += "player wears: " + string.Join(", ", worn) + Environment.NewLine;
        // Colour scales r, g and b from 0–1 to 0–255, rounds them and writes two hex digits each,
        // dropping alpha. For example, (1, 0.5, 0) gives #FF8000, because Math.Round takes 127.5
        // to the even 128.
        string[] cat = drawn[false].Select(r => r.name + " " + r.sprite.name + " " + Colour(r.color)).ToArray();
        if (cat.Length > 0) shown += "player cat: " + string.Join(", ", cat) + Environment.NewLine;
        // The party, shinies and items appear only once a combatant exists; items with a count of
        // zero or less are left out.
        if (CurrentGameState.combatants.Count > 0)
            shown += "party: " + string.Join(", ", CurrentGameState.combatants.Select(c => c.Name + " Lv" + c.Level + " HP " + c.Health + "/" + c.MaxHealth + " EP " + c.Effort + "/" + c.MaxEffort))
                + "; shinies " + CurrentGameState.shinies + Environment.NewLine
                + "items: " + string.Join(", ", CurrentGameState.inventory.Where(i => i.Value > 0).Select(i => i.Key.Name + " x" + i.Value)) + Environment.NewLine;
        // Only changes and notes whose value is true are listed.
        if (CurrentGameState.GeneralChanges.ContainsValue(true))
            shown += "changes: " + string.Join(", ", CurrentGameState.GeneralChanges.Where(c => c.Value).Select(c => c.Key)) + Environment.NewLine;
        if (CurrentGameState.Notes.ContainsValue(true))
            shown += "notes: " + string.Join(", ", CurrentGameState.Notes.Where(n => n.Value).Select(n => n.Key.getName())) + Environment.NewLine;
        shown += Conversation.Shown() + Music.Shown();
        foreach (Canvas canvas in UnityEngine.Object.FindObjectsOfType<Canvas>())
        {
            // Disabled canvases are skipped, and so is any canvas with a Canvas above it. The
            // outer canvas's GetComponentsInChildren already reaches the nested canvas's texts, so
            // listing both would print them twice.
            if (!canvas.enabled || (canvas.transform.parent != null && canvas.transform.parent.GetComponentInParent<Canvas>() != null)) continue;
            foreach (Text t in canvas.GetComponentsInChildren<Text>())
                if (t.text != "" && Engine.OnScreen(t.gameObject)) shown += "  " + t.name + ": " + t.text + Environment.NewLine;
            foreach (TMP_Text t in canvas.GetComponentsInChildren<TMP_Text>())
                if (t.text != "" && Engine.OnScreen(t.gameObject)) shown += "  " + t.name + ": " + t.text + Environment.NewLine;
            string[] bars = canvas.GetComponentsInChildren<BarSizeManager>().Where(b => Engine.OnScreen(b.gameObject))
                .Select(b => b.name + " " + b.CurrentSize.ToString("0.00", CultureInfo.InvariantCulture)).ToArray();
            if (bars.Length > 0) shown += "  bars: " + string.Join(", ", bars) + Environment.NewLine;
            // A button that is not interactable is shown in parentheses, so a line reads like
            // "[Scratch] [(Run)]".
            string[] buttons = canvas.GetComponentsInChildren<Selectable>().Where(b => Engine.OnScreen(b.gameObject))
                .Select(b => b.IsInteractable() ? b.name : "(" + b.name + ")").ToArray();
            if (buttons.Length > 0) shown += "  [" + string.Join("] [", buttons) + "]" + Environment.NewLine;
        }
        shown += Minimap.Screen();
        return shown;
    }
}
