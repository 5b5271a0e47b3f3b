/*
 * On interaction, creates the ShopOpenMenu prefab under MenuHolderC, records ShopName as the last
 * shop opened, and hands it to every OpenMenu inside before triggering the menu's "up" animation.
 */
using UnityEngine;

public class ShopOpen : Interactable
{
    public string ShopName;

    public GameObject ManagerObjectBuy;
    public GameObject ManagerObjectSell;
    public override void Interaction()
    {
        
        GameObject NewMenu = (GameObject)Instantiate(Resources.Load("UI Prefabs/ShopOpenMenu"));
        NewMenu.name = "ShopOpenMenu";
        // Set the parent of the prefab.
        NewMenu.transform.SetParent(GameObject.Find("MenuHolderC").transform);

        CurrentGameState.GameStats.LastShopOpened = ShopName;
        foreach (OpenMenu Blarg in NewMenu.GetComponentsInChildren<OpenMenu>())
        {
            Debug.Log("Shop opening opening " + ShopName);
            Blarg.ShopName = ShopName;
        }

        NewMenu.GetComponent<Animator>().SetTrigger("up");

    }
}
