using TMPro;
using UnityEngine;
using static Make;

// Small prefabs under Resources/Tools, and the ConversationEvents asset that the conversations call.
public static class Tools
{
    public static void Register()
    {
        Engine.Asset("Tools/SceneTextCanvas", SceneTextCanvas);
        Engine.Asset("Tools/Options", Options);
        Engine.Asset("Tools/NotificationText", NotificationText);
        Engine.Asset("ConversationEvents", () => new ConversationEvents());
    }

    // The scene's name, shown for a few seconds on entering it.
    static GameObject SceneTextCanvas()
    {
        GameObject canvas = Obj("SceneTextCanvas", null, typeof(Canvas), typeof(Animator), typeof(GeneralFunctions));
        Engine.OnAnimation(canvas.Get<Animator>(), null, 3f, "DestroySelf");
        Label("Text-SceneName", canvas);
        return canvas;
    }

    // A line under the NotificationCanvas that goes after a few seconds.
    static GameObject NotificationText()
    {
        GameObject text = Obj("NotificationText", null, typeof(TextMeshProUGUI), typeof(Animator), typeof(GeneralFunctions));
        Engine.OnAnimation(text.Get<Animator>(), null, 3f, "DestroySelf");
        return text;
    }

    static GameObject Options()
    {
        GameObject canvas = Obj("Options", null, typeof(Canvas));
        Label("Text-Options", canvas, "Options");
        Button("CloseOptions", canvas, canvas, "SetActive", false);
        LoadSavePrefab.ResetPanel(canvas);
        return canvas;
    }
}
