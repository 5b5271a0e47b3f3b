/*
 * A shop as its name, buy and sell price factors, and stock by item.
 */
using System.Collections.Generic;

public interface IShop
{
    string getName();
    float getPriceAdjust();
    float getSellAdjust();
    Dictionary<Item.item, int> getInventory();
}
