/*
 * Drives the equipment picker for the cat shown on CharCanvas's CharacterMenu. Start finds that
 * menu, and populateEquipment fills a scroll list with one button per owned item that fits the
 * selected slot: "Headwear", "Collar" or "Slot1" to "Slot3". A list button runs SelectEquip and
 * the Remove button runs RemoveEquip. Both find the current player among
 * CurrentGameState.combatants, swap or clear the slot and adjust CurrentGameState.inventory
 * counts. They then reapply stat boosts, refresh the menus and headwear sprite, and fire the
 * "down" animation trigger.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CharacterEquipMenu : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start. Every other method reads CharacterMenu state through it, so Start
    /// must run before any button is used.
    /// </summary>
    private GameObject CharCanvas;

    /// <summary>
    /// Equips the item on the clicked scroll button into the slot named by selectedEquipment. The
    /// item comes from EventSystem.current.currentSelectedGameObject, which is the button that
    /// raised the click.
    /// </summary>
    public void SelectEquip()
    {
        foreach (CombatantFull.CatSave saves in CurrentGameState.combatants)
        {
            Item.item Previous = null;
            // Only the combatant matching currentPlayer is changed, and break ends the loop after
            // that one.
            if (saves == CharCanvas.GetComponent<CharacterMenu>().currentPlayer)
            {

                if (CharCanvas.GetComponent<CharacterMenu>().selectedEquipment == "Headwear")
                {
                    Previous = saves.EquippedHeadwear;
                    saves.SetHeadwear = EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem as Item.item.Headwear;
                }
                else if (CharCanvas.GetComponent<CharacterMenu>().selectedEquipment == "Collar")
                {
                    Previous = saves.EquippedCollar;
                    saves.EquippedCollar = EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem as Item.item.Collar;
                }
                else if (CharCanvas.GetComponent<CharacterMenu>().selectedEquipment == "Slot1")
                {
                    // Charm slots live on the worn collar, so the Slot branches need
                    // EquippedCollar to be non-null.
                    Previous = saves.EquippedCollar.Slot1;
                    saves.EquippedCollar.Slot1 = EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem as Item.item.Charm;
                }
                else if (CharCanvas.GetComponent<CharacterMenu>().selectedEquipment == "Slot2")
                {
                    Previous = saves.EquippedCollar.Slot2;
                    saves.EquippedCollar.Slot2 = EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem as Item.item.Charm;
                }
                else if (CharCanvas.GetComponent<CharacterMenu>().selectedEquipment == "Slot3")
                {
                    Previous = saves.EquippedCollar.Slot3;
                    saves.EquippedCollar.Slot3 = EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem as Item.item.Charm;
                }

                // The displaced item goes back into inventory. A collar first returns its charms
                // through EmptyCollar, so they go back to inventory along with it.
                if (Previous != null)
                {
                    if (Previous is Item.item.Collar)
                    {
                        Previous = EmptyCollar(Previous as Item.item.Collar, saves);
                    }
                    CurrentGameState.inventory[Previous]++;
                }

                // The chosen item's count drops by one. populateEquipment lists only items with a
                // count above zero, so an item held once no longer appears in the next list built.
                CurrentGameState.inventory[EventSystem.current.currentSelectedGameObject.GetComponent<ItemButton>().ButtonItem]--;

                // EquipStatsBoost runs after the slot change so it sees the new equipment.
                // characterChanger then redraws the menu for this cat.
                CharCanvas.GetComponent<CharacterMenu>().EquipStatsBoost(saves);
                CharCanvas.GetComponent<CharacterMenu>().characterChanger(saves.Name);

                // Only non-null headwear updates the sprite here. Clearing headwear goes through
                // RemoveEquip, which passes an empty name.
                if (saves.EquippedHeadwear != null)
                {
                    ChangeSprite(CharCanvas.GetComponent<CharacterMenu>().currentPlayer.Name, saves.EquippedHeadwear.Name);
                }
                break;
            }
        }
        CharCanvas.GetComponent<CharacterMenu>().populateCurrent();
        GeneralFunctions.RefreshPanelCat(CharCanvas.GetComponent<CharacterMenu>().currentPlayer.Name);
        this.gameObject.GetComponent<Animator>().SetTrigger("down");
    }

    /// <summary>
    /// Sets the headwear name on a Headwear component, then calls SetHeadwearNoGet. For "Nugget"
    /// the component is the one on the world player; for any other cat it is the one under
    /// "sidekickPanel".
    /// </summary>
    public void ChangeSprite(string Name, string Headwear)
    {
        if (Name == "Nugget")
        {
            GameManager.instance.player.GetComponentInChildren<Headwear>().EquippedHeadwear = Headwear;
            GameManager.instance.player.GetComponentInChildren<Headwear>().SetHeadwearNoGet();
        }
        else
        {
            Debug.Log("should be changing sidekick");
            GameObject.Find("sidekickPanel").GetComponentInChildren<Headwear>().EquippedHeadwear = Headwear;
            GameObject.Find("sidekickPanel").GetComponentInChildren<Headwear>().SetHeadwearNoGet();
        }
    }

    /// <summary>
    /// Returns each charm on the collar to inventory and clears its slot. charm.Length decides how
    /// many slots are checked: Slot1 always, Slot2 when the length exceeds 1, and Slot3 when it
    /// exceeds 2. With a length of 2, Slot1 and Slot2 are emptied and Slot3 is left as is. The same
    /// collar object comes back, now empty, so its own inventory count can be raised.
    /// </summary>
    public Item.item EmptyCollar(Item.item.Collar CollarToRemove, CombatantFull.CatSave character)
    {
        if (CollarToRemove.Slot1 != null)
        {
            CurrentGameState.inventory[CollarToRemove.Slot1]++;
            CollarToRemove.Slot1 = null;
        }
        if (CollarToRemove.charm.Length > 1)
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
        return CollarToRemove;
    }

    /// <summary>
    /// Clears the selected slot and returns its item, plus a collar's charms, to inventory without
    /// taking anything out. It follows the same slot lookup and refresh steps as SelectEquip.
    /// </summary>
    public void RemoveEquip()
    {
        foreach (CombatantFull.CatSave saves in CurrentGameState.combatants)
        {
            Item.item Previous = null;
            if (saves == CharCanvas.GetComponent<CharacterMenu>().currentPlayer)
            {

                if (CharCanvas.GetComponent<CharacterMenu>().selectedEquipment == "Headwear")
                {
                    Previous = saves.EquippedHeadwear;
                    saves.SetHeadwear = null;
                }
                else if (CharCanvas.GetComponent<CharacterMenu>().selectedEquipment == "Collar")
                {
                    Previous = saves.EquippedCollar;
                    saves.EquippedCollar = null;
                }
                else if (CharCanvas.GetComponent<CharacterMenu>().selectedEquipment == "Slot1")
                {
                    Previous = saves.EquippedCollar.Slot1;
                    saves.EquippedCollar.Slot1 = null;
                }
                else if (CharCanvas.GetComponent<CharacterMenu>().selectedEquipment == "Slot2")
                {
                    Previous = saves.EquippedCollar.Slot2;
                    saves.EquippedCollar.Slot2 = null;
                }
                else if (CharCanvas.GetComponent<CharacterMenu>().selectedEquipment == "Slot3")
                {
                    Previous = saves.EquippedCollar.Slot3;
                    saves.EquippedCollar.Slot3 = null;
                }

                if (Previous != null)
                {
                    if (Previous is Item.item.Collar)
                    {
                        Previous = EmptyCollar(Previous as Item.item.Collar, saves);
                    }
                    CurrentGameState.inventory[Previous]++;
                }

                CharCanvas.GetComponent<CharacterMenu>().EquipStatsBoost(saves);
                CharCanvas.GetComponent<CharacterMenu>().characterChanger(saves.Name);
                break;

            }
        }
        CharCanvas.GetComponent<CharacterMenu>().populateCurrent();
        GeneralFunctions.RefreshPanelCat(CharCanvas.GetComponent<CharacterMenu>().currentPlayer.Name);
        // Removing headwear passes an empty name to ChangeSprite after the menus refresh, so the
        // sprite is told there is no headwear.
        if (CharCanvas.GetComponent<CharacterMenu>().selectedEquipment == "Headwear")
        {
            ChangeSprite(CharCanvas.GetComponent<CharacterMenu>().currentPlayer.Name, "");
        }
        this.gameObject.GetComponent<Animator>().SetTrigger("down");
    }
    /// <summary>
    /// Builds the scroll list for one slot type, and disables the Remove button when that slot is
    /// empty.
    /// </summary>
    public void populateEquipment(string EquipType)
    {
        int y = 0;

        bool remove = true;
        // Buttons go under the child named "Content-Equipment", or under this object if there is
        // none. When several children match, the last one found wins.
        GameObject parent = gameObject;
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            if (child.name == "Content-Equipment")
            {
                parent = child.gameObject;
            }
        }

        // The Collar, Charm and Headwear lists differ only in the item type they match and in
        // which equipped field decides whether Remove stays enabled.
        if (EquipType == "Collar")
        {
            if (CharCanvas.GetComponent<CharacterMenu>().currentPlayer.EquippedCollar == null)
            {
                remove = false;
            }
            foreach (KeyValuePair<Item.item, int> a in CurrentGameState.inventory)
            {
                if (a.Key is Item.item.Collar && a.Value > 0)
                {
                    // The button prefab is loaded from Resources and named after the item. Its
                    // EquipName child shows the name with two leading spaces, and its EquipCount
                    // child shows the owned count.
                    GameObject equip = (GameObject)Instantiate(Resources.Load("UI Prefabs/Button-EquipInScroll"));
                    equip.transform.SetParent(parent.transform, false);
                    equip.name = a.Key.Name;
                    equip.GetComponent<Button>().onClick.AddListener(SelectEquip);

                    foreach (Transform child in equip.transform)
                    {
                        if (child.name == "EquipName")
                        {
                            child.GetComponent<Text>().text = "  " + a.Key.Name;
                        }
                        else if (child.name == "EquipCount")
                        {
                            child.GetComponent<Text>().text = "" + a.Value;
                        }
                    }
                    y += 40;
                }
            }
        }
        else if (EquipType.Substring(0, 4) == "Slot")
        {
            // The slot number is the text after "Slot", so "Slot2" checks EquippedCollar.Slot2.
            // Reaching this branch needs EquipType to have at least four characters, because
            // Substring(0, 4) runs before the Headwear test.
            if (EquipType.Substring(4) == "1")
            {
                if (CharCanvas.GetComponent<CharacterMenu>().currentPlayer.EquippedCollar.Slot1 == null)
                {
                    remove = false;
                }
            }
            else if (EquipType.Substring(4) == "2")
            {
                if (CharCanvas.GetComponent<CharacterMenu>().currentPlayer.EquippedCollar.Slot2 == null)
                {
                    remove = false;
                }
            }
            else if (EquipType.Substring(4) == "3")
            {
                if (CharCanvas.GetComponent<CharacterMenu>().currentPlayer.EquippedCollar.Slot3 == null)
                {
                    remove = false;
                }
            }

            // Every charm with a positive count is offered for any slot number. The slot only
            // decides whether Remove stays enabled.
            foreach (KeyValuePair<Item.item, int> a in CurrentGameState.inventory)
            {
                if (a.Key is Item.item.Charm && a.Value > 0)
                {
                    GameObject equip = (GameObject)Instantiate(Resources.Load("UI Prefabs/Button-EquipInScroll"));
                    equip.transform.SetParent(parent.transform, false);
                    equip.name = a.Key.Name;
                    equip.GetComponent<Button>().onClick.AddListener(SelectEquip);

                    foreach (Transform child in equip.transform)
                    {
                        if (child.name == "EquipName")
                        {
                            child.GetComponent<Text>().text = "  " + a.Key.Name;
                        }
                        else if (child.name == "EquipCount")
                        {
                            child.GetComponent<Text>().text = "" + a.Value;
                        }
                    }
                    y += 40;
                }
            }

        }
        else if (EquipType == "Headwear")
        {
            if (CharCanvas.GetComponent<CharacterMenu>().currentPlayer.EquippedHeadwear == null)
            {
                remove = false;
            }
            foreach (KeyValuePair<Item.item, int> a in CurrentGameState.inventory)
            {
                if (a.Key is Item.item.Headwear && a.Value > 0)
                {
                    GameObject equip = (GameObject)Instantiate(Resources.Load("UI Prefabs/Button-EquipInScroll"));
                    equip.transform.SetParent(parent.transform, false);
                    equip.name = a.Key.Name;
                    equip.GetComponent<Button>().onClick.AddListener(SelectEquip);

                    foreach (Transform child in equip.transform)
                    {
                        if (child.name == "EquipName")
                        {
                            child.GetComponent<Text>().text = "  " + a.Key.Name;
                        }
                        else if (child.name == "EquipCount")
                        {
                            child.GetComponent<Text>().text = "" + a.Value;
                        }
                    }
                    y += 40;
                }
            }
        }

        // remove starts true and is cleared only when the selected slot is empty, so Remove stays
        // usable whenever something is equipped there. This method only ever disables the button.
        if (remove == false)
        {
            GameObject.Find("Button-Remove").GetComponent<Button>().interactable = false;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // CharCanvas must be found first, because the Remove listener, characterChanger and
        // populateEquipment all read its CharacterMenu.
        CharCanvas = GameObject.Find("CharCanvas");
        GameObject.Find("Button-Remove").GetComponent<Button>().onClick.AddListener(RemoveEquip);
        CharCanvas.GetComponent<CharacterMenu>().characterChanger(CharCanvas.GetComponent<CharacterMenu>().currentPlayer.Name);
        populateEquipment(CharCanvas.GetComponent<CharacterMenu>().selectedEquipment);
    }

}
