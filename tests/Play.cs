using System.Linq;
using UnityEngine;

// The game started as the host starts it, then played by the host's commands.
public abstract class Play : Fresh
{
    protected Play() { Game.Start(); }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Commands.Run(command);
    }

    protected static bool OnScreen(string name)
    {
        // FindObjectsOfType skips inactive objects, and any one same-named object on screen is
        // enough.
        return Object.FindObjectsOfType<GameObject>().Any(go => go.name == name && Engine.OnScreen(go));
    }

    protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    /// <summary>A new game played through the title screen and the cat editor to Fort Pawprint.</summary>
    protected static void NewGame(params string[] customizing)
    {
        Do("click NewGame", "click Yes", "wait 1.5", "click Begin");
        // These run inside the cat editor, between Begin and Done.
        Do(customizing);
        Do("click Done", "wait 3");
    }
}
