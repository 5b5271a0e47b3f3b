/*
 * Narrows the battle UI to a scripted tutorial, choosing its behaviour from the clone name of its
 * own GameObject (Tutorial1(Clone) to Tutorial6(Clone)). The stage methods Tutorial1, Tutorial2
 * and Tutorial3 disable buttons except the ones the lesson needs. The buttons left enabled get
 * listeners that set the Stage2, Stage3 or Exit bool on this object's Animator, so each click
 * advances the tutorial. For tutorials 3 and 4, the ability or item list is rebuilt with a single
 * Enslashen or Pebble button. Start replaces CombatBits with the object found by its clone name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CombatTutorialEvents : MonoBehaviour
{
    //Fire event based on the name of the tutorial you are in.
    public GameObject CombatBits;

    /// <summary>
    /// Maps each tutorial number to the only CombatBits button left clickable; any other object
    /// name changes nothing.
    /// </summary>
    public void Tutorial1()
    {
        if (this.gameObject.name == "Tutorial1(Clone)")
        {
            RemoveAllButSpecific("Scratch");
        }
        else if (this.gameObject.name == "Tutorial2(Clone)")
        {
            RemoveAllButSpecific("Pounce");
        }
        else if (this.gameObject.name == "Tutorial3(Clone)")
        {
            RemoveAllButSpecific("Mewgic");
        }
        else if (this.gameObject.name == "Tutorial4(Clone)")
        {
            RemoveAllButSpecific("Item");
        }
        else if (this.gameObject.name == "Tutorial5(Clone)")
        {
            RemoveAllButSpecific("Bite");
        }
        else if (this.gameObject.name == "Tutorial6(Clone)")
        {
            RemoveAllButSpecific("Run");
        }
    }

    /// <summary>
    /// Only buttons named "Target" in the current combat area stay clickable, and each one gets a
    /// listener that sets Exit. Any BackButton under CombatBits is deactivated.
    /// </summary>
    public void RemoveAllButTargets()
    {
        //Look at all target buttons and make them clickable. Everything else is made un-clickable.
        //ALSO - give trigger of if you click to the Target Button!
        foreach (Button button in CombatManager.CurrentCombatArea.GetComponentsInChildren<Button>())
        {
            if (button.gameObject.name == "Target")
            {
                button.interactable = true;
                button.onClick.AddListener(TutorialTriggerExit);
            }
            else
            {
                button.interactable = false;
            }
        }
        foreach(Button button in CombatBits.GetComponentsInChildren<Button>())
        {
            if(button.name == "BackButton")
            {
                button.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Buttons are matched by GameObject name; the match becomes clickable and sets Stage2 when
    /// clicked, and every other button is disabled.
    /// </summary>
    public void RemoveAllButSpecific(string specific)
    {
        Debug.Log(specific);
        //Look at all buttons. If the name of the button equals the specific, make it clickable. If not, make it un-clickable.
        //ALSO - give trigger of if you click to the Move Button!
        foreach (Button button in CombatBits.GetComponentsInChildren<Button>())
        {
            Debug.Log(button.name);
            if (button.gameObject.name == specific)
            {
                button.interactable = true;
                button.onClick.AddListener(TutorialTrigger2);
            }
            else
            {
                button.interactable = false;
            }
        }
    }

    /// <summary>
    /// Tutorials 1, 2, 5 and 6 go straight to target selection. Tutorial 3 replaces the ability
    /// list with a single Enslashen button, and tutorial 4 replaces the item list with a single
    /// Pebble button.
    /// </summary>
    public void Tutorial2()
    {
        if(this.gameObject.name == "Tutorial1(Clone)" || 
            this.gameObject.name == "Tutorial2(Clone)" ||
            this.gameObject.name == "Tutorial5(Clone)" ||
            this.gameObject.name == "Tutorial6(Clone)")
        {
            RemoveAllButTargets();
        }
        else if (this.gameObject.name == "Tutorial3(Clone)")
        {
            // Disables every CombatBits button first; the replacement button is created
            // afterwards, so this loop never touches it.
            foreach (Button button in CombatBits.GetComponentsInChildren<Button>())
            {

                button.interactable = false;

            }
            //GET RID OF ALL THE OTHER BUTTONS
            foreach (AbilityButton button in GameObject.Find("Content-BattleAbilities").GetComponentsInChildren<AbilityButton>())
            {
                Destroy(button.gameObject);
            }
                //Instantiate ENSLASHEN BUTTON
                Ability.ability newAbility = new Ability.Enslashen(CombatManager.initiativeTracker.Current);
                GameObject buttonObject = ((GameObject)Instantiate(Resources.Load("UI Prefabs/Button-AbilityInScrollBattle")));
                buttonObject.GetComponent<AbilityButton>().ability = newAbility;
                buttonObject.transform.SetParent(GameObject.Find("Content-BattleAbilities").transform, false);
                buttonObject.name = newAbility.name;
                // Fills the child labels: the name with two leading spaces, and the cost from
                // effortCost.
                foreach (Transform tran in buttonObject.transform)
                {
                    if (tran.name == "AbilityName")
                    {
                        tran.GetComponent<Text>().text = "  " + newAbility.name;
                    }
                    else if (tran.name == "AbilityCost")
                    {
                        tran.GetComponent<Text>().text = newAbility.effortCost.ToString();
                    }
                }
                // On click, BattleMenu.SelectTarget runs first and then TutorialTrigger3, in the
                // order they were added.
                buttonObject.GetComponent<Button>().onClick.AddListener(CombatBits.GetComponentInChildren<BattleMenu>().SelectTarget);
                buttonObject.GetComponent<Button>().onClick.AddListener(TutorialTrigger3);
            

        }
        else if (this.gameObject.name == "Tutorial4(Clone)")
        {
            foreach (Button button in CombatBits.GetComponentsInChildren<Button>())
            {

                button.interactable = false;

            }
            //Replace the loaded items into PEBBLE ONLY
            foreach (Transform tran in GameObject.Find("Content-BattleItems").GetComponentsInChildren<Transform>())
            {
                if (tran.name != "Content-BattleItems")
                {
                    Destroy(tran.gameObject);
                }
            }
            // Adds one Pebble, then searches the inventory for it; if several entries match, the
            // last one is kept.
            Item.item.AddItem("Pebble", 1);
            Item.item curItem = null;

            foreach (KeyValuePair<Item.item, int> entry in CurrentGameState.inventory)
            {
                if (entry.Key.Name == "Pebble")
                {
                    curItem = (Item.item)entry.Key;
                }
            }
            GameObject buttonObject = ((GameObject)Instantiate(Resources.Load("UI Prefabs/Button-ItemInScrollBattle")));
            buttonObject.GetComponent<AbilityButton>().ability = curItem.Ability;
            buttonObject.transform.SetParent(GameObject.Find("Content-BattleItems").transform, false);
            buttonObject.name = curItem.Name;
            Debug.Log("found the item");
            foreach (Transform tran in buttonObject.transform)
            {
                if (tran.name == "ItemName")
                {
                    tran.GetComponent<TextMeshProUGUI>().text = "  " + curItem.Name;
                }
                else if (tran.name == "ItemCount")
                {
                    // The count label is fixed at one, matching the single Pebble added above.
                    tran.GetComponent<TextMeshProUGUI>().text = "x 1";
                }
                else if (tran.name == "Image")
                {
                    // The icon is replaced only when a sprite with the item's name exists under
                    // Sprites/Items/Shop.
                    if (Resources.Load<Sprite>("Sprites/Items/Shop/" + curItem.Name) != null)
                    {
                        tran.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Items/Shop/" + curItem.Name);
                    }
                }
            }

            buttonObject.GetComponent<Button>().onClick.AddListener(CombatBits.GetComponentInChildren<BattleMenu>().SelectTarget);
            buttonObject.GetComponent<Button>().onClick.AddListener(TutorialTrigger3);
        }


    }

    /// <summary>
    /// After an ability or item is picked in tutorials 3 and 4, only target buttons remain
    /// clickable.
    /// </summary>
    public void Tutorial3()
    {
        if (this.gameObject.name == "Tutorial3(Clone)" || 
        this.gameObject.name == "Tutorial4(Clone)")
        {
            RemoveAllButTargets();
        }
    }

    /// <summary>
    /// Each trigger sets a bool on this object's Animator, which the button listeners use to move
    /// between stages.
    /// </summary>
    public void TutorialTriggerExit()
    {
        GetComponent<Animator>().SetBool("Exit", true);
    }

    public void TutorialTrigger2()
    {
        GetComponent<Animator>().SetBool("Stage2", true);
    }

    public void TutorialTrigger3()
    {
        GetComponent<Animator>().SetBool("Stage3", true);
    }

    public void DestroySelf()
    {
        Destroy(this.gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Overwrites any value assigned in the inspector with the object found by its clone name.
        CombatBits = GameObject.Find("CombatBits(Clone)");
    }
}
