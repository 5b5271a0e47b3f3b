/*
 * Handles the buy button of the shop buy menu: each click reads the selected row, price and amount
 * from the ShopBuyMenu on ManagerObject and from the two text labels, spends shinies, moves the
 * amount from the shop's stock to the player, and asks the menu to refresh that row. The menu must
 * already hold a SelectedButton and selectedItem before a click. Start hooks the button to
 * PurchaseItem, and CheckPrice hands off to the ChangeANumber component on the plus button.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using UnityEngine.EventSystems;
using UnityEngine.AI;
using System.Linq;

public class BuyItem : MonoBehaviour
{
    public GameObject ManagerObject;
    public GameObject CurrentObject;
    public GameObject PriceObject;
    public GameObject AmountObject;
    public GameObject PlusButton;
    string ObjectName;
    int Price;
    int Amount;
    public GameObject Scroll;
    Item.item ItemPurchase;
    public void PurchaseItem()
    {
        Debug.Log(CurrentObject + "before  selection");

        Debug.Log(ManagerObject.GetComponent<ShopBuyMenu>().SelectedButton);
        CurrentObject = ManagerObject.GetComponent<ShopBuyMenu>().SelectedButton;
        Debug.Log(CurrentObject);
        ObjectName = CurrentObject.name;
        // Price and Amount are parsed from the label text on every click, and int.Parse throws on
        // text that is not a plain integer, before any shinies change.
        Price = int.Parse(PriceObject.GetComponent<TextMeshProUGUI>().text);
        Amount = int.Parse(AmountObject.GetComponent<TextMeshProUGUI>().text);
        ItemPurchase = ManagerObject.GetComponent<ShopBuyMenu>().selectedItem;
        // The purchase only runs when the displayed price fits within the player's shinies. For
        // example, a price of 30 with 25 shinies skips the whole block.
        if (Price <= CurrentGameState.shinies && ItemPurchase != null)
        {
            CurrentGameState.shinies -= Price;
            // The player gains Amount, and the shop's general stock gets the negated amount. For
            // example, buying 3 passes -3 for the named shop.
            Item.item.AddItem(ItemPurchase.Name, Amount);
            bool CheckForLimitedTime = false;
            Debug.Log(CurrentObject.name);
            // A row counts as limited when any text child contains " LIMITED", which is the prefix
            // CreateItemButton writes on special entries. That result picks the final flag passed
            // to AddItemGeneral.
            foreach (Transform CheckSpecial in CurrentObject.transform)
            {
                if (CheckSpecial.GetComponent<TextMeshProUGUI>() != null && CheckSpecial.GetComponent<TextMeshProUGUI>().text.Contains(" LIMITED"))
                {
                    CheckForLimitedTime = true;
                    break;
                }
            }
            
            if (CheckForLimitedTime)
            {
                Item.item.AddItemGeneral(ItemPurchase.Name, Amount * -1, ManagerObject.GetComponent<ShopBuyMenu>().SelectedShop.getName(), true);
            }
            else
            {
                Item.item.AddItemGeneral(ItemPurchase.Name, Amount * -1, ManagerObject.GetComponent<ShopBuyMenu>().SelectedShop.getName(), false);
            }
            

            // The price is rechecked after stock and shinies have changed.
            CheckPrice();

            // The fresh item instance only carries the category type that stockInventory filters
            // on. The first type that matches refreshes the row and returns.
            if (ItemPurchase is Item.item.Usable)
            {

                ManagerObject.GetComponent<ShopBuyMenu>().populateItemsWithSelection(new Item.item.Usable(), ObjectName);
                return;

            }
            if (ItemPurchase is Item.item.Equipment)
            {


                ManagerObject.GetComponent<ShopBuyMenu>().populateItemsWithSelection(new Item.item.Equipment(), ObjectName);
                return;


            }
            if (ItemPurchase is Item.item.Key)
            {

                ManagerObject.GetComponent<ShopBuyMenu>().populateItemsWithSelection(new Item.item.Key(), ObjectName);
                return;
            }

            if (ItemPurchase is Item.item.CatSnap)
            {
                ManagerObject.GetComponent<ShopBuyMenu>().populateItemsWithSelection(new Item.item.CatSnap(), ObjectName);

            }

        }
    }
    public void CheckPrice()
    {
        PlusButton.GetComponent<ChangeANumber>().CheckPrice();
    }
    // Start is called before the first frame update
    void Start()
    {
        // These start values are found by global object name and are replaced from PriceObject and
        // AmountObject on each click.
        Price = int.Parse(GameObject.Find("Text-Price").GetComponent<TextMeshProUGUI>().text);
        Amount = int.Parse(GameObject.Find("Text-Number").GetComponent<TextMeshProUGUI>().text);
        CurrentObject = ManagerObject.GetComponent<ShopBuyMenu>().SelectedButton;
        gameObject.GetComponent<Button>().onClick.AddListener(delegate { PurchaseItem(); });
    }
}
