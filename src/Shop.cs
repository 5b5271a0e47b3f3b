/*
 * Base for shops: it holds the name, display name, buy and sell multipliers and inventories behind
 * IShop getters, plus CheckRestock. CheckRestock refills every shop's stock once enough minutes
 * have passed since the last restock. Restocking works on shared dictionaries in CurrentGameState
 * keyed by shop name (Shops, ShopsSpecial, ShopsSpecialRestock and Restock), not on this
 * instance's Inventory. That is why a subclass constructor calls it before taking its entry from
 * CurrentGameState.Shops.
 */
using System;
using System.Collections.Generic;

public abstract class Shop : IShop
{
    public string Name;
    public string DisplayName;
    public float PriceAdjust;
    public float SellAdjust;
    public Dictionary<Item.item, int> Inventory = new Dictionary<Item.item, int>();
    public Dictionary<Item.item, int> RestockInventory = new Dictionary<Item.item, int>();
    public int RestockInterval;
    public string getName(){
        return Name;
    }
    public string getDisplayName(){
        return DisplayName;
    }
    public float getPriceAdjust(){
        return PriceAdjust;
    }
    public float getSellAdjust(){
        return SellAdjust;
    }
    public Dictionary<Item.item, int> getInventory(){
        return Inventory;
    }
    public Dictionary<Item.item, int> getRestock(){
        return RestockInventory;
    }
    public int getRestockInterval(){
        return RestockInterval;
    }

    public void CheckRestock(){
        // This only runs when the elapsed time is strictly greater than RestockMinutes.
        if(DateTime.Now.Subtract(CurrentGameState.GameStats.ShopsLastRestocked) > TimeSpan.FromMinutes(CurrentGameState.GameStats.RestockMinutes)){

            // This counts whole intervals passed. For example, 95 minutes with RestockMinutes 30
            // gives 3.
            int ShopsToRestock = (int)(DateTime.Now.Subtract(CurrentGameState.GameStats.ShopsLastRestocked).TotalMinutes / CurrentGameState.GameStats.RestockMinutes);
            CurrentGameState.GameStats.UpdateRestockTime(ShopsToRestock);
            Dictionary<string, Dictionary<Item.item, int>> CurrentGameStateShopsCopy = CurrentGameState.Shops;
            Dictionary<string, Dictionary<Item.item, int>> ShopsRestocked = new Dictionary<string, Dictionary<Item.item, int>>();
            foreach (KeyValuePair<string, Dictionary<Item.item, int>> PromoShops in CurrentGameStateShopsCopy)
            {

                if (CurrentGameState.ShopsSpecial.ContainsKey(PromoShops.Key))
                {

                    
                    // A shop's limited slot is emptied on every restock before a new special item
                    // may be drawn.
                    CurrentGameState.ShopsSpecial[PromoShops.Key].Clear();
                }


                Dictionary<Item.item, float[]> range = new Dictionary<Item.item, float[]>();
                float rangeBase = 0;
                if (CurrentGameState.ShopsSpecialRestock.ContainsKey(PromoShops.Key))
                {
                    foreach (KeyValuePair<Item.item, int> ListOfRestockSpecial in CurrentGameState.ShopsSpecialRestock[PromoShops.Key])
                    {
                        // Each special item gets a half-open interval along the running total of
                        // its weight. For example, weights A=2 and B=3 give A [0,2), B [2,5) and
                        // rangeBase 5.
                        range.Add(ListOfRestockSpecial.Key, new float[] { rangeBase, ListOfRestockSpecial.Value + rangeBase });
                        rangeBase += ListOfRestockSpecial.Value;

                    }
                }

                // GENERATE STOCK FOR SPECIAL ITEM
                float RandomValue = UnityEngine.Random.Range(0, rangeBase);
                // A roll of 3.1 lands in B. With no weights, rangeBase is 0 and a roll of 0
                // matches no interval. A roll exactly equal to rangeBase also matches none, so no
                // special item is added.
                Item.item ItemTemp = null;
                foreach (KeyValuePair<Item.item, float[]> SpecialItem in range)
                {
                    if (RandomValue >= SpecialItem.Value[0] && RandomValue < SpecialItem.Value[1])
                    {
                        ItemTemp = SpecialItem.Key;
                        break;
                    }
                }
                // ADD IT TO CURRENTGAMESTATE
                if (ItemTemp != null && CurrentGameState.ShopsSpecial.ContainsKey(PromoShops.Key))
                {
                    // The drawn item goes in with a count of 1, and only for shops that already
                    // have a ShopsSpecial entry.
                    CurrentGameState.ShopsSpecial[PromoShops.Key].Add(ItemTemp, 1);
                }


                Dictionary<Item.item, int> ShopRestocked = new Dictionary<Item.item, int>();
                // Restock is indexed without a key check, so every shop in Shops needs an entry or
                // a KeyNotFoundException is thrown.
                Dictionary<Item.item, int> ShopsToRestockDict = CurrentGameState.Restock[PromoShops.Key];
                foreach (KeyValuePair<Item.item, int> ShopInventory in PromoShops.Value)
                {
                    foreach (KeyValuePair<Item.item, int> RestockCheck in ShopsToRestockDict)
                    {
                        // Items are matched by Name, not by reference.
                        if(RestockCheck.Key.Name == ShopInventory.Key.Name)
                        {
                            
                            // Restocking only raises counts. With a current 2 and a target of 5
                            // the count becomes 5, while a current 7 stays 7. Items missing from
                            // the restock list are left alone, and restock items absent from the
                            // inventory are never added.
                            if(ShopInventory.Value >= Item.item.GetItemCountGeneral(ShopInventory.Key.Name, ShopsToRestockDict))
                            {
                                break;
                            }
                            

                            ShopRestocked.Add(ShopInventory.Key, Item.item.GetItemCountGeneral(ShopInventory.Key.Name, ShopsToRestockDict));
                            
                            break;
                        }
                    }
                }
                ShopsRestocked.Add(PromoShops.Key, ShopRestocked);
            }
            foreach (KeyValuePair<string, Dictionary<Item.item, int>> ShopRestocked in ShopsRestocked)
            {
                foreach (KeyValuePair<Item.item, int> ShopItem in ShopRestocked.Value)
                {
                    
                    // The collected targets overwrite the counts in the shared shop dictionaries.
                    CurrentGameState.Shops[ShopRestocked.Key][ShopItem.Key] = ShopItem.Value;


                }
            }
        }
    }
}
