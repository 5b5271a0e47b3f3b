/*
 * One GameManager is kept across scenes: Awake keeps the first and destroys any later copy. Only
 * the kept one runs the body of Update, which looks up the fast-travel button by name while it is
 * missing and counts played time into CurrentGameState. The static helpers give or take items with
 * an on-screen notice, switch that button on or off, and give reusable items their uses back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public static GameObject FastTravelButton;

    public GameObject player;
    public PlayerPosition playerPosition;
    public GameObject DialogueManager;
    public bool Steam;

    float secondsPlayed;

    // parameters: "ItemName#count#ItemName#count..." as the Dialogue System passes them. A negative count takes items.
    public static void MultipleItemNotification(string parameters)
    {
        string[] param = GeneralFunctions.ParametersFunction(parameters);
        // Names and counts are read in pairs; an odd last entry has no count and is skipped.
        for (int i = 0; i + 1 < param.Length; i += 2)
        {
            string ItemName = param[i];
            // Int32.Parse throws on a count that is not a number, stopping the remaining pairs.
            int ItemNumber = Int32.Parse(param[i + 1]);
            if (Item.GetItemByName(ItemName) != null)
            {
                Item.item.AddItem(ItemName, ItemNumber);

                GameObject inventoryUpdater = Instantiate((GameObject)Resources.Load("Tools/NotificationText"));
                inventoryUpdater.GetComponent<TextMeshProUGUI>().text = ItemName + " x" + ItemNumber;
                inventoryUpdater.transform.SetParent(GameObject.Find("NotificationCanvas").transform, false);
            }
            else
            {
                Debug.Log("Item " + ItemName + " not found");
            }
        }
    }

    public static void EnableFastTravel()
    {
        if (FastTravelButton != null)
        {
            FastTravelButton.GetComponent<Button>().interactable = true;
        }
    }

    public static void DisableFastTravel()
    {
        if (FastTravelButton != null)
        {
            FastTravelButton.GetComponent<Button>().interactable = false;
        }
    }

    // reusable items (e.g. the Radio) get their uses back after a battle.
    public static void ResetUsesInventory()
    {
        foreach (Item.item item in CurrentGameState.inventory.Keys)
        {
            if (item.reusable)
            {
                item.ResetUses();
            }
        }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    void Update()
    {
        if (instance != this)
        {
            return;
        }
        if (FastTravelButton == null)
        {
            // GameObject.Find returns null until an active button of that name exists, so the
            // search repeats each frame.
            FastTravelButton = GameObject.Find("Button-FastTravel");
        }

        secondsPlayed += Time.deltaTime;
        if (secondsPlayed >= 1f)
        {
            CurrentGameState.TimePlayedInSeconds += (int)secondsPlayed;
            // Whole seconds move to the total and the fraction stays: 2.4 seconds adds 2 and
            // leaves 0.4.
            secondsPlayed -= (int)secondsPlayed;
        }
    }
}
