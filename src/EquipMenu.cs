/*
 * Drives the equipment menu for the active exploring combatant. PopulateEquipment stores the
 * chosen slot in EquipTypeSave, rebuilds a scroll list of owned items of the matching kind and
 * sets whether the remove button can be pressed. Each list button calls EvaluateHold, which either
 * shows item details on a held press or calls SelectEquip to put the item on. SelectEquip and
 * RemoveEquip return any displaced item, and the charms inside a displaced collar, to
 * CurrentGameState.inventory. They then refresh stats and slot labels through EquipNames and close
 * the menu. Awake fills the private object fields by scene name, so those objects must exist and
 * be active then.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Tilemaps;
using UnityEngine.SceneManagement;

public class EquipMenu : MonoBehaviour
{
    /// <summary>
    /// Slot key written by PopulateEquipment ("Headwear", "Body", "Collar", "Slot1", "Slot2" or
    /// "Slot3"). SelectEquip and RemoveEquip branch on it, so PopulateEquipment must run first. Any
    /// other value matches no branch and changes no slot.
    /// </summary>
    private string EquipTypeSave;
    /// <summary>
    /// Slot buttons found by name in Awake. EquipNames writes the equipped item's name into each
    /// one's child Text.
    /// </summary>
    GameObject HeadwearOb;
    GameObject CollarOb;
    GameObject Slot1Ob;
    GameObject Slot2Ob;
    GameObject Slot3Ob;
    GameObject BodyOb;
    GameObject EquipInfoPanel;

    /// <summary>
    /// Start wires this button's click to RemoveEquip.
    /// </summary>
    public GameObject EquipRemove;
    /// <summary>
    /// Carries the CloseParentCanvas that CloseEquip uses.
    /// </summary>
    public GameObject Closer;
    /// <summary>
    /// Carries the CharacterStats component, which is refreshed after every equipment change in
    /// this class.
    /// </summary>
    public GameObject CharacterInfo;

    /// <summary>
    /// Set true only by OpenMenu; nothing in this class resets it.
    /// </summary>
    public bool MenuOut;
    public bool TopLevel;

    public void OpenInfo()
    {
       
    }

    /// <summary>
    /// Click or release handler for every list button. It reads the EventSystem's current
    /// selection, which must carry both HoldButton and ItemButton. When _Hold is true, the press
    /// only shows the item in the info panel; otherwise it equips the item.
    /// </summary>
    public void EvaluateHold()
    {
        if (EventSystem.current.currentSelectedGameObject.GetComponent<HoldButton>()._Hold == true)
        {
            EquipInfoPanel.GetComponent<EquipInfoPanel>().ManageInfo(EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem);
        }

        else
        {
            SelectEquip();
        }
    }

    /// <summary>
    /// Swaps the selected button's item into the slot named by EquipTypeSave on the active
    /// combatant and moves counts, with the old item going +1 and the new one -1. Example: headwear
    /// A is worn and B is owned ×2; choosing B leaves A at +1 and B at 1. The `as` casts give null
    /// when the item is the wrong kind. The Slot branches dereference EquippedCollar, so they need
    /// a collar equipped.
    /// </summary>
    public void SelectEquip()
    {
        foreach (var member in CurrentGameState.combatants)
        {
            Item.item EquippedItemToRemove = null;

            // Only the active combatant is changed; the break below stops the loop after it.
            if (member == GeneralFunctions.GetActiveExploreCombatant())
            {
                if (EquipTypeSave == "Headwear")
                {
                    EquippedItemToRemove = member.EquippedHeadwear;
                    member.SetHeadwear = EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem as Item.item.Headwear;
                }

                else if (EquipTypeSave == "Body")
                {
                    EquippedItemToRemove = member.EquippedBody;
                    member.SetBody = EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem as Item.item.Body;
                }

                else if (EquipTypeSave == "Collar")
                {
                    EquippedItemToRemove = member.EquippedCollar;
                    member.EquippedCollar = EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem as Item.item.Collar;
                }

                else if (EquipTypeSave == "Slot1")
                {
                    EquippedItemToRemove = member.EquippedCollar.Slot1;
                    member.EquippedCollar.Slot1 = EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem as Item.item.Charm;
                }

                else if (EquipTypeSave == "Slot2")
                {
                    EquippedItemToRemove = member.EquippedCollar.Slot2;
                    member.EquippedCollar.Slot2 = EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem as Item.item.Charm;
                }

                else if (EquipTypeSave == "Slot3")
                {
                    EquippedItemToRemove = member.EquippedCollar.Slot3;
                    member.EquippedCollar.Slot3 = EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem as Item.item.Charm;
                }

                // An empty slot returns nothing to the inventory.
                if (EquippedItemToRemove != null)
                {
                    // A displaced collar first hands back its charms through EmptyCollar, so the
                    // collar returns to the inventory empty and its charms are counted separately.
                    if (EquippedItemToRemove is Item.item.Collar)
                        EquippedItemToRemove = EmptyCollar(EquippedItemToRemove as Item.item.Collar);

                    CurrentGameState.inventory[EquippedItemToRemove]++;
                }

                // The chosen item's count drops by one whatever branch ran above.
                CurrentGameState.inventory[EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem]--;

                // Recomputes and redraws this member's stats; the same pair of calls follows each
                // change in this class.
                CharacterInfo.GetComponent<CharacterStats>().EquipStatsBoost(member);
                CharacterInfo.GetComponent<CharacterStats>().PopulateStats(member);

                break;
            }
        }

        // Guarded because EquipNames would otherwise receive null.
        if (GeneralFunctions.GetActiveExploreCombatant() != null)
            EquipNames(GeneralFunctions.GetActiveExploreCombatant());

        // The menu closes after every selection, even when no combatant matched.
        CloseEquip();
    }

    public void CloseEquip()
    {
        Closer.GetComponent<CloseParentCanvas>().CloseSpecificMenu();
    }

    /// <summary>
    /// Returns each filled charm slot to the inventory and clears it. Slot1 is always checked;
    /// Slot2 only when the charm array is longer than 1, and Slot3 only when it is longer than 2.
    /// Example: charm length 2 with Slot1 and Slot2 filled gives both charms +1 and leaves Slot3
    /// unexamined. It returns the same collar so the caller can count it.
    /// </summary>
    public Item.item EmptyCollar(Item.item.Collar CollarToRemove)
    {
        if (CollarToRemove.Slot1 != null)
        {
            CurrentGameState.inventory[CollarToRemove.Slot1]++;
            CollarToRemove.Slot1 = null;
        }

        if (CollarToRemove.charm.Length > 1)
        {
            {
                if (CollarToRemove.Slot2 != null)
                {
                    CurrentGameState.inventory[CollarToRemove.Slot2]++;
                    CollarToRemove.Slot2 = null;
                }

                if (CollarToRemove.charm.Length > 2)
                {
                    if (CollarToRemove.Slot3 != null)
                    {
                        CurrentGameState.inventory[CollarToRemove.Slot3]++;
                        CollarToRemove.Slot3 = null;
                    }
                }
            }
        }

        return CollarToRemove;
    }

    /// <summary>
    /// Clears headwear on every party member whose worn headwear has this name, then refreshes that
    /// member's stats and labels. The name must resolve to a Headwear item through
    /// Item.GetItemByName. Inventory counts are not touched here.
    /// </summary>
    public void UnEquipHeadwear(string ToUnEquip)
    {
        foreach (var member in CurrentGameState.combatants)
        {
            if (Item.GetItemByName(ToUnEquip) is Item.item.Headwear && member.EquippedHeadwear != null && member.EquippedHeadwear.Name == ToUnEquip)
            {
                member.SetHeadwear = null;

                CharacterInfo.GetComponent<CharacterStats>().EquipStatsBoost(member);
                CharacterInfo.GetComponent<CharacterStats>().PopulateStats(member);
                EquipNames(member);
            }
        }
    }

    /// <summary>
    /// Uses the same slot dispatch as SelectEquip, but sets the slot to null and only adds the old
    /// item back. The charm-slot branches need a collar. EquipNames disables those buttons when no
    /// collar is worn.
    /// </summary>
    public void RemoveEquip()
    {
        foreach (var member in CurrentGameState.combatants)
        {
            Item.item EquippedItemToRemove = null;

            if (member == GeneralFunctions.GetActiveExploreCombatant())
            {
                if (EquipTypeSave == "Headwear")
                {
                    EquippedItemToRemove = member.EquippedHeadwear;
                    member.SetHeadwear = null;
                }

                else if (EquipTypeSave == "Body")
                {
                    EquippedItemToRemove = member.EquippedBody;
                    member.SetBody = null;
                }

                else if (EquipTypeSave == "Collar")
                {
                    EquippedItemToRemove = member.EquippedCollar;
                    member.EquippedCollar = null;
                }

                else if (EquipTypeSave == "Slot1")
                {
                    EquippedItemToRemove = member.EquippedCollar.Slot1;
                    member.EquippedCollar.Slot1 = null;
                }

                else if (EquipTypeSave == "Slot2")
                {
                    EquippedItemToRemove = member.EquippedCollar.Slot2;
                    member.EquippedCollar.Slot2 = null;
                }

                else if (EquipTypeSave == "Slot3")
                {
                    EquippedItemToRemove = member.EquippedCollar.Slot3;
                    member.EquippedCollar.Slot3 = null;
                }

                if (EquippedItemToRemove != null)
                {
                    if (EquippedItemToRemove is Item.item.Collar)
                        EquippedItemToRemove = EmptyCollar(EquippedItemToRemove as Item.item.Collar);

                    CurrentGameState.inventory[EquippedItemToRemove]++;
                }

                CharacterInfo.GetComponent<CharacterStats>().EquipStatsBoost(member);
                CharacterInfo.GetComponent<CharacterStats>().PopulateStats(member);

                break;
            }
        }

        // Unlike SelectEquip, there is no null guard here; EquipNames itself does nothing for
        // null.
        EquipNames(GeneralFunctions.GetActiveExploreCombatant());
        CloseEquip();
    }

    public void OpenMenu()
    {
        MenuOut = true;
    }

    /// <summary>
    /// Clears the list, saves EquipType for later SelectEquip or RemoveEquip calls, and adds one
    /// button per inventory entry of the matching kind with a count above zero. Active ends true
    /// only when that slot already holds an item, and it drives the remove button.
    /// </summary>
    public void PopulateEquipment(string EquipType)
    {
        // GameObject.Find searches the whole scene and only finds active objects; a missing
        // "Content-Equipment" throws here.
        foreach(Transform child in GameObject.Find("Content-Equipment").transform)
        {
            // Destroy takes effect at the end of the frame, so the old buttons remain in the
            // hierarchy while the new ones are added.
            Destroy(child.gameObject);
        }

        EquipTypeSave = EquipType;
        int offset = 0;
        bool Active = true;
        GameObject ParentToAddTo = this.gameObject;

        // Falls back to this object when no child matches. GetComponentsInChildren includes this
        // object itself and skips inactive children by default.
        foreach(Transform child in this.GetComponentsInChildren<Transform>())
        {
            if (child.name == "Content-Equipment")
            {
                ParentToAddTo = child.gameObject;
            }
        }

        // Collar and Body buttons listen on HoldButton.onUp, while charm and headwear buttons use
        // Button.onClick. EvaluateHold reads HoldButton._Hold in both cases, so the prefab must
        // carry HoldButton.
        if (EquipType == "Collar")
        {
            if (GeneralFunctions.GetActiveExploreCombatant().EquippedCollar == null)
                Active = false;

            foreach (KeyValuePair<Item.item,int> entry in CurrentGameState.inventory)
            {
                if (entry.Key is Item.item.Collar && entry.Value > 0)
                {
                    GameObject ItemButton = Instantiate(Resources.Load("UI Prefabs/Button-EquipInScroll")) as GameObject;

                    // Passing false keeps the prefab's local layout values instead of preserving
                    // its world position.
                    ItemButton.transform.SetParent(ParentToAddTo.transform, false);

                    // ItemButton.Start turns this name back into the item, so it must match a name
                    // GetItemByName knows.
                    ItemButton.name = entry.Key.Name;
                   
                    ItemButton.GetComponent<HoldButton>().onUp.AddListener(delegate { EvaluateHold(); });
  
                    foreach (Transform child in ItemButton.transform)
                    {
                        if (child.name == "EquipName")
                        {
                            child.GetComponent<Text>().text = "  " + entry.Key.Name;
                        }

                        else if (child.name == "EquipCount")
                        {
                            child.GetComponent<Text>().text = entry.Value.ToString();
                        }
                    }

                    offset = offset + 40;
                 }
             }
         }

        else if (EquipType.Substring(0,4) == "Slot")
        {
            // The suffix after "Slot" picks the slot, so "Slot2" gives "2". Every charm is listed
            // for all three slots.
            if (EquipType.Substring(4) == "1")
            {
                if (GeneralFunctions.GetActiveExploreCombatant().EquippedCollar.Slot1 == null)
                    Active = false;
            }

            else if (EquipType.Substring(4) == "2")
            {
                if (GeneralFunctions.GetActiveExploreCombatant().EquippedCollar.Slot2 == null)
                    Active = false;
            }

            else if (EquipType.Substring(4) == "3")
            {
                if (GeneralFunctions.GetActiveExploreCombatant().EquippedCollar.Slot3 == null)
                    Active = false;
            }

            foreach (KeyValuePair<Item.item, int> entry in CurrentGameState.inventory)
            {
                if (entry.Key is Item.item.Charm && entry.Value > 0)
                {
                    GameObject ItemButton = Instantiate(Resources.Load("UI Prefabs/Button-EquipInScroll")) as GameObject;

                    ItemButton.transform.SetParent(ParentToAddTo.transform, false);
                    ItemButton.name = entry.Key.Name;

                    ItemButton.GetComponent<Button>().onClick.AddListener(EvaluateHold);

                    foreach (Transform child in ItemButton.transform)
                    {
                        if (child.name == "EquipName")
                        {
                            child.GetComponent<Text>().text = "  " + entry.Key.Name;
                        }

                        else if (child.name == "EquipCount")
                        {
                            child.GetComponent<Text>().text = entry.Value.ToString();
                        }
                    }

                    offset = offset + 40;
                }
            }
        }

        else if (EquipType == "Headwear")
        {
            if (GeneralFunctions.GetActiveExploreCombatant().EquippedHeadwear == null)
                Active = false;

            foreach (KeyValuePair<Item.item, int> entry in CurrentGameState.inventory)
            {
                if (entry.Key is Item.item.Headwear && entry.Value > 0)
                {
                    GameObject ItemButton = Instantiate(Resources.Load("UI Prefabs/Button-EquipInScroll")) as GameObject;

                    ItemButton.transform.SetParent(ParentToAddTo.transform, false);
                    ItemButton.name = entry.Key.Name;

                    ItemButton.GetComponent<Button>().onClick.AddListener(EvaluateHold);

                    foreach (Transform child in ItemButton.transform)
                    {
                        if (child.name == "EquipName")
                        {
                            child.GetComponent<Text>().text = "  " + entry.Key.Name;
                        }

                        else if (child.name == "EquipCount")
                        {
                            child.GetComponent<Text>().text = entry.Value.ToString();
                        }
                    }

                    offset = offset + 40;
                }
            }
        }

        else if (EquipType == "Body")
        {
            if (GeneralFunctions.GetActiveExploreCombatant().EquippedBody == null)
                Active = false;

            foreach (KeyValuePair<Item.item, int> entry in CurrentGameState.inventory)
            {
                if (entry.Key is Item.item.Body && entry.Value > 0)
                {
                    GameObject ItemButton = Instantiate(Resources.Load("UI Prefabs/Button-EquipInScroll")) as GameObject;

                    ItemButton.transform.SetParent(ParentToAddTo.transform, false);
                    ItemButton.name = entry.Key.Name;

                    ItemButton.GetComponent<HoldButton>().onUp.AddListener(delegate { EvaluateHold(); });

                    foreach (Transform child in ItemButton.transform)
                    {
                        if (child.name == "EquipName")
                        {
                            child.GetComponent<Text>().text = "  " + entry.Key.Name;
                        }

                        else if (child.name == "EquipCount")
                        {
                            child.GetComponent<Text>().text = entry.Value.ToString();
                        }
                    }

                    offset = offset + 40;
                }
            }
        }

        // Found by scene name; it is enabled only when the chosen slot is currently filled.
        GameObject.Find("Button-Remove").GetComponent<Button>().interactable = Active;


        EquipNames(GeneralFunctions.GetActiveExploreCombatant());
    }

    /// <summary>
    /// Rewrites every slot label for the given combatant. The charm buttons are reset to disabled
    /// "None" first, then re-enabled only for slots the collar provides. Example: a collar whose
    /// charm array has length 2 enables Slot1 and Slot2 and leaves Slot3 disabled. Null input
    /// changes nothing.
    /// </summary>
    public void EquipNames(CombatantFull.CatSave currentPlayer)
    {
        if (currentPlayer != null)
        {
            Slot1Ob.GetComponent<Button>().interactable = false;
            Slot2Ob.GetComponent<Button>().interactable = false;
            Slot3Ob.GetComponent<Button>().interactable = false;

            Slot1Ob.GetComponentInChildren<Text>().text = "None";
            Slot2Ob.GetComponentInChildren<Text>().text = "None";
            Slot3Ob.GetComponentInChildren<Text>().text = "None";
            

            if (currentPlayer.EquippedHeadwear != null)
            {
                HeadwearOb.GetComponentInChildren<Text>().text = currentPlayer.EquippedHeadwear.Name;
            }
            
            else
            {
                HeadwearOb.GetComponentInChildren<Text>().text = "None";
            }

            if (currentPlayer.EquippedBody != null)
            {
                BodyOb.GetComponentInChildren<Text>().text = currentPlayer.EquippedBody.Name;
            }

            else
            {
                BodyOb.GetComponentInChildren<Text>().text = "None";
            }

            if (currentPlayer.EquippedCollar != null)
            {
                CollarOb.GetComponentInChildren<Text>().text = currentPlayer.EquippedCollar.Name;

                if (currentPlayer.EquippedCollar.charm.Length > 0)
                {
                    Slot1Ob.GetComponent<Button>().interactable = true;

                    if (currentPlayer.EquippedCollar.Slot1 != null)
                    {
                        Slot1Ob.GetComponentInChildren<Text>().text = currentPlayer.EquippedCollar.Slot1.Name;
                    }

                    if (currentPlayer.EquippedCollar.charm.Length > 1)
                    {
                        Slot2Ob.GetComponent<Button>().interactable = true;

                        if (currentPlayer.EquippedCollar.Slot2 != null)
                        {
                            Slot2Ob.GetComponentInChildren<Text>().text = currentPlayer.EquippedCollar.Slot2.Name;
                        }

                        if (currentPlayer.EquippedCollar.charm.Length > 2)
                        {
                            Slot3Ob.GetComponent<Button>().interactable = true;

                            if (currentPlayer.EquippedCollar.Slot3 != null)
                            {
                                Slot3Ob.GetComponentInChildren<Text>().text = currentPlayer.EquippedCollar.Slot3.Name;
                            }
                        }
                    }
                }
            }
           
            else
            {
                CollarOb.GetComponentInChildren<Text>().text = "None";
            }
        }
    }

    /// <summary>
    /// Scene lookups by exact object name; each object must be active when Awake runs, or its field
    /// stays null.
    /// </summary>
    void Awake()
    {
        HeadwearOb = GameObject.Find("Button-Headwear");
        CollarOb = GameObject.Find("Button-Collar");
        Slot1Ob = GameObject.Find("Button-Slot1");
        Slot2Ob = GameObject.Find("Button-Slot2");
        Slot3Ob = GameObject.Find("Button-Slot3");
        BodyOb = GameObject.Find("Button-Body");
        EquipInfoPanel = GameObject.Find("EquipInfoPanel");
    }

    /// <summary>
    /// Wires the remove button once and shows the active combatant's stats when the menu first
    /// starts.
    /// </summary>
    private void Start()
    {
        EquipRemove.GetComponent<Button>().onClick.AddListener(RemoveEquip);

        foreach (var member in CurrentGameState.combatants)
        {
            if (member == GeneralFunctions.GetActiveExploreCombatant())
            {
                CharacterInfo.GetComponent<CharacterStats>().EquipStatsBoost(member);
                CharacterInfo.GetComponent<CharacterStats>().PopulateStats(member);
            }
        }
    }


}
