/*
 * Open finds its money text, detail texts and image by object name, gets the shop, lists the
 * usable items and binds the three tab buttons to refill the list by type. populateItems rebuilds
 * the scroll list from the inventory and selects the first button. Clicking a button selects its
 * item by the button's name, and ItemChanger then fills the details and starts the amount at 1.
 * Each change ends with every ChangeANumber below re-clamping the amount and price. After a sale,
 * populateItemsWithSelection updates the sold item's count in place or rebuilds the list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

// The sell side of a shop: lists the player's items, priced by the shop's sell adjustment. SellItem does the sale.
public class ShopSellMenu : MonoBehaviour
{
    public Item.item selectedItem;
    string ShopName;
    public IShop SelectedShop;
    public GameObject PriceObject;
    public GameObject NumberObject;
    public GameObject SelectedButton;
    public GameObject Usable;
    public GameObject Accessory;
    public GameObject Key;
    public GameObject ScrollContent;
    public GameObject Shinies;
    public GameObject DisplayName;
    public GameObject DisplayDesc;
    public GameObject DisplayImage;

    /// <summary>
    /// The is tests also accept subclasses; an entry of a type outside these four never matches.
    /// </summary>
    bool SameType(Item.item entry, Item.item ItemType)
    {
        return (ItemType is Item.item.Usable && entry is Item.item.Usable)
            || (ItemType is Item.item.Equipment && entry is Item.item.Equipment)
            || (ItemType is Item.item.Key && entry is Item.item.Key)
            || (ItemType is Item.item.CatSnap && entry is Item.item.CatSnap);
    }

    /// <summary>
    /// i is the list's running height, 0 only for the first button shown, which becomes the
    /// selection.
    /// </summary>
    void CreateItemButton(KeyValuePair<Item.item, int> entry, int i)
    {
        GameObject NewButton = (GameObject)Instantiate(Resources.Load("UI Prefabs/Button-ItemInScroll"));
        NewButton.transform.SetParent(ScrollContent.transform);
        // SetParent without a second argument keeps the world transform, which can alter the local
        // scale under a scaled canvas, so it is set back to 1.
        NewButton.transform.localScale = new Vector3(1f, 1f, 1f);
        // The button's name is the item name that SelectItem and populateItemsWithSelection look
        // the item up by.
        NewButton.name = entry.Key.Name;
        if (i == 0)
        {
            selectedItem = entry.Key;
            SelectedButton = NewButton;
            ItemChanger();
        }

        NewButton.GetComponent<Button>().onClick.AddListener(delegate { SelectItem(); });
        foreach (Transform Child in NewButton.transform)
        {
            if (Child.name == "ItemName")
            {
                Child.GetComponent<TextMeshProUGUI>().text = "  " + entry.Key.Name;
            }
            else if (Child.name == "ItemCount")
            {
                Child.GetComponent<TextMeshProUGUI>().text = "x" + entry.Value.ToString();
            }
            else if (Child.name == "Image")
            {
                if (Resources.Load<Sprite>("Sprites/Items/Shop/" + entry.Key.Name) != null)
                {
                    Child.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Items/Shop/" + entry.Key.Name);
                }
            }
        }
    }

    // after a sale: the sold item's button shows what is left, or goes when none is left.
    public void populateItemsWithSelection(Item.item ItemType, string Selection)
    {
        // GetComponentsInChildren returns a fixed array that includes ScrollContent and all deeper
        // children, matched here by item name.
        foreach (Transform Child in ScrollContent.GetComponentsInChildren<Transform>())
        {
            if (Child.name == Selection)
            {
                int left = CurrentGameState.inventory[Item.GetItemByName(Selection)];
                if (left <= 0)
                {
                    // With none left the whole list is rebuilt, moving the selection to the first
                    // item of the type; the loop stops because the rebuild replaces the buttons.
                    populateItems(ItemType);
                    break;
                }
                foreach (Transform Changing in Child.GetComponentsInChildren<Transform>())
                {
                    if (Changing.name == "ItemCount")
                    {
                        Changing.GetComponent<TextMeshProUGUI>().text = "x" + left;
                    }
                }
                // Re-clamps the chosen amount to what is left: 5 chosen with 3 left becomes 3.
                CheckPrice();
                break;
            }
        }
        // The money text is refreshed even when no button matched.
        Shinies.GetComponent<TextMeshProUGUI>().text = CurrentGameState.shinies.ToString();
    }

    void populateItems(Item.item ItemType)
    {
        foreach (Transform content in ScrollContent.transform)
        {
            // Destroy takes effect at the end of the frame, so the old buttons are still children
            // while the new ones are added after them.
            Destroy(content.gameObject);
        }
        SelectedButton = null;
        selectedItem = null;

        int i = 0;
        foreach (KeyValuePair<Item.item, int> entry in CurrentGameState.inventory)
        {
            if (entry.Value > 0 && SameType(entry.Key, ItemType))
            {
                CreateItemButton(entry, i);
                // Each button adds 40 to the content height: three items make it 120.
                i = i + 40;
            }
        }
        // No button was made, so selectedItem is still null and the empty display is shown.
        if (i == 0)
        {
            ItemChanger();
        }

        ScrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, i);
        Shinies.GetComponent<TextMeshProUGUI>().text = CurrentGameState.shinies.ToString();
    }

    void SelectItem()
    {
        // The clicked button is read from the EventSystem's selected object, so this relies on the
        // click having selected it.
        selectedItem = Item.GetItemByName(EventSystem.current.currentSelectedGameObject.name);
        SelectedButton = EventSystem.current.currentSelectedGameObject;
        ItemChanger();
    }

    void ItemChanger()
    {
        if (selectedItem == null)
        {
            DisplayName.GetComponent<TextMeshProUGUI>().text = "";
            DisplayDesc.GetComponent<TextMeshProUGUI>().text = "No items found!";
            DisplayImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Items/Shop/Yarn");

            PriceObject.GetComponent<TextMeshProUGUI>().text = 0.ToString();
            NumberObject.GetComponent<TextMeshProUGUI>().text = 0.ToString();
        }
        else
        {
            DisplayName.GetComponent<TextMeshProUGUI>().text = selectedItem.Name;
            DisplayDesc.GetComponent<TextMeshProUGUI>().text = selectedItem.Description;
            if (Resources.Load("Sprites/Items/Shop/" + selectedItem.Name) != null)
            {
                DisplayImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Items/Shop/" + selectedItem.Name);
            }
            else
            {
                DisplayImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Items/Shop/Yarn");
            }

            // Price of one item at the truncated unit price; the CheckPrice below then recomputes
            // amount and price through the amount buttons.
            PriceObject.GetComponent<TextMeshProUGUI>().text = ((int)(SelectedShop.getSellAdjust() * selectedItem.ItemValue)).ToString();
            NumberObject.GetComponent<TextMeshProUGUI>().text = 1.ToString();
        }
        CheckPrice();
    }

    // the amount buttons keep the amount within what the player has.
    void CheckPrice()
    {
        foreach (ChangeANumber changer in GetComponentsInChildren<ChangeANumber>())
        {
            changer.CheckPrice();
        }
    }

    public void Open(string shopName)
    {
        ShopName = shopName;
        // Found by exact object name among all descendants; a later match with the same name
        // replaces an earlier one.
        foreach (Transform FindingStuff in GetComponentsInChildren<Transform>())
        {
            if (FindingStuff.name == "Text-Shinies")
            {
                Shinies = FindingStuff.gameObject;
            }
            else if (FindingStuff.name == "Text-ItemName")
            {
                DisplayName = FindingStuff.gameObject;
            }
            else if (FindingStuff.name == "Text-ItemDescription")
            {
                DisplayDesc = FindingStuff.gameObject;
            }
            else if (FindingStuff.name == "Image-Item")
            {
                DisplayImage = FindingStuff.gameObject;
                DisplayImage.GetComponent<Image>().preserveAspect = true;
            }
        }

        SelectedShop = new ConcreteShop().GetShop(ShopName);
        populateItems(new Item.item.Usable());

        // Listeners added by earlier opens are removed first, so each tap fills the list once.
        Usable.GetComponent<Button>().onClick.RemoveAllListeners();
        Accessory.GetComponent<Button>().onClick.RemoveAllListeners();
        Key.GetComponent<Button>().onClick.RemoveAllListeners();
        Usable.GetComponent<Button>().onClick.AddListener(delegate { populateItems(new Item.item.Usable()); });
        Accessory.GetComponent<Button>().onClick.AddListener(delegate { populateItems(new Item.item.Equipment()); });
        Key.GetComponent<Button>().onClick.AddListener(delegate { populateItems(new Item.item.Key()); });
    }
}
