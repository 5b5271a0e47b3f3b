/*
 * Pickup that adds ItemCount to the inventory item whose Name matches ItemName, then destroys
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemPickup : Interactable
{
    public string ItemName;
    public int ItemCount = 1;

    public string quest = "none";
    public int flagNumber;

    public int flagToFlip;

    protected override void Start()
    {
         base.Start();
        
    }

    public override void Interaction()
    {
        Item.item item = null;
        foreach(KeyValuePair<Item.item,int> Item in CurrentGameState.inventory){
            if(Item.Key.Name == ItemName){
                item = Item.Key;
                break;
            }
        }
        // If no inventory key matches, nothing is added, but the object is still destroyed, so the
        // pickup is used up either way.
        if(item != null){
        CurrentGameState.inventory[item] = CurrentGameState.inventory[item] + ItemCount;
        }
        
        Destroy(gameObject);
    }

}
