/*
 * Drives the shop buy menu. Open caches display objects, builds the shop through ConcreteShop and
 * lists its usable items, and the category buttons rebuild the list for equipment or key items.
 * populateItems clears the scroll content and creates one button per stocked entry of the chosen
 * type, merging the shop's limited stock from CurrentGameState.ShopsSpecial ahead of its regular
 * inventory; the first button created becomes the selection. Clicking a row sets selectedItem and
 * SelectedButton, which BuyItem reads when buying. After a purchase, populateItemsWithSelection
 * updates only that row's count, or rebuilds the list once the count reaches zero. ItemChanger
 * keeps the detail panel, unit price and amount label matched to the selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using System.Linq;

public class ShopBuyMenu : MonoBehaviour
{
    public Item.item selectedItem;
    string ShopName;
    /// <summary>
    /// Set in Open, and used for the price multiplier and the regular inventory.
    /// </summary>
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
    public GameObject BuyButton;
    public void EnableMovement()
    {
    }
   
    
    public void SetDown()
    {
        gameObject.GetComponent<Animator>().SetTrigger("down");

    }
    /// <summary>
    /// Holds an item, its stock count, and whether it came from the limited stock.
    /// </summary>
    public struct Triple<X, Y, Z>
    {
        public X First;
        public Y Second;
        public Z Third;
        public Triple(X x, Y y, Z z)
        {
            First = x;
            Second = y;
            Third = z;
        }
    }
    /// <summary>
    /// i is the running layout offset. The entry at offset 0 is the first button of a rebuild, and
    /// it becomes the selection right away.
    /// </summary>
    void CreateItemButton(KeyValuePair<Item.item, int> entry, int i, bool special)
    {
        GameObject RecipeIngredient = (GameObject)Instantiate(Resources.Load("UI Prefabs/Button-ItemInScroll"));
        if(i == 0)
        {
            selectedItem = entry.Key;
            SelectedButton = RecipeIngredient;
            Debug.Log("CHANGING SELECTED BUTTON");
            ItemChanger();
        }
        RecipeIngredient.transform.SetParent(ScrollContent.transform);
        RecipeIngredient.transform.localScale = new Vector3(1f, 1f, 1f);
        // Scale and rotation are reset after parenting to the scroll content.
        RecipeIngredient.transform.rotation = new Quaternion(0, 0, 0, 1);
        // The button is named after the item, and SelectItem, SelectSpecific and
        // populateItemsWithSelection all find items through this name.
        RecipeIngredient.name = entry.Key.Name;
        if (special)
        {
            // Limited entries get a green tint.
            RecipeIngredient.GetComponent<Image>().color = new Color32(0, 204, 0, 255);
        }
        

        RecipeIngredient.GetComponent<Button>().onClick.AddListener(delegate { SelectItem(); });
        foreach (Transform Child3 in RecipeIngredient.transform)
        {
            if (Child3.name == "ItemName")
            {
                if (special)
                {
                    // BuyItem checks for this " LIMITED" text to flag limited purchases.
                    Child3.GetComponent<TextMeshProUGUI>().text = "  LIMITED " + entry.Key.Name;

                }
                else
                {
                    Child3.GetComponent<TextMeshProUGUI>().text = "  " + entry.Key.Name;
                }
            }
            else if (Child3.name == "ItemCount")
            {
                Child3.GetComponent<TextMeshProUGUI>().text = "x" + entry.Value.ToString();
            }
            else if (Child3.name == "Image")
            {
                
                // The shop sprite is set only when one exists under that item name; otherwise the
                // prefab's image stays.
                if (Resources.Load<Sprite>("Sprites/Items/Shop/" + entry.Key.Name) != null)
                {
                    Child3.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Items/Shop/" + entry.Key.Name);
                }
                
            }
        }
    }
    /// <summary>
    /// Entries with a count of 0 or less are skipped, and only entries whose runtime type matches
    /// ItemType get a button. Each button adds 40 to i, so three matching entries leave i at 120.
    /// An ItemType outside the four types creates nothing.
    /// </summary>
    public void stockInventory(List<Triple<Item.item, int, bool>> inventory, Item.item ItemType, ref int i)
    {
        
            
        
        foreach (Triple<Item.item, int, bool> entry in inventory)
        {

            if (entry.Second > 0)
            {
                if (ItemType is Item.item.Usable)
                {
                    if (entry.First is Item.item.Usable)
                    {
                        CreateItemButton(new KeyValuePair<Item.item, int>(entry.First, entry.Second), i, entry.Third);
                        i = i + 40;
                    }
                }
                else if (ItemType is Item.item.Equipment)
                {
                    if (entry.First is Item.item.Equipment)
                    {
                        CreateItemButton(new KeyValuePair<Item.item, int>(entry.First, entry.Second), i, entry.Third);
                        i = i + 40;
                    }
                }
                else if (ItemType is Item.item.Key)
                {
                    if (entry.First is Item.item.Key)
                    {
                        CreateItemButton(new KeyValuePair<Item.item, int>(entry.First, entry.Second), i, entry.Third);
                        i = i + 40;
                    }
                }
                else if (ItemType is Item.item.CatSnap)
                {
                    if (entry.First is Item.item.CatSnap)
                    {
                        CreateItemButton(new KeyValuePair<Item.item, int>(entry.First, entry.Second), i, entry.Third);
                        i = i + 40;
                    }
                }
            
            }
                
        
        }
        
    }
    /// <summary>
    /// This finds the row named Selection anywhere under ScrollContent and rebuilds the merged list
    /// from current game state. It updates the row's count, or removes it and rebuilds the category
    /// when the count is 0 or less. The amount label is lowered to the stock, so an amount of 5
    /// with a stock of 3 becomes 3.
    /// </summary>
    public void populateItemsWithSelection(Item.item ItemType, string Selection)
    {
        
        foreach (Transform Child in ScrollContent.GetComponentsInChildren<Transform>())
        {
            
            Debug.Log(Child.name);
            
            if (Child.name == Selection)
                {
                
                    Debug.Log("found the object " + Selection);
                List<Triple<Item.item, int, bool>> EntireList = new List<Triple<Item.item, int, bool>>();

                Debug.Log(ShopName);
            foreach (KeyValuePair<string, Dictionary<Item.item, int>> temp in CurrentGameState.ShopsSpecial)
                {
                    Debug.Log(temp.Key + temp.Value);
                }
                    // ShopsSpecial is indexed directly, so the open shop needs an entry there.
                    foreach (KeyValuePair<Item.item, int> SpecialEntry in CurrentGameState.ShopsSpecial[ShopName])
                    {
                        EntireList.Add(new Triple<Item.item, int, bool>(SpecialEntry.Key, SpecialEntry.Value, true));
                    }
                    foreach (KeyValuePair<Item.item, int> Entry in SelectedShop.getInventory())
                    {


                        EntireList.Add(new Triple<Item.item, int, bool>(Entry.Key, Entry.Value, false));
                    }
                // When a limited entry and a regular entry share the name, both update the same
                // row. The later regular count is the one left on the label.
                foreach (Triple<Item.item, int, bool> ListedItem in EntireList)
                    {
                        if(ListedItem.First.Name == Selection)
                        {
                        foreach (Transform Changing in Child.GetComponentsInChildren<Transform>())
                            {
                                if (Changing.name == "ItemCount")
                                {
                                    if (ListedItem.Second <= 0)
                                    {
                                            // Destroy takes effect at the end of the frame, and
                                            // populateItems rebuilds the whole category.
                                            Destroy(Child.gameObject);
                                        populateItems(ItemType);

                                        break;
                                    }
                                    Changing.GetComponent<TextMeshProUGUI>().text = "x" + ListedItem.Second;
                                    if(int.Parse(NumberObject.GetComponent<TextMeshProUGUI>().text) > ListedItem.Second)
                                    {
                                        NumberObject.GetComponent<TextMeshProUGUI>().text = ListedItem.Second.ToString();

                                    }

                                // The price is rechecked after each count update, because the
                                // amount may have been lowered.
                                BuyButton.GetComponent<BuyItem>().CheckPrice();

                            }
                            }

                        }

                    }
                    
                    // Only the first row with the matching name is handled.
                    break;
                }
               
            }
        // The shinies label refreshes even when no row matched.
        Shinies.GetComponent<TextMeshProUGUI>().text = CurrentGameState.shinies.ToString();
    }
    /// <summary>
    /// Every existing row is destroyed and the selection is cleared per row. With no rows, the
    /// previous selection stays until the first new button replaces it.
    /// </summary>
    public void populateItems(Item.item ItemType)
    {
        
        foreach (Transform content in ScrollContent.transform)
        {
            SelectedButton = null;
            Debug.Log("Selected  button to null ");
            selectedItem = null;
            ItemChanger();
            // Destroy is deferred, so old rows remain beside the new ones until the frame ends.
            Destroy(content.gameObject);
        }
        List<Triple<Item.item, int, bool>> EntireList = new List<Triple<Item.item, int, bool>>();



        foreach (KeyValuePair<string, Dictionary<Item.item, int>> temp in CurrentGameState.ShopsSpecial)
        {
            Debug.Log(temp.Key + temp.Value);
        }
        foreach (KeyValuePair<string, Dictionary<Item.item, int>> temp in CurrentGameState.Shops)
        {
            Debug.Log(temp.Key);
        }
        foreach (KeyValuePair<string, Dictionary<Item.item, int>> temp in CurrentGameState.ShopsSpecial)
        {
            Debug.Log(temp.Key);
        }
        // Limited entries go first, so a limited item of the chosen type lists at the top and
        // becomes the initial selection.
        foreach (KeyValuePair<Item.item, int> SpecialEntry in CurrentGameState.ShopsSpecial[ShopName])
        {
            EntireList.Add(new Triple<Item.item, int, bool>(SpecialEntry.Key, SpecialEntry.Value, true));
        }
        foreach (KeyValuePair<Item.item, int> Entry in SelectedShop.getInventory())
        {

            
            EntireList.Add(new Triple<Item.item, int, bool>(Entry.Key, Entry.Value, false));
        }

        int i = 0;
        stockInventory(EntireList, ItemType, ref i);

        // The content height follows the layout offset, which is 40 per created button.
        ScrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2(0, i);
        Shinies.GetComponent<TextMeshProUGUI>().text = CurrentGameState.shinies.ToString();
    }
    public void SelectItem()
    {
        // The clicked button's name is used to look up the item.
        selectedItem = Item.GetItemByName(EventSystem.current.currentSelectedGameObject.name);
        SelectedButton = EventSystem.current.currentSelectedGameObject;
        Debug.Log("CHANGING SELECTED BUTTON WITH CLICK");
        ItemChanger();
    }

    public void SelectSpecific(GameObject SpecificItem)
    {
        selectedItem = Item.GetItemByName(SpecificItem.name);
        SelectedButton = SpecificItem;
        ItemChanger();
        Debug.Log(SelectedButton.name + " is the new selected button");
        
    }
    /// <summary>
    /// With no item selected, this shows a placeholder with price and amount 0. Otherwise the unit
    /// price is PriceAdjust times ItemValue truncated to an int: 1.0×25 gives 25, and 0.9×25=22.5
    /// gives 22. The amount resets to 1.
    /// </summary>
    void ItemChanger()
    {
        if (selectedItem == null)
        {
            DisplayName.GetComponent<TextMeshProUGUI>().text = "";
            DisplayDesc.GetComponent<TextMeshProUGUI>().text = "No items found!";
            // Load image yarn for no items
            DisplayImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Items/Shop/Yarn");


            PriceObject.GetComponent<TextMeshProUGUI>().text = 0.ToString();
            NumberObject.GetComponent<TextMeshProUGUI>().text = 0.ToString();
        }
        else {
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


            PriceObject.GetComponent<TextMeshProUGUI>().text = ((int)(SelectedShop.getPriceAdjust() * selectedItem.ItemValue)).ToString();
            NumberObject.GetComponent<TextMeshProUGUI>().text = 1.ToString();
        }
        BuyButton.GetComponent<BuyItem>().CheckPrice();
        
    }
    /// <summary>
    /// Open has to run before the list methods, because it sets ShopName and SelectedShop. Children
    /// are picked up by name, and a "Content-Items" match changes nothing.
    /// </summary>
    public void Open(string ThisShopName)
    {
        ShopName = ThisShopName;
        foreach(Transform FindingStuff in GetComponentsInChildren<Transform>())
        {
            if(FindingStuff.name == "Content-Items")
            {
            }
            else if (FindingStuff.name == "Text-Shinies")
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
        gameObject.name = "ShopMenu";

        // The shop's constructor runs the restock check before the first list is built.
        SelectedShop = new ConcreteShop().GetShop(ShopName);
        populateItems(new Item.item.Usable());

        // These buttons cover usable, equipment and key items; limited-time items are tinted
        // within each list.
        Usable.GetComponent<Button>().onClick.AddListener(delegate { populateItems(new Item.item.Usable()); });
        Accessory.GetComponent<Button>().onClick.AddListener(delegate { populateItems(new Item.item.Equipment()); });
        Key.GetComponent<Button>().onClick.AddListener(delegate { populateItems(new Item.item.Key()); });
    }
    
}
