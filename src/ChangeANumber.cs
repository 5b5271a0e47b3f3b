/*
 * Each click steps the amount text by Change, and CheckPrice then re-clamps it and writes the
 * total price. CheckPrice reads the selected item and shop from whichever shop menu component
 * ManagerObject carries. When buying, the cap is the shop's stock cut down to what the shinies can
 * pay. When selling, the cap is the count in the inventory. ShopStock picks the special or the
 * normal stock table by the selected button's text, and Count finds the item there by name.
 * ShopSellMenu calls CheckPrice on each of these buttons whenever its selection changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

// On the "+" (Change = 1) or "-" (Change = -1) button beside the amount of a shop menu (ShopMenu or ShopSellMenu).
public class ChangeANumber : MonoBehaviour
{
    public GameObject ManagerObject;
    public GameObject PriceObject;
    public GameObject AmountObject;
    public int Change = 1;

    void ChangeNumber()
    {
        // The amount text must hold an integer; int.Parse throws on anything else, including empty
        // text.
        int Amount = int.Parse(AmountObject.GetComponent<TextMeshProUGUI>().text);
        // The stepped value may leave the range for a moment, such as 0 after minus at 1;
        // CheckPrice puts it back.
        AmountObject.GetComponent<TextMeshProUGUI>().text = (Amount + Change).ToString();
        CheckPrice();
    }

    // keeps the amount between 1 and what can be traded, and shows the price of that amount.
    public void CheckPrice()
    {
        Item.item selectedItem = null;
        int UnitPrice = 0;
        int MaxAmount = 0;
        if (ManagerObject.GetComponent<ShopBuyMenu>() != null)
        {
            ShopBuyMenu buyMenu = ManagerObject.GetComponent<ShopBuyMenu>();
            selectedItem = buyMenu.selectedItem;
            if (selectedItem != null)
            {
                // The unit price is truncated: adjust 1.5 on ItemValue 7 gives 10.5, used as 10.
                UnitPrice = (int)(buyMenu.SelectedShop.getPriceAdjust() * selectedItem.ItemValue);
                MaxAmount = ShopStock(buyMenu, selectedItem);
                // Integer division gives how many can be paid for: 25 shinies at 10 each allow 2,
                // so a stock of 5 is cut to 2. The UnitPrice check skips the division for free
                // items.
                if (UnitPrice > 0 && CurrentGameState.shinies / UnitPrice < MaxAmount)
                {
                    MaxAmount = CurrentGameState.shinies / UnitPrice;
                }
            }
        }
        else if (ManagerObject.GetComponent<ShopSellMenu>() != null)
        {
            ShopSellMenu sellMenu = ManagerObject.GetComponent<ShopSellMenu>();
            selectedItem = sellMenu.selectedItem;
            if (selectedItem != null)
            {
                UnitPrice = (int)(sellMenu.SelectedShop.getSellAdjust() * selectedItem.ItemValue);
                MaxAmount = CurrentGameState.inventory[selectedItem];
            }
        }

        if (selectedItem == null)
        {
            AmountObject.GetComponent<TextMeshProUGUI>().text = 0.ToString();
            PriceObject.GetComponent<TextMeshProUGUI>().text = 0.ToString();
            return;
        }

        int Amount = int.Parse(AmountObject.GetComponent<TextMeshProUGUI>().text);
        // The cap is applied before the floor, so a MaxAmount of 0 still ends at 1.
        if (Amount > MaxAmount)
        {
            Amount = MaxAmount;
        }
        // one stays shown when even one is out of reach: the buy button then refuses the price.
        if (Amount < 1)
        {
            Amount = 1;
        }
        AmountObject.GetComponent<TextMeshProUGUI>().text = Amount.ToString();
        PriceObject.GetComponent<TextMeshProUGUI>().text = (UnitPrice * Amount).ToString();
    }

    // how many the shop has of the selected item: its limited stock if the selected button says LIMITED.
    int ShopStock(ShopBuyMenu buyMenu, Item.item selectedItem)
    {
        bool limited = false;
        if (buyMenu.SelectedButton != null)
        {
            foreach (Transform CheckSpecial in buyMenu.SelectedButton.transform)
            {
                if (CheckSpecial.GetComponent<TextMeshProUGUI>() != null && CheckSpecial.GetComponent<TextMeshProUGUI>().text.Contains(" LIMITED"))
                {
                    limited = true;
                    break;
                }
            }
        }
        string shopName = buyMenu.SelectedShop.getName();
        if (limited)
        {
            // Both tables are indexed by shop name, which throws if the shop has no entry.
            return Count(selectedItem.Name, CurrentGameState.ShopsSpecial[shopName]);
        }
        return Count(selectedItem.Name, CurrentGameState.Shops[shopName]);
    }

    /// <summary>
    /// Matches by Name, not by key object; the first match wins, and 0 means the shop lacks the
    /// item.
    /// </summary>
    int Count(string name, Dictionary<Item.item, int> stock)
    {
        foreach (KeyValuePair<Item.item, int> entry in stock)
        {
            if (entry.Key.Name == name)
            {
                return entry.Value;
            }
        }
        return 0;
    }

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate { ChangeNumber(); });
    }
}
