/*
 * Runs the inventory screen. Start finds child objects by name and wires the category toggles;
 * turning one on calls populateItems, which rebuilds the list with one button per owned item of
 * that category. Clicking a button runs SelectItem, which stores the item and calls ItemChanger to
 * fill the detail panel and set the two use buttons. The first button built is submitted at once,
 * and ManualSelectedItem tells SelectItem which button to read, since that button is not the
 * EventSystem's selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using TMPro;
using static Item;

public class InventoryMenu : MonoBehaviour
{
    /// <summary>
    /// The item shown in the detail panel; null clears the panel and disables both use buttons.
    /// </summary>
    private item selectedItem;
    private GameObject ButtonUsePlayer;
    private GameObject ButtonUseSidekick;
    private GameObject ItemName;
    private GameObject ItemDescription;
    private GameObject ItemImage;
    private GameObject Content;
    /// <summary>
    /// Set only for the first button created, and cleared once SelectItem has read it.
    /// </summary>
    private GameObject ManualSelectedItem;
    private GameObject Usable;

    public void Close()
    {
    }

    /// <summary>
    /// i is the running offset from populateItems, so only its zero value (the first button)
    /// matters here.
    /// </summary>
    void CreateItemButton(KeyValuePair<item, int> entry, int i)
    {
        GameObject button = Instantiate(Resources.Load("UI Prefabs/Button-ItemInScroll")) as GameObject;
        button.transform.SetParent(Content.transform, false);
        button.name = entry.Key.Name;
        button.GetComponent<Button>().onClick.AddListener(SelectItem);

        // Navigation is a struct, so it is copied, changed and assigned back; changing the copy
        // alone would have no effect.
        Navigation myNav = button.GetComponent<Button>().navigation;
        myNav.mode = Navigation.Mode.None;
        button.GetComponent<Button>().navigation = myNav;

        if (i == 0)
        {
            ManualSelectedItem = button;
            // Submitting fires the button's onClick, which runs SelectItem, so opening a category
            // shows its first item.
            ExecuteEvents.Execute<ISubmitHandler>(ManualSelectedItem, new BaseEventData(EventSystem.current), ExecuteEvents.submitHandler);
        }

        foreach (Transform child in button.transform)
        {
            if (child.name == "ItemName")
            {
                child.GetComponent<TextMeshProUGUI>().text = "  " + entry.Key.Name;
            }
            
            else if (child.name == "ItemCount")
            {
                child.GetComponent<TextMeshProUGUI>().text = "x" + entry.Value.ToString();
            }
            
            else if (child.name == "Image" && Resources.Load<Sprite>("Sprites/Items/Shop/" + entry.Key.Name) != null)
            {
                child.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Items/Shop/" + entry.Key.Name);
            }
        }
    }

    /// <summary>
    /// Has both use buttons rebuild their UseItem combatants.
    /// </summary>
    public void SetBars()
    {
        ButtonUsePlayer.GetComponent<UseItem>().CreateAndSetCombatant();
        ButtonUseSidekick.GetComponent<UseItem>().CreateAndSetCombatant();
    }

    /// <summary>
    /// The toggle's name selects which item kinds are listed, and the list is rebuilt from scratch.
    /// Example: with "Button-Usable", the first owned Usable gets offset 0 and is auto-selected,
    /// and the next gets 40.
    /// </summary>
    public void populateItems(string button)
    {
        ButtonUsePlayer.GetComponent<UseItem>().CreateAndSetCombatant();
        ButtonUseSidekick.GetComponent<UseItem>().CreateAndSetCombatant();

        // Clears the panel
        foreach (Transform child in this.GetComponentsInChildren<Transform>())
        {
            if (child.name == "Content-Items")
            {
                foreach (Transform kiddo in child)
                {
                    Destroy(kiddo.gameObject);
                }
            }

            else if (child.name == "Text-Shinies")
            {
                child.gameObject.GetComponent<Text>().text = "SHINIES: " + CurrentGameState.shinies;
            }
        }

        int offset = 0;

        foreach (KeyValuePair<item, int> entry in CurrentGameState.inventory)
        {
            if (entry.Value > 0)
            {
                if (button == "Button-Usable")
                {
                    // The Usable tab lists both Usable and MenuUsable items.
                    if (entry.Key is Item.item.Usable || entry.Key is Item.item.MenuUsable)
                    {
                        CreateItemButton(entry, offset);
                        offset += 40;
                    }
                }

                else if (button == "Button-Accessories")
                {
                    if (entry.Key is Item.item.Equipment)
                    {
                        CreateItemButton(entry, offset);
                        offset += 40;
                    }
                }


                else if (button == "Button-Key")
                {
                    if (entry.Key is Item.item.Key)
                    {
                        CreateItemButton(entry, offset);
                        offset += 40;
                    }
                }

                else if (button == "Button-Catsnap")
                {
                    if (entry.Key is Item.item.CatSnap)
                    {
                        CreateItemButton(entry, offset);
                        offset += 40;
                    }
                }
            }
        }
    }


    public void SelectItem()
    {
        if(ManualSelectedItem == null)
        {
            selectedItem = GetItemByName(EventSystem.current.currentSelectedGameObject.name);
        }

        else
        {
            selectedItem = GetItemByName(ManualSelectedItem.name);
            ManualSelectedItem = null;
        }

        ItemChanger();
    }

    /// <summary>
    /// Shows ItemToUse if it is still owned, otherwise the first owned Usable in dictionary
    /// enumeration order, otherwise nothing. ItemToUse must be a key in the inventory, or the
    /// lookup below throws.
    /// </summary>
    public void SelectItem(item ItemToUse)
    {
        item usableItem = null;

        selectedItem = null;

        foreach (var entry in CurrentGameState.inventory)
        {
            if (entry.Value > 0 && entry.Key is item.Usable)
            {
                usableItem = entry.Key;
                break;
            }
        }

        if (CurrentGameState.inventory[ItemToUse] > 0)
        {
            selectedItem = ItemToUse;
        }

        else
        {
            selectedItem = usableItem;
        }
        
        if (selectedItem != null)
        {
            ItemChanger();
        }

        else
        {
            ItemChanger();
            Debug.Log("No items found");
        }   
    }

    public void ItemChanger()
    {
        if(selectedItem == null)
        {
            ButtonUsePlayer.GetComponent<Button>().interactable = false;
            ButtonUseSidekick.GetComponent<Button>().interactable = false;
            ItemName.GetComponent<TextMeshProUGUI>().text = "";
            ItemDescription.GetComponent<TextMeshProUGUI>().text = "No items selected.";
            return;
        }

        // The item's Menu flag sets both buttons first; the heal and effort checks below can only
        // turn them off.
        ButtonUsePlayer.GetComponent<Button>().interactable = selectedItem.Menu;
        ButtonUseSidekick.GetComponent<Button>().interactable = selectedItem.Menu;
        ItemName.GetComponent<TextMeshProUGUI>().text = selectedItem.Name;
        ItemDescription.GetComponent<TextMeshProUGUI>().text = selectedItem.Description;

        if (Resources.Load<Sprite>("Sprites/Items/Shop/" + selectedItem.Name) != null)
        {
            ItemImage.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Sprites/Items/Shop/" + selectedItem.Name);
        }

        else
        {
            // Items without their own sprite show the "Yarn" sprite.
            ItemImage.GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("Sprites/Items/Shop/Yarn");
        }

        // Each use button carries a Combatant whose values are compared with their maximums.
        Combatant cat1 = ButtonUsePlayer.GetComponent<Combatant>();
        Combatant cat2 = ButtonUseSidekick.GetComponent<Combatant>();

        // Example: with Health 30 and MaxHealth 30, a heal item disables the player button.
        if (selectedItem.Ability is Ability.BasicItemHeal)
        {
            if (cat1.Health == cat1.MaxHealth)
                ButtonUsePlayer.GetComponent<Button>().interactable = false;

            if (cat2.Health == cat2.MaxHealth)
                ButtonUseSidekick.GetComponent<Button>().interactable = false;
        }

        if (selectedItem.Ability is Ability.BasicItemEffort)
        {
            if (cat1.Effort == cat1.MaxEffort)
                ButtonUsePlayer.GetComponent<Button>().interactable = false;

            if (cat2.Effort == cat2.MaxEffort)
                ButtonUseSidekick.GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Styles and fills the Usable tab directly without toggling it; Start must have run so that
    /// Usable is set.
    /// </summary>
    public void OnOpenMenu()
    {
        OnChange(true, Usable);
    }

    /// <summary>
    /// On: disabled colour ← normal, and normal ← pressed. Off: normal ← disabled, which restores
    /// the earlier normal colour. The list is rebuilt only when the toggle's group object is named
    /// "BackgroundPanel", so the toggle must have a group.
    /// </summary>
    void OnChange(bool on, GameObject button)
    {
        Toggle tog = button.GetComponent<Toggle>();

        ColorBlock cb = tog.colors;

        if (on)
        {
            cb.disabledColor = tog.colors.normalColor;
            cb.normalColor = tog.colors.pressedColor;
            tog.colors = cb;
            
            if (tog.group.name == "BackgroundPanel")
            {
                populateItems(button.name);
            }
        }

        else
        {
            cb.normalColor = tog.colors.disabledColor;
            button.GetComponent<Toggle>().colors = cb;
        } 
    }

    void Start()
    {
        Usable = null;
        
        foreach (Transform tran in this.GetComponentsInChildren<Transform>())
        {
            if (tran.name == "Button-Usable")
            {
                Usable = tran.gameObject;
                // The foreach variable is fresh each iteration, so each listener passes its own
                // toggle object.
                tran.gameObject.GetComponent<Toggle>().onValueChanged.AddListener((bool on) => { OnChange(on, tran.gameObject); });
            }

            else if (tran.name == "Button-Accessories")
            {
                tran.gameObject.GetComponent<Toggle>().onValueChanged.AddListener((bool on) => { OnChange(on, tran.gameObject); });
            }

            else if (tran.name == "Button-Key")
            {
                tran.gameObject.GetComponent<Toggle>().onValueChanged.AddListener((bool on) => { OnChange(on, tran.gameObject); });
            }

            else if (tran.name == "Button-UsePlayer")
            {
                ButtonUsePlayer = tran.gameObject;
            }

            else if (tran.name == "Button-UseSidekick")
            {
                ButtonUseSidekick = tran.gameObject;
            }

            else if (tran.name == "Text-ItemName")
            {
                ItemName = tran.gameObject;
            }

            else if (tran.name == "Text-ItemDescription")
            {
                ItemDescription = tran.gameObject;
            }

            else if (tran.name == "Image-Item")
            {
                ItemImage = tran.gameObject;
            }

            else if (tran.name == "Content-Items")
            {
                Content = tran.gameObject;

                // A pivot of (0, 1) anchors the content rect at its top-left corner.
                Content.GetComponent<RectTransform>().pivot = new Vector2(0f, 1f);
            }
        }

    }

}
