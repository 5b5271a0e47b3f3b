/*
 * Shows the body clothing worn by one of two cats on a cat rig. Start picks the rig's root as
 * Parent, then SetBodywear copies the matching cat's equipped body item name out of
 * CurrentGameState.combatants and SetBodyNoGet draws it. Drawing loads front, back and tail
 * sprites from Resources by that name, with fat variants, hides the cat's own tail layers when the
 * item brings its own tail, and ends by rebuilding an optional prefab under BodywearPrefab.
 * SetBodyNoGet can be called directly after setting EquippedBodywear, but only once Start has set
 * Parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bodywear : MonoBehaviour
{
    /// <summary>
    /// Item name used to build every Resources path; an empty string means nothing is worn.
    /// </summary>
    public string EquippedBodywear = "";
    public Item.item.Body EquippedBodyItem;
    /// <summary>
    /// Root of the cat rig chosen in Start; its name decides which cat's clothing applies, and it
    /// is searched for the back and tail parts.
    /// </summary>
    Transform Parent;
    public GameObject BodywearPrefab;
    public bool ShouldFlip = true;
    public bool IsFat;

    /// <summary>
    /// Nugget matches only player rig names and Sausage only sidekick rig names, and the two name
    /// sets do not overlap. If no saved cat matches, EquippedBodywear keeps its previous value; if
    /// several entries match, the last one wins.
    /// </summary>
    public void GetPlayersBodywear()
    {
        foreach (CombatantFull.CatSave combatant in CurrentGameState.combatants)
        {
            if (combatant.Name == "Nugget" && (Parent.name == "Player" || Parent.name == "CombatPlayer" || Parent.name == "playerCatPanel"))
            {
                if (combatant.EquippedBody != null)
                {
                    EquippedBodywear = combatant.EquippedBody.Name;
                    ShouldFlip = combatant.EquippedBody.ShouldFlip;
                }
                else
                {
                    EquippedBodywear = "";
                }
            }
            else if (combatant.Name == "Sausage" && (Parent.name == "sidekick" || Parent.name == "CombatSidekick" || Parent.name == "sidekickPanel" || Parent.name == "Sidekick" || Parent.name == "sidekickLastNight"))
            {
                if (combatant.EquippedBody != null)
                {
                    EquippedBodywear = combatant.EquippedBody.Name;
                    ShouldFlip = combatant.EquippedBody.ShouldFlip;
                }
                else
                {
                    EquippedBodywear = "";
                }
            }
        }
    }

    public void SetBodywear()
    {
        // Must run first, since SetBodyNoGet draws whatever EquippedBodywear holds at that moment.
        GetPlayersBodywear();
        SetBodyNoGet();
    }

    public void SetBodyNoGet()
    {
        GameObject back = null;
        GameObject tail = null;
        GameObject tailSkin = null;
        GameObject tailSkinOld = null;
        GameObject tailPattern = null;
        // Parent itself and only active children are searched; if two parts share a name, the last
        // one found is kept. back and tail are used without checks below, so the rig must contain
        // both, while the three tail layers are optional.
        foreach (Transform child in Parent.GetComponentsInChildren<Transform>())
        {
            if (child.name == "Bodywear-Back")
            {
                back = child.gameObject;
            }
            else if (child.name == "Bodywear-Tail")
            {
                tail = child.gameObject;
            }
            else if (child.name == "tail")
            {
                tailSkinOld = child.gameObject;
            }
            else if (child.name == "tailPattern")
            {
                tailPattern = child.gameObject;
            }
            else if (child.name == "tailBackground")
            {
                tailSkin = child.gameObject;
            }
        }
        if (EquippedBodywear != "")
        {
            // Short-circuits, so the PlayerSpritePicker four levels up is only read when the
            // save's body type isn't Fat. Each fat lookup tries the -Fat path first, e.g. the back
            // tries name-Back-Fat, then name-Back, then clears the sprite.
            if (CurrentGameState.catSpecs.BodyType == "Fat" || transform.parent.transform.parent.transform.parent.transform.parent.GetComponent<PlayerSpritePicker>().FatCat)
            {
                if (Resources.Load<Sprite>("Sprites/Items/Body/" + EquippedBodywear + "-Fat") != null)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Body/" + EquippedBodywear + "-Fat");
                }
                else
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Body/" + EquippedBodywear);
                }
                if (Resources.Load<Sprite>("Sprites/Items/Body/" + EquippedBodywear + "-Back-Fat") != null)
                {
                    back.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Body/" + EquippedBodywear + "-Back-Fat");
                }
                else if (Resources.Load<Sprite>("Sprites/Items/Body/" + EquippedBodywear + "-Back") != null)
                {
                    back.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Body/" + EquippedBodywear + "-Back");
                }
                else
                {
                    back.GetComponent<SpriteRenderer>().sprite = null;
                }
            }
            else
            {
                // Loaded without an existence check, so a missing sprite leaves the renderer
                // empty.
                gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Body/" + EquippedBodywear);
                if (Resources.Load<Sprite>("Sprites/Items/Body/" + EquippedBodywear + "-Back") != null)
                {
                    back.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Body/" + EquippedBodywear + "-Back");
                }
                else
                {
                    back.GetComponent<SpriteRenderer>().sprite = null;
                }
            }

            // An item tail sprite covers the cat's own tail, so the old tail, skin and pattern
            // layers are hidden; without one they are re-enabled, undoing an earlier hide.
            if (Resources.Load<Sprite>("Sprites/Items/Body/" + EquippedBodywear + "-Tail") != null)
            {
                 tail.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Body/" + EquippedBodywear + "-Tail");
                 if (tailSkinOld != null)
                 {
                     tailSkinOld.GetComponent<SpriteRenderer>().enabled = false;
                 }
                 if (tailSkin != null)
                 {
                     tailSkin.GetComponent<SpriteRenderer>().enabled = false;
                 }
                 if (tailPattern != null)
                 {
                     tailPattern.GetComponent<SpriteRenderer>().enabled = false;
                 }
            }
            else
            {
                 tail.GetComponent<SpriteRenderer>().sprite = null;
                 if (tailSkinOld != null)
                 {
                     tailSkinOld.GetComponent<SpriteRenderer>().enabled = true;
                 }
                 if (tailSkin != null)
                 {
                     tailSkin.GetComponent<SpriteRenderer>().enabled = true;
                 }
                 if (tailPattern != null)
                 {
                     tailPattern.GetComponent<SpriteRenderer>().enabled = true;
                 }
            }
        }
        else
        {
             // Nothing worn: all three clothing sprites are cleared and the cat's own tail layers
             // are shown again.
             gameObject.GetComponent<SpriteRenderer>().sprite = null;
             back.GetComponent<SpriteRenderer>().sprite = null;
             tail.GetComponent<SpriteRenderer>().sprite = null;
             tail.GetComponent<SpriteRenderer>().sprite = null;
             if (tailSkinOld != null)
             {
                 tailSkinOld.GetComponent<SpriteRenderer>().enabled = true;
             }
             if (tailSkin != null)
             {
                 tailSkin.GetComponent<SpriteRenderer>().enabled = true;
             }
             if (tailPattern != null)
             {
                 tailPattern.GetComponent<SpriteRenderer>().enabled = true;
             }
        }
        // Runs in every branch, so removing clothing also clears any prefab left from the previous
        // item.
        SetBodywearPrefab();
    }

    public void SetBodywearPrefab()
    {
             if (BodywearPrefab != null)
             {
                 foreach (Transform child in BodywearPrefab.GetComponentsInChildren<Transform>())
                 {
                     // GetComponentsInChildren includes the container itself, so it is skipped by
                     // name; Destroy only takes effect at the end of the frame.
                     if (child.name != BodywearPrefab.name)
                     {
                         Destroy(child.gameObject);
                     }
                 }
                 // Only items flagged EquipmentPrefab get a prefab, loaded from the same path as
                 // their sprite.
                 if (Item.GetItemByName(EquippedBodywear) != null && Item.GetItemByName(EquippedBodywear).EquipmentPrefab)
                 {
                     GameObject newPrefab = Instantiate(Resources.Load<GameObject>("Sprites/Items/Body/" + EquippedBodywear));
                     newPrefab.transform.SetParent(BodywearPrefab.transform);
                     newPrefab.transform.localPosition = new Vector3(0f, 0f, 0f);
                     // Here only the save's body type is checked, not the FatCat flag used for the
                     // sprites.
                     if (CurrentGameState.catSpecs.BodyType == "Fat")
                     {
                         newPrefab.GetComponent<BodywearPrefabManager>().SetFat();
                     }
                 }
          }
    }

    void Start()
    {
        Parent = transform.root;
        // Exploring cats sit at the scene root; for any other root, the rig root is taken to be
        // five parents up, as in combat and panel setups.
        if (Parent.name != "Player" && Parent.name != "sidekick" && Parent.name != "Sidekick" && Parent.name != "sidekickLastNight")
        {
            Parent = transform.parent.transform.parent.transform.parent.transform.parent.transform.parent;
        }

        // Other rigs draw nothing until a caller sets EquippedBodywear and calls SetBodyNoGet.
        if ((Parent.name == "Player" || Parent.name == "sidekick" || Parent.name == "CombatPlayer" || Parent.name == "CombatSidekick" || Parent.name == "Sidekick" || Parent.name == "sidekickLastNight" || Parent.name == "playerCatPanel" || Parent.name == "sidekickPanel"))
        {
            SetBodywear();
        }
    }
}
