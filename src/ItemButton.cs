/*
 * Resolves the item this button stands for from the object's name.
 */
using UnityEngine;
using UnityEngine.UI;
using static Item;

public class ItemButton : MonoBehaviour
{
    public item ButtonItem;

    void Start()
    {
        ButtonItem = GetItemByName(this.gameObject.name);
    }

}
