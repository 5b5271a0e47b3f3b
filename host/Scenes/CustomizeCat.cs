/*
 * Builds the cat-making scene: a camera, the game manager, the player cat with its parts, a
 * greetings canvas and an edit canvas. The buttons are named for what CatSpriteCustomizer reads
 * from the selected object ("Part-", "Shape-", "Pattern-", "Coloring-", "Color-"), so renaming one
 * breaks its choice. Done starts a timed transition out of the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using static Make;

// Making the player's cat: parts, shapes, patterns and colours, then on to the fort.
public static class CustomizeCat
{
    public static void Build()
    {
        Obj("Main Camera", null, typeof(Camera)).tag = "MainCamera";
        Level.GameManager();
        GameObject cat = Obj("Player", null, typeof(PlayerPosition), typeof(CatSpriteCustomizer));
        PlayerPrefab.Parts(Obj("catContainer", cat));

        GameObject greetings = Obj("GreetingsCanvas", null, typeof(Canvas), typeof(Animator));
        Engine.Shows(greetings.Get<Animator>(), "up", "down");
        // The "up" trigger is set at once, so the greetings start raised; Begin hands over to
        // editing.
        greetings.Get<Animator>().SetTrigger("up");
        GameObject canvas = Obj("EditCanvas", null, typeof(Canvas), typeof(UpdateEditCanvas));
        UpdateEditCanvas edit = canvas.Get<UpdateEditCanvas>();
        edit.Cat = cat;
        Label("Text-Greetings", greetings, "Make your cat");
        Button("Begin", greetings, edit, "startEditing");
        // "legs" and "ears" each stand for several cat parts that are edited together.
        foreach (string part in new[] { "head", "body", "tail", "legs", "ears" })
            Button("Part-" + part, canvas, edit, "partSelectorSwitchPart");
        // Makes Shape-0 to Shape-2 and Pattern-0 to Pattern-2, and both kinds call the same
        // method. For the body, shape 0 is Normal, 1 Fat and 2 Skinny.
        for (int i = 0; i < 3; i++)
        {
            Button("Shape-" + i, canvas, edit, "CheckShapeButton");
            Button("Pattern-" + i, canvas, edit, "CheckShapeButton");
        }
        Button("Coloring-Pattern", canvas, edit, "colouringUpdate");
        Button("Coloring-Background", canvas, edit, "colouringUpdate");
        Swatch(canvas, edit, "Orange", new Color(1f, 0.6f, 0.2f));
        Swatch(canvas, edit, "Black", new Color(0.1f, 0.1f, 0.1f));
        Swatch(canvas, edit, "White", new Color(1f, 1f, 1f));
        Swatch(canvas, edit, "Grey", new Color(0.5f, 0.5f, 0.5f));

        GameObject transition = Obj("StartTransition");
        GameObject fader = Obj("Fader", transition);
        GameObject start = Obj("Transition", fader, typeof(Animator), typeof(StartGameTransition));
        Animator animator = start.Get<Animator>();
        // The order matters: the fade runs at 0.5 s into "Start", the scene changes at 1.5 s and
        // the object goes at 2.5 s.
        Engine.OnAnimation(animator, "Start", 0.5f, "Fade");
        Engine.OnAnimation(animator, "Start", 1.5f, "ChangeScene");
        Engine.OnAnimation(animator, "Start", 2.5f, "Destroy");
        Button("Done", canvas, animator, "SetTrigger", "Start");
    }

    /// <summary>
    /// The editor takes a swatch's colour from its Image, so the colour lives on the button itself.
    /// </summary>
    static void Swatch(GameObject canvas, UpdateEditCanvas edit, string name, Color color)
    {
        Button("Color-" + name, canvas, edit, "colouringUpdate").AddComponent<Image>().color = color;
    }
}
