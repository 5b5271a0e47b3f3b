/*
 * Tests Promo's shop in Fort Pawprint: selling and buying through its menus, restocking over time,
 * and the limited special stock. Stock is PromoShop1's normal stock in the global state, and Count
 * counts an item by name in any item dictionary, so one helper checks both the player's inventory
 * and the shop. OpenShop touches Promo, talks, and opens the named menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
    /// <summary>
    /// This returns the live dictionary, so writing to it changes the shop's stock.
    /// </summary>
    static Dictionary<Item.item, int> Stock { get { return CurrentGameState.Shops["PromoShop1"]; } }

    static int Count(Dictionary<Item.item, int> items, string name) { return Item.item.GetItemCountGeneral(name, items); }

    static void OpenShop(string menu) { Do("touch Promo", "click TalkButton", "click " + menu); }

    [Fact]
    public void SellingAndBuyingAtPromosShopMoveShiniesAndItemsBothWays()
    {
        NewGame();
        OpenShop("Shop-Sell");
        // Three Old Milks at 75 each give 200 + 225 = 425 shinies. All three go into the stock,
        // and the item's button disappears once none are left.
        Do("click Old Milk", "click Sell-Plus", "click Sell-Plus", "click Sell-Plus", "click Button-Sell");
        Assert.Equal(200 + 3 * 75, CurrentGameState.shinies);
        Assert.Equal(0, Count(CurrentGameState.inventory, "Old Milk"));
        Assert.Equal(3, Count(Stock, "Old Milk"));
        Assert.Null(GameObject.Find("Old Milk"));

        Do("click Sell-Back", "wait 1");
        OpenShop("Shop-Buy");
        ShopBuyMenu buyMenu = GameObject.Find("ShopMenu").GetComponent<ShopBuyMenu>();
        // Each row of the buy list adds 40 to the content height; for example, 10 rows make 400.
        Assert.Equal(40 * buyMenu.ScrollContent.transform.childCount, buyMenu.ScrollContent.GetComponent<RectTransform>().sizeDelta.y);
        buyMenu.SelectSpecific(GameObject.Find("Stick"));
        Assert.Equal("Stick", buyMenu.DisplayName.GetComponent<TMPro.TextMeshProUGUI>().text);
        // Two Lemon Wedges at 200 each take 425 down to 25 shinies, and the shop's 10 drop to 8.
        Do("click Lemon Wedge", "click Buy-Plus", "click Button-Buy");
        Assert.Equal(425 - 2 * 200, CurrentGameState.shinies);
        Assert.Equal(5, Count(CurrentGameState.inventory, "Lemon Wedge"));
        Assert.Equal(10 - 2, Count(Stock, "Lemon Wedge"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void RestockRaisesNormalStockToItsCountsAndDrawsOneWeightedSpecialOncePerInterval()
    {
        // No NewGame here: the shops start fresh, and the last restock is set 2.5 minutes back.
        new GameState().InitializeShopInventories();
        DateTime before = DateTime.Now.AddMinutes(-2.5);
        CurrentGameState.GameStats.ShopsLastRestocked = before;
        Stock[Stock.Keys.First(i => i.Name == "Lemon Wedge")] = 2;
        Stock[Stock.Keys.First(i => i.Name == "Stick")] = 30;

        new ConcreteShop().GetShop("PromoShop1");
        // The timestamp moves forward by 2 minutes rather than to now. Together with the second
        // call (half a minute later, no restock) and the loop (1.5 minutes, always a restock),
        // this shows it advances by whole elapsed minutes.
        Assert.Equal(before.AddMinutes(2), CurrentGameState.GameStats.ShopsLastRestocked);
        // Lemon Wedge is raised from 2 back to 10, and Stick keeps its 30 because restocking does
        // not lower stock above the usual count. The special stock holds exactly one item, with a
        // count of 1.
        Assert.Equal(new[] { 10, 10, 30, 1 }, new[] { "Lemon Wedge", "Old Fish", "Stick", "Firecracker" }.Select(n => Count(Stock, n)));
        Assert.Equal(1, CurrentGameState.ShopsSpecial["PromoShop1"].Single().Value);

        Stock[Stock.Keys.First(i => i.Name == "Lemon Wedge")] = 3;
        new ConcreteShop().GetShop("PromoShop1");
        Assert.Equal(3, Count(Stock, "Lemon Wedge"));

        Dictionary<string, int> drawn = new Dictionary<string, int> { { "Delicious Fish", 0 }, { "Delicious Milk", 0 }, { "Pufferfish Charm", 0 } };
        // Each pass forces exactly one restock and counts the special drawn. An item outside these
        // three would throw on the increment.
        for (int i = 0; i < 220; i++)
        {
            CurrentGameState.GameStats.ShopsLastRestocked = DateTime.Now.AddMinutes(-1.5);
            new ConcreteShop().GetShop("PromoShop1");
            drawn[CurrentGameState.ShopsSpecial["PromoShop1"].Single().Key.Name]++;
        }
        // The charm must come up, but fewer than half as often as either the fish or the milk.
        Assert.True(drawn["Pufferfish Charm"] > 0 && drawn["Pufferfish Charm"] * 2 < Math.Min(drawn["Delicious Fish"], drawn["Delicious Milk"]));
    }

    [Fact]
    public void BuyIsRefusedWithoutTheShiniesAndTheAmountStaysWithinPurseAndStock()
    {
        NewGame();
        OpenShop("Shop-Buy");
        // Firecracker costs 1000, as the later purchase shows, so with 200 shinies the purchase is
        // refused and nothing moves.
        Do("click Firecracker", "click Buy-Plus", "click Button-Buy");
        Assert.Equal(200, CurrentGameState.shinies);
        Assert.Equal(0, Count(CurrentGameState.inventory, "Firecracker"));
        Assert.Equal(1, Count(Stock, "Firecracker"));

        Do("click Lemon Wedge", "click Buy-Plus");
        // With 200 shinies Plus stays at 1 for a 200-shiny item, so the amount is capped by the
        // purse.
        Assert.Equal("1", GameObject.Find("Text-Number").GetComponent<TMPro.TextMeshProUGUI>().text);
        CurrentGameState.shinies = 5000;
        // With 5000 shinies the amount is capped by the single Firecracker in stock: one is
        // bought, leaving 4000, and its button goes.
        Do("click Firecracker", "click Buy-Plus", "click Button-Buy");
        Assert.Equal(4000, CurrentGameState.shinies);
        Assert.Equal(0, Count(Stock, "Firecracker"));
        Assert.Null(GameObject.Find("Firecracker"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ALimitedItemIsBoughtFromTheSpecialStock()
    {
        NewGame();
        CurrentGameState.shinies = 5000;
        OpenShop("Shop-Buy");
        // A new game has exactly one special item, and buying it takes its special count to 0
        // without it appearing in the normal stock.
        Item.item special = CurrentGameState.ShopsSpecial["PromoShop1"].Keys.Single();
        Do("click " + special.Name, "click Button-Buy");
        Assert.Equal(0, CurrentGameState.ShopsSpecial["PromoShop1"][special]);
        Assert.DoesNotContain(Stock, s => s.Key.Name == special.Name);
        Assert.Equal(1, Count(CurrentGameState.inventory, special.Name));
        Assert.Empty(Engine.Errors);
    }
}
