using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The cat editor of the CustomizeCat scene, on the cat being drawn. The cat is built straight into
// CurrentGameState.catSpecs. The editor's buttons are named for what they choose:
//   "Part-head", "Part-body", "Part-tail", "Part-legs", "Part-ears"   which part is edited (UpdateEditCanvas.partSelectorSwitchPart)
//   "Shape-0", "Shape-1", ...   the shape of that part (UpdateEditCanvas.CheckShapeButton); for the body 0 Normal, 1 Fat, 2 Skinny
//   "Pattern-0", "Pattern-1", ...   the pattern of that part (UpdateEditCanvas.CheckShapeButton)
//   "Coloring-Pattern", "Coloring-Background"   which colour a swatch sets (UpdateEditCanvas.colouringUpdate)
//   "Color-<anything>" with an Image   a swatch: its Image colour goes on the part (UpdateEditCanvas.colouringUpdate)
public class CatSpriteCustomizer : MonoBehaviour
{
    // one part is edited at a time in the scene, whichever cat shows it.
    static string SelectedPart = "head";
    static string Coloring = "Pattern";

    string[] AllParts = { "head", "body", "tail", "legs1", "legs2", "legs3", "legs4", "ear1", "ear2" };

    // the cat parts a part button stands for: legs and ears are edited together.
    string[] PartsOf(string part)
    {
        if (part == "legs")
        {
            return new string[] { "legs1", "legs2", "legs3", "legs4" };
        }
        if (part == "ears")
        {
            return new string[] { "ear1", "ear2" };
        }
        return new string[] { part };
    }

    string Selected()
    {
        if (EventSystem.current == null || EventSystem.current.currentSelectedGameObject == null)
        {
            return "";
        }
        return EventSystem.current.currentSelectedGameObject.name;
    }

    public void partSelectorSwitchPart()
    {
        string selected = Selected();
        if (selected.StartsWith("Part-"))
        {
            SelectedPart = selected.Substring("Part-".Length);
        }
    }

    // sets the shape or pattern that was tapped on the selected part, then draws the cat again.
    public void CheckPart()
    {
        string selected = Selected();
        int number;
        if (selected.StartsWith("Shape-") && int.TryParse(selected.Substring("Shape-".Length), out number))
        {
            foreach (string part in PartsOf(SelectedPart))
            {
                CurrentGameState.catSpecs.PartType[part] = number;
            }
            if (SelectedPart == "body")
            {
                if (number == 1)
                {
                    CurrentGameState.catSpecs.BodyType = "Fat";
                }
                else if (number == 2)
                {
                    CurrentGameState.catSpecs.BodyType = "Skinny";
                }
                else
                {
                    CurrentGameState.catSpecs.BodyType = "Normal";
                }
            }
        }
        else if (selected.StartsWith("Pattern-") && int.TryParse(selected.Substring("Pattern-".Length), out number))
        {
            foreach (string part in PartsOf(SelectedPart))
            {
                CurrentGameState.catSpecs.PatternType[part] = number;
            }
        }
        DrawCat();
    }

    // picks which colour the swatches set, or puts the tapped swatch's colour on the selected part.
    public void coloringDisplay()
    {
        GameObject selected = EventSystem.current == null ? null : EventSystem.current.currentSelectedGameObject;
        if (selected == null)
        {
            return;
        }
        if (selected.name == "Coloring-Pattern" || selected.name == "Coloring-Background")
        {
            Coloring = selected.name.Substring("Coloring-".Length);
        }
        else if (selected.name.StartsWith("Color-") && selected.GetComponent<Image>() != null)
        {
            Color swatch = selected.GetComponent<Image>().color;
            foreach (string part in PartsOf(SelectedPart))
            {
                float[] colour = new float[] { swatch.r, swatch.g, swatch.b, swatch.a };
                if (Coloring == "Background")
                {
                    CurrentGameState.catSpecs.BackgroundColor[part] = colour;
                }
                else
                {
                    CurrentGameState.catSpecs.PatternColor[part] = colour;
                }
            }
        }
        DrawCat();
    }

    // the line, background and pattern sprites of each part, as PlayerSpritePicker names them, and their colours.
    void DrawCat()
    {
        cat catSpecs = CurrentGameState.catSpecs;
        string path = "Sprites/Cats/" + catSpecs.Name + "/";
        foreach (SpriteRenderer renderer in GetComponentsInChildren<SpriteRenderer>())
        {
            foreach (string part in AllParts)
            {
                string shape = part + "-" + catSpecs.PartType[part] + "-0";
                if (renderer.gameObject.name == part)
                {
                    renderer.sprite = Resources.Load<Sprite>(path + "catline-" + shape);
                }
                else if (renderer.gameObject.name == part + "Background")
                {
                    renderer.sprite = Resources.Load<Sprite>(path + "catback-" + shape);
                    renderer.color = ToColor(catSpecs.BackgroundColor[part]);
                }
                else if (renderer.gameObject.name == part + "Pattern")
                {
                    renderer.sprite = Resources.Load<Sprite>(path + catSpecs.PatternType[part] + "-" + shape);
                    renderer.color = ToColor(catSpecs.PatternColor[part]);
                }
            }
        }
    }

    Color ToColor(float[] colour)
    {
        return new Color(colour[0], colour[1], colour[2], colour[3]);
    }

    // a new game's cat starts from the default cat.
    void Awake()
    {
        CurrentGameState.catSpecs = new cat();
        SelectedPart = "head";
        Coloring = "Pattern";
    }

    void Start()
    {
        DrawCat();
    }
}
