/*
 * Handles the sell button: each click pays the displayed price in shinies, takes Amount from the
 * player's items and returns it to the shop's general stock. It then has the ShopSellMenu refresh
 * the sold row in its category. ManagerObject is found by the name "ShopSellMenu" in Start, so
 * that object must exist before the first click.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.AI;

public class SellItem : MonoBehaviour
{
    GameObject ManagerObject;
    public GameObject AmountObject;
    public GameObject PriceObject;
    int Price;
    int Amount;
    Item.item ItemPurchase;
    string ObjectName;
    public GameObject CurrentObject;
    public void PurchaseItem()
    {
        Price = int.Parse(PriceObject.GetComponent<TextMeshProUGUI>().text);
        Amount = int.Parse(AmountObject.GetComponent<TextMeshProUGUI>().text);
        CurrentObject = ManagerObject.GetComponent<ShopSellMenu>().SelectedButton;
        ObjectName = CurrentObject.name;
        ItemPurchase = ManagerObject.GetComponent<ShopSellMenu>().selectedItem;
        // The displayed price is added as a whole.
        CurrentGameState.shinies += Price;
        // The amount is negated for the player and kept positive for the shop. For example,
        // selling 2 passes -2 and +2. The last argument is always false, the value BuyItem uses
        // for rows without the LIMITED tag.
        Item.item.AddItem(ItemPurchase.Name, Amount*-1);
        
        Item.item.AddItemGeneral(ItemPurchase.Name, Amount, ManagerObject.GetComponent<ShopSellMenu>().SelectedShop.getName(), false);
        // The first matching category rebuilds the row through populateItemsWithSelection and
        // returns. The new instance only carries the type.
        if (ItemPurchase is Item.item.Usable)
        {

            ManagerObject.GetComponent<ShopSellMenu>().populateItemsWithSelection(new Item.item.Usable(), ObjectName);
            return;

        }
        if (ItemPurchase is Item.item.Equipment)
        {


            ManagerObject.GetComponent<ShopSellMenu>().populateItemsWithSelection(new Item.item.Equipment(), ObjectName);
            return;


        }
        if (ItemPurchase is Item.item.Key)
        {

            ManagerObject.GetComponent<ShopSellMenu>().populateItemsWithSelection(new Item.item.Key(), ObjectName);
            return;
        }

        if (ItemPurchase is Item.item.CatSnap)
        {
            ManagerObject.GetComponent<ShopSellMenu>().populateItemsWithSelection(new Item.item.CatSnap(), ObjectName);

        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // This lookup by name is the only place ManagerObject is set.
        ManagerObject = GameObject.Find("ShopSellMenu");
        Price = int.Parse(GameObject.Find("Text-Price").GetComponent<TextMeshProUGUI>().text);
        Amount = int.Parse(GameObject.Find("Text-Number").GetComponent<TextMeshProUGUI>().text);
        // The listener is added once, so each click runs PurchaseItem a single time.
        gameObject.GetComponent<Button>().onClick.AddListener(delegate { PurchaseItem(); });
    }
}
