/*
 * Builds the shop's UI in code. Register gives Engine.Asset the factories for the open menu and
 * the list's item button. Build makes the buy and sell canvases under the given manager through
 * Menu, then finds Menu's named children with Part and wires them into ShopBuyMenu, ShopSellMenu,
 * BuyItem and SellItem. Build therefore depends on the names Menu gives its children matching the
 * paths Build looks up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Make;
using static Menus;

// The shop: its buy and sell canvases ("ShopMenu", "ShopSellMenu") and "MenuHolderC" in the Dialogue Manager, the menu
// that a shopkeeper opens ("UI Prefabs/ShopOpenMenu") and the item button of the lists ("UI Prefabs/Button-ItemInScroll").
public static class ShopMenus
{
    public static void Register()
    {
        Engine.Asset("UI Prefabs/ShopOpenMenu", OpenMenu);
        Engine.Asset("UI Prefabs/Button-ItemInScroll", ItemButton);
    }

    public static void Build(GameObject manager)
    {
        Obj("MenuHolderC", manager);

        // With side "Buy", Menu makes "Buy-Usable", "Buy-Accessory", "Buy-Key", "Buy-Minus",
        // "Buy-Plus", "Buy-Back" and "Button-Buy", which is the set of names looked up below.
        GameObject buy = Menu(manager, "ShopMenu", "Buy", typeof(ShopBuyMenu), typeof(BuyItem));
        ShopBuyMenu buyMenu = buy.Get<ShopBuyMenu>();
        buyMenu.Usable = Part(buy, "Buy-Usable");
        buyMenu.Accessory = Part(buy, "Buy-Accessory");
        buyMenu.Key = Part(buy, "Buy-Key");
        buyMenu.ScrollContent = Part(buy, "Content-Items");
        buyMenu.PriceObject = Part(buy, "Text-Price");
        buyMenu.NumberObject = Part(buy, "Text-Number");
        buyMenu.BuyButton = Part(buy, "Button-Buy");
        // BuyItem is on "Button-Buy" because Menu adds the trade type to the "Button-" + side
        // object.
        BuyItem buyItem = buyMenu.BuyButton.Get<BuyItem>();
        buyItem.ManagerObject = buy;
        buyItem.PriceObject = buyMenu.PriceObject;
        buyItem.AmountObject = buyMenu.NumberObject;
        buyItem.PlusButton = Part(buy, "Buy-Plus");
        // The buy menu's back button calls ShopBuyMenu.SetDown, while the sell menu's back button
        // sets the "down" trigger on its Animator directly.
        Engine.Wire(Part(buy, "Buy-Back").Get<Button>().onClick, buyMenu, "SetDown");

        GameObject sell = Menu(manager, "ShopSellMenu", "Sell", typeof(ShopSellMenu), typeof(SellItem));
        ShopSellMenu sellMenu = sell.Get<ShopSellMenu>();
        sellMenu.Usable = Part(sell, "Sell-Usable");
        sellMenu.Accessory = Part(sell, "Sell-Accessory");
        sellMenu.Key = Part(sell, "Sell-Key");
        sellMenu.ScrollContent = Part(sell, "Content-Items");
        sellMenu.PriceObject = Part(sell, "Text-Price");
        sellMenu.NumberObject = Part(sell, "Text-Number");
        SellItem sellItem = Part(sell, "Button-Sell").Get<SellItem>();
        sellItem.PriceObject = sellMenu.PriceObject;
        sellItem.AmountObject = sellMenu.NumberObject;
        Engine.Wire(Part(sell, "Sell-Back").Get<Button>().onClick, sell.Get<Animator>(), "SetTrigger", "down");
    }

    // A shop canvas: shinies, the tabs, the list, the selected item, the amount with its "-" and "+", the trade button.
    static GameObject Menu(GameObject manager, string name, string side, Type menu, Type trade)
    {
        GameObject canvas = Obj(name, manager, typeof(Canvas), typeof(Animator), menu);
        Engine.Shows(canvas.Get<Animator>(), "up", "down");
        Tmp("Text-Shinies", canvas);
        foreach (string tab in new[] { "Usable", "Accessory", "Key" }) Button(side + "-" + tab, canvas, null, null);
        Obj("Content-Items", canvas, typeof(RectTransform));
        Obj("Image-Item", canvas, typeof(Image));
        Tmp("Text-ItemName", canvas);
        Tmp("Text-ItemDescription", canvas);
        GameObject price = Tmp("Text-Price", canvas, "0");
        GameObject number = Tmp("Text-Number", canvas, "0");
        // Each of the two changers shares the same price and amount texts. For example, side
        // "Sell" with change -1 gives "Sell-Minus" with Change = -1.
        foreach (int change in new[] { -1, 1 })
        {
            ChangeANumber changer = Obj(side + (change < 0 ? "-Minus" : "-Plus"), canvas, typeof(Button), typeof(ChangeANumber)).Get<ChangeANumber>();
            changer.ManagerObject = canvas;
            changer.PriceObject = price;
            changer.AmountObject = number;
            changer.Change = change;
        }
        // The trade component goes on this button, so Part can reach it through "Button-" + side.
        Obj("Button-" + side, canvas, typeof(Button), trade);
        Button(side + "-Back", canvas, null, null);
        return canvas;
    }

    static GameObject OpenMenu()
    {
        GameObject canvas = Obj("ShopOpenMenu", null, typeof(Canvas), typeof(Animator), typeof(GeneralFunctions));
        Engine.Shows(canvas.Get<Animator>(), "up", "down");
        // The open menu destroys itself halfway through its "down" clip, so each shop visit builds
        // a fresh copy from the asset.
        Engine.OnAnimation(canvas.Get<Animator>(), "down", 0.5f, "DestroySelf");
        GameObject panel = Obj("Panel", canvas);
        // These MenuToOpen names must equal the canvas names that Build passes to Menu.
        Obj("Shop-Buy", panel, typeof(Button), typeof(OpenMenu)).Get<OpenMenu>().MenuToOpen = "ShopMenu";
        Obj("Shop-Sell", panel, typeof(Button), typeof(OpenMenu)).Get<OpenMenu>().MenuToOpen = "ShopSellMenu";
        GameObject leave = Obj("Shop-Leave", panel, typeof(Button), typeof(CloseParentCanvas));
        Engine.Wire(leave.Get<Button>().onClick, leave.Get<CloseParentCanvas>(), "Close", true);
        return canvas;
    }

    static GameObject ItemButton()
    {
        GameObject button = Obj("Button-ItemInScroll", null, typeof(Button), typeof(Image));
        Tmp("ItemName", button);
        Tmp("ItemCount", button);
        Obj("Image", button, typeof(Image));
        return button;
    }

    /// <summary>
    /// Find takes a child path. A name that Menu never created makes Find return null, and reading
    /// .gameObject then throws.
    /// </summary>
    static GameObject Part(GameObject canvas, string path) { return canvas.transform.Find(path).gameObject; }
}
