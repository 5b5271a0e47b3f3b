/*
 * Runs the player's turn menu in a battle: it builds the action, mewgic and item buttons for the
 * current combatant, stores the chosen ability, item, defense and target in static fields, and
 * passes control to CombatManager when the turn is executed. ReceiveInfo copies both sides' object
 * lists and calls SetButtons to rebuild the menu. Clicking an ability button runs SelectTarget,
 * which calls PrepareTargets, MarkTarget and FlashBars in that order. CancelTarget undoes that
 * targeting and rebuilds the menu through ReceiveInfo. Static fields hold the shared state, so
 * static helpers such as PrepareTargets and ValidateTarget can read the pending choice and the
 * combatant lists without an instance.
 */
using static Ability;
using static StatusEffect;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets._2D;

public class BattleMenu : MonoBehaviour
{
    /// <summary>
    /// Animator holder for the item/mewgic panel; SwitchMenu fires its "ItemUp" trigger and
    /// SelectTarget fires "ItemDown".
    /// </summary>
    public GameObject ItemMewgic;
    public GameObject MewgicMenu;
    public GameObject ItemMenu;
    public GameObject MewgicButton;
    public GameObject ItemButton;
    public GameObject ScratchButton;
    public GameObject BiteButton;
    public GameObject PounceButton;
    public GameObject RunButton;
    public GameObject DodgeButton;
    public GameObject ParryButton;
    public GameObject GuardButton;
    public GameObject Cancel;
    public GameObject AbilityInfo;
    public GameObject HelpButton;
    public GameObject HelpContainer;
    public GameObject Critical;
    public GameObject CombatHints;
    /// <summary>
    /// Static copy of Critical, assigned in Start, so the object can be reached through the class
    /// without an instance; it stays null until some BattleMenu has run Start.
    /// </summary>
    public static GameObject CriticalFader;

    /// <summary>
    /// Holds the four fixed action buttons first, then the mewgic and item buttons created this
    /// turn; SetButtons clears and refills it.
    /// </summary>
    private List<GameObject> ActionButtons = new List<GameObject>();
    /// <summary>
    /// Filled in SetButtons with Dodge, Parry and Guard, in that order.
    /// </summary>
    private List<GameObject> DefenseButtons = new List<GameObject>();

    /// <summary>
    /// Holds "Item" or "Mewgic" as set by SwitchMenu and read by SwitchStock; while it is null or
    /// any other value, SwitchStock changes nothing.
    /// </summary>
    private string ItemOrMewgic;
    private static GameObject AutoButton;

    /// <summary>
    /// Static copies of the two sides so the static PrepareTargets can reach them; ReceiveInfo
    /// clears and refills both.
    /// </summary>
    private static List<GameObject> Players = new List<GameObject>();
    private static List<GameObject> Enemies = new List<GameObject>();

    /// <summary>
    /// The combatant whose turn is being chosen; SetButtons builds new ability objects bound to it,
    /// so it must be set before SetButtons runs.
    /// </summary>
    private static Combatant CurrentPlayer;
    /// <summary>
    /// Pending choices for this turn; SetButtons resets pendingAttack to Scratch and pendingDefense
    /// to "None", and SelectTarget overwrites pendingAttack with the clicked button's ability.
    /// </summary>
    public static Ability.ability pendingAttack;
    public static Combatant pendingTarget;
    public static Item.item pendingItem;
    public static string pendingDefense;

    /// <summary>
    /// Instance accessors over the static fields, so every BattleMenu instance reads and writes the
    /// same values.
    /// </summary>
    public Ability.ability PendingAttack 
        { get { return pendingAttack; } 
          set { pendingAttack  = value; } 
    }

    public string PendingDefense { get { return pendingDefense; } 
                              set { pendingDefense = value; } }

    public Item.item PendingItem { get { return pendingItem; } 
                             set { pendingItem = value; } }

    /// <summary>
    /// TargetObjects is filled by PrepareTargets with candidate objects; AllTargets is filled by
    /// MarkTarget with the combatants whose Target button was enabled, and FlashBars cycles through
    /// AllTargets.
    /// </summary>
    private static List<GameObject> TargetObjects = new List<GameObject>();
    private static List<Combatant> AllTargets = new List<Combatant>();
    private static List<GameObject> TargetButtons= new List<GameObject>();
    /// <summary>
    /// Set by ReceiveInfo to true when the restored last attack is not an item ability and to false
    /// when it is; FindOptions reads it to decide whether to fall back to Scratch.
    /// </summary>
    bool found;
    /// <summary>
    /// Index into the filtered enemy or ally list that FlashBars highlights next; Execute and
    /// CancelTarget reset it to 0.
    /// </summary>
    int currentTarget = 0;
    /// <summary>
    /// Gate for FlashBars: while false, a call scheduled earlier with Invoke does nothing when it
    /// fires.
    /// </summary>
    bool currentlyTargeting = false;
    /// <summary>
    /// Entry point for a new turn: records the current combatant, copies both lists, rebuilds the
    /// buttons, then restores the combatant's last attack as the pending one.
    /// </summary>
    public void ReceiveInfo(Combatant currentPlayer, List<GameObject> players, List<GameObject> enemies)
    {
        Debug.Log("receive info called");
        CurrentPlayer = currentPlayer;

        // Clearing first keeps repeated calls, such as the one from CancelTarget, from adding the
        // same objects twice.
        Players.Clear();
        foreach (GameObject player in players)
        {
            Players.Add(player);
        }

        Enemies.Clear();
        foreach (GameObject enemy in enemies)
        {
            Enemies.Add(enemy);
        }
        // SetButtons resets pendingAttack to a new Scratch, so restoring LastAttack has to happen
        // after this call or it would be overwritten.
        this.SetButtons();

        //reset to last ability used
        if (CurrentPlayer.LastAttack != null) 
        {
            // An item ability is flagged as not found because it has to be matched to an inventory
            // button later; any other ability counts as found straight away.
            pendingAttack = CurrentPlayer.LastAttack;

            if (pendingAttack is Ability.item)
            {
                found = false;
            }
            else
            {
                found = true;
            }
        }
        
        // Both branches make the Mewgic and Item buttons interactable, which undoes the disable
        // that SwitchMenu applied to one of them.
        if (CurrentPlayer.LastAttack is Ability.item)
        {
            this.MewgicButton.GetComponent<Button>().interactable = true;
            this.ItemButton.GetComponent<Button>().interactable = true;
        }
        else
        {
            this.MewgicButton.GetComponent<Button>().interactable = true;
            this.ItemButton.GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// Click handler for the three defense buttons: it stores the clicked button's GameObject name
    /// as pendingDefense and disables the other two, so only one defense can be picked in a turn.
    /// </summary>
    public void Defense()
    {
        // The selected object is the button just clicked, and its name must be exactly "Parry",
        // "Dodge" or "Guard" to disable the others; any other name is still stored, but no button
        // changes.
        pendingDefense = EventSystem.current.currentSelectedGameObject.name;
        if (pendingDefense == "Parry")
        {
            //disable dodge and guard
            this.DodgeButton.GetComponent<Button>().interactable = false;
            this.GuardButton.GetComponent<Button>().interactable = false;
        }
        else if(pendingDefense == "Dodge")
        {
            //disable parry and guard
            this.ParryButton.GetComponent<Button>().interactable = false;
            this.GuardButton.GetComponent<Button>().interactable = false;
        }
        else if(pendingDefense == "Guard")
        {
            //disable dodge and parry
            this.DodgeButton.GetComponent<Button>().interactable = false;
            this.ParryButton.GetComponent<Button>().interactable = false;
            // Guard also shows the word "GUARD" over each player-side combatant in Players.
            foreach(GameObject p in Players)
            {
                p.GetComponent<Combatant>().DisplayWord(p.GetComponent<Combatant>(), "GUARD");
            }
        }
    }

    /// <summary>
    /// Shows one stock list and hides the other by scaling it to zero, which keeps both objects
    /// active in the scene.
    /// </summary>
    public void SwitchStock()
    {
        if(ItemOrMewgic == "Item")
        {
            this.ItemMenu.transform.localScale= new Vector3(1, 1, 1);
            this.MewgicMenu.transform.localScale= new Vector3(0, 0, 0);
        }
        else if(ItemOrMewgic == "Mewgic")
        {
            this.MewgicMenu.transform.localScale = new Vector3(1, 1, 1);
            this.ItemMenu.transform.localScale= new Vector3(0, 0, 0);
        }
    }
    /// <summary>
    /// Ends target selection before handing the turn to CombatManager, which is why
    /// currentlyTargeting drops to false first: a FlashBars call already queued by Invoke then
    /// returns without doing anything.
    /// </summary>
    public void Execute()
    {
        this.CombatHints.GetComponent<Animator>().SetBool("Active", false);
        currentlyTargeting = false;
        currentTarget = 0;

        // Every bar under every combatant on both sides stops flashing, because FlashBars may have
        // left any of them flashing.
        foreach(GameObject go in Players)
        {
            foreach(BarSizeManager bar in go.GetComponentsInChildren<BarSizeManager>())
            {
                Debug.Log(bar.gameObject.name);
                bar.gameObject.GetComponent<Animator>().SetBool("Flash", false);
            }
        }
        foreach (GameObject go in Enemies)
        {
            foreach (BarSizeManager bar in go.GetComponentsInChildren<BarSizeManager>())
            {
                Debug.Log(bar.gameObject.name);
                bar.gameObject.GetComponent<Animator>().SetBool("Flash", false);
            }
        }
        CombatManager.Execute();
    }
    /// <summary>
    /// Registered in Start on both the Mewgic and Item buttons: the clicked one is disabled and the
    /// other enabled, so the button for the list already chosen can't be pressed again.
    /// </summary>
    private void SwitchMenu()
    {
        if (EventSystem.current.currentSelectedGameObject.name == "Item")
        {
            this.ItemButton.GetComponent<Button>().interactable = false;
            this.MewgicButton.GetComponent<Button>().interactable = true;
            ItemOrMewgic = "Item";
            this.ItemMewgic.GetComponent<Animator>().SetTrigger("ItemUp");
        }
        else if (EventSystem.current.currentSelectedGameObject.name == "Mewgic")
        {
            this.ItemButton.GetComponent<Button>().interactable = true;
            this.MewgicButton.GetComponent<Button>().interactable = false;
            ItemOrMewgic = "Mewgic";
            this.ItemMewgic.GetComponent<Animator>().SetTrigger("ItemUp");
        }

    }
    /// <summary>
    /// Restores the pending attack and target from the current combatant's last turn. For an item
    /// attack, it looks for a button named after the last item used, and only when some inventory
    /// count is above zero. If nothing was found, the Scratch button's ability is used instead. It
    /// then picks a target from TargetObjects.
    /// </summary>
    private void FindOptions()  //set pending attack to last used
    {
        Debug.Log("find options called");
        foreach (GameObject actionButton in this.ActionButtons)
        {
            if (pendingAttack is Ability.item)
            {
                bool antyhingInInventory = false;
                // The scan stops at the first positive count; an empty inventory or one with every
                // count at 0 leaves the flag false.
                foreach(KeyValuePair<Item.item, int> pair in CurrentGameState.inventory)
                {
                    if(pair.Value > 0)
                    {
                        antyhingInInventory = true;
                        break;
                    }
                }
                if(antyhingInInventory == true)
                {
                    if (actionButton.name == CurrentPlayer.LastItemUsed.Name)
                    {
                        pendingAttack = CurrentPlayer.LastItemUsed.Ability;
                        pendingItem = CurrentPlayer.LastItemUsed;
                        found = true;
                    }
                }

            }
            else
            {
                if (pendingAttack.name == actionButton.GetComponent<AbilityButton>().ability.name)
                {
                }
            }
        }
        // Fallback when the last item could not be matched: the first action button named
        // "Scratch" supplies the pending ability.
        if(found == false)
        {
            foreach (GameObject actionButton in this.ActionButtons)
            {
                if (actionButton.name == "Scratch")
                {
                    pendingAttack = actionButton.GetComponent<AbilityButton>().ability;
                    break;
                }
            }
        }

        //now find the last defense, if any
        foreach (GameObject defenseButton in this.DefenseButtons)
        {
            if(defenseButton.name == pendingDefense)
            {
            }
        }

        //find last target
        if (CurrentPlayer.LastTarget == null)
        {
            // With no previous target, each living enemy in TargetObjects overwrites
            // pendingTarget, so the last one wins. Example: enemies A (Health 0), B (5), C (3)
            // give C.
            foreach(GameObject enemy in TargetObjects)
            {
                if (enemy.GetComponent<Combatant>().Health > 0 && enemy.GetComponent<Combatant>().faction == Combatant._faction.Enemy)
                {
                    pendingTarget = enemy.GetComponent<Combatant>();
                }
            }
        }
        else
        {
            // The last target is kept only if it is still in TargetObjects and has Health above 0;
            // otherwise the same last-living-enemy rule as above applies.
            bool stillTargetable = false;
            foreach (GameObject enemy in TargetObjects)
            {
                if (enemy.GetComponent<Combatant>() == CurrentPlayer.LastTarget)
                {
                    stillTargetable = true;
                }
            }
            if (CurrentPlayer.LastTarget.Health > 0 && stillTargetable == true)
            {
                foreach (GameObject enemy in TargetObjects)
                {
                    if (enemy.GetComponent<Combatant>() == CurrentPlayer.LastTarget)
                    {
                        pendingTarget = CurrentPlayer.LastTarget;
                    }
                }

            }
            else
            {
                foreach (GameObject enemy in TargetObjects)
                {
                    if (enemy.GetComponent<Combatant>().Health > 0 && enemy.GetComponent<Combatant>().faction == Combatant._faction.Enemy)
                    {
                        pendingTarget = enemy.GetComponent<Combatant>();
                    }

                }
            }
        }

    }
    /// <summary>
    /// Static check that corrects pendingTarget to the side the pending attack needs. A OneAlly
    /// move aimed at an enemy is moved to the last friendly object in TargetObjects, and a OneEnemy
    /// move aimed at a friendly is moved to the last enemy. Other target kinds are left alone, as
    /// is the case where no object of the right faction exists. pendingTarget must not be null
    /// here, and TargetObjects must already be filled by PrepareTargets.
    /// </summary>
    public static void ValidateTarget() //at execute, ensures thatthis is a valid target group,
    {                                   //need to set this before executing targets
        Debug.Log("validate targets called");
        if (pendingAttack.targets == targets.OneAlly)
        {
            if(pendingTarget.faction == Combatant._faction.Enemy)
            {
                foreach(GameObject go in TargetObjects)
                {
                    if(go.GetComponent<Combatant>().faction == Combatant._faction.Friendly)
                    {
                        pendingTarget = go.GetComponent<Combatant>();
                    }
                }
            }
        }
        else if(pendingAttack.targets == targets.OneEnemy)
        {
            if (pendingTarget.faction == Combatant._faction.Friendly)
            {
                foreach (GameObject go in TargetObjects)
                {
                    if (go.GetComponent<Combatant>().faction == Combatant._faction.Enemy)
                    {
                        pendingTarget = go.GetComponent<Combatant>();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds one battle button for each usable inventory item whose count is above 0 and which has
    /// an ability. Each button carries that ability, is named after the item, and calls
    /// SelectTarget when clicked.
    /// </summary>
    public void PopulateItems()
    {
        // Early check so that an empty inventory, or one with only zero counts, creates no buttons
        // at all.
        bool antyhingInInventory = false;
        foreach (KeyValuePair<Item.item, int> pair in CurrentGameState.inventory)
        {
            if (pair.Value > 0)
            {
                antyhingInInventory = true;
                break;
            }
        }
        if (antyhingInInventory == true)
        {
            foreach (var pair in CurrentGameState.inventory)
            {
                if (pair.Key is Item.item.Usable)
                {
                    if (pair.Value > 0 && pair.Key.Ability != null)
                    {
                        GameObject newItemButton;
                        // The prefab is loaded from a Resources folder and parented with
                        // worldPositionStays false, so it takes the layout of Content-BattleItems
                        // instead of keeping its world position.
                        newItemButton = (GameObject)Instantiate(Resources.Load("UI Prefabs/Button-ItemInScrollBattle"));
                        newItemButton.GetComponent<AbilityButton>().ability = pair.Key.Ability;
                        newItemButton.transform.SetParent(GameObject.Find("Content-BattleItems").transform, false);
                        newItemButton.name = pair.Key.Name;

                        //working on name
                        foreach (Transform child in newItemButton.transform)
                        {
                            if (child.name == "ItemName")
                            {
                                child.GetComponent<TextMeshProUGUI>().text = "  " + pair.Key.Name;
                            }
                            else if (child.name == "ItemCount")
                            {
                                child.GetComponent<TextMeshProUGUI>().text = "x" + (pair.Value).ToString();
                            }
                            else if(child.name == "Image")
                            {
                                // The shop sprite is used only when one exists under the item's
                                // name; otherwise the prefab's own image stays.
                                if(Resources.Load<Sprite>("Sprites/Items/Shop/" + pair.Key.Name) != null)
                                {
                                    child.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Items/Shop/" + pair.Key.Name);
                                }
                            }
                        }
                        // Listeners for buttons created here are added at creation, since Start
                        // only wires up the fixed buttons.
                        newItemButton.GetComponent<Button>().onClick.AddListener(SelectTarget);
                        this.ActionButtons.Add(newItemButton);
                    }
                }
            }
        }

    }
    /// <summary>
    /// Builds a button for each mewgic ability of the current combatant, in the order of its
    /// abilities list. The name label and the cost label, which shows effortCost, use legacy UI
    /// Text rather than TextMeshPro.
    /// </summary>
    public void PopulateAbilities()
    {
        // Pre-check so that a combatant with no mewgic abilities gets no buttons.
        bool hasMewgic = false;
        foreach (var pair in CurrentPlayer.abilities)
        {
            if (pair is mewgic)
            {
                hasMewgic = true;
                break;
            }
        }
        if (hasMewgic)
        {
            foreach (Ability.ability ab in CurrentPlayer.abilities)
            {
                if (ab is mewgic)
                {
                    GameObject newMewgicButton;
                    newMewgicButton = (GameObject)Instantiate(Resources.Load("UI Prefabs/Button-AbilityInScrollBattle"));
                    newMewgicButton.GetComponent<AbilityButton>().ability = ab;
                    // Parented under Content-BattleAbilities without keeping world position, so
                    // SetButtons can later find and destroy it as a child of that container.
                    newMewgicButton.transform.SetParent(GameObject.Find("Content-BattleAbilities").transform, false);
                    newMewgicButton.name = ab.name;

                    //working on name
                    foreach (Transform child in newMewgicButton.transform)
                    {
                        if (child.name == "AbilityName")
                        {
                            child.GetComponent<Text>().text = "  " + ab.name;
                        }
                        else if (child.name == "AbilityCost")
                        {
                            child.GetComponent<Text>().text = (ab.effortCost).ToString();
                        }

                    }
                    newMewgicButton.GetComponent<Button>().onClick.AddListener(SelectTarget);
                    this.ActionButtons.Add(newMewgicButton);
                }
            }
        }
    }
    /// <summary>
    /// Static; builds TargetObjects from the pending attack's target kind. Enemy moves get enemies
    /// that have no Down status and pass CombatManager.CheckCombatEventsCanTarget. Ally moves get
    /// every player object regardless of status. Any other kind gets enemies without Down plus
    /// every player. For enemy moves, objects named by the current combatant's NoTarget status
    /// effects are then removed, and the result is copied into CombatManager.TargetObjects.
    /// </summary>
    public static void PrepareTargets()  //prepare possible TargetObjects based on the ability the player clicked 
    {
        Debug.Log("prepare targets called");

        // Cleared first, so each call reflects only the ability chosen now.
        TargetObjects.Clear();
        if (pendingAttack.targets == targets.AllEnemy || pendingAttack.targets == targets.OneEnemy)
        {
            foreach (GameObject enemy in Enemies)
            {
                // SingleOrDefault returns a default pair with a null Key when no Down effect is
                // present, and throws if more than one entry matches.
                KeyValuePair<StatusEffect.statusEffect, int> currentStatus = enemy.GetComponent<Combatant>().StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down);
                statusEffect CurrentStatus = currentStatus.Key;
                // The name check goes through CombatManager, so an enemy without Down can still be
                // left out by combat events.
                if (currentStatus.Key == null && CombatManager.CheckCombatEventsCanTarget(enemy.GetComponentInChildren<Combatant>().Name))
                {
                    TargetObjects.Add(enemy);
                }
            }
        }
        else if (pendingAttack.targets == targets.AllAlly || pendingAttack.targets == targets.OneAlly)
        {
            foreach (GameObject player in Players)
            {
                Debug.Log(player.name);
                TargetObjects.Add(player);
            }
        }
        else
        {
            foreach (GameObject enemy in Enemies)
            {
                KeyValuePair<StatusEffect.statusEffect, int> currentStatus = enemy.GetComponent<Combatant>().StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down);
                statusEffect CurrentStatus = currentStatus.Key;
                if (currentStatus.Key == null)
                {
                    TargetObjects.Add(enemy);
                }

            }
            foreach (GameObject player in Players)
            {
                TargetObjects.Add(player);
            }
        }
        if (pendingAttack.targets == targets.AllEnemy || pendingAttack.targets == targets.OneEnemy)
        {
            foreach (var pair in CurrentPlayer.StatusEffects)
            {
                // Only enemy-targeting moves are filtered; ally and other moves keep every
                // candidate even under such a status.
                if (pair.Key.NoTarget)
                {
                    // Matches are gathered into a separate list first, because removing from
                    // TargetObjects while a foreach runs over it would throw.
                    List<GameObject> removeList = new List<GameObject>();
                    foreach (GameObject go in TargetObjects)
                    {
                        if (pair.Key.NoTarget == go)
                        {
                            removeList.Add(go);
                        }
                    }
                    foreach (GameObject go in removeList)
                    {
                        // Removes just the first occurrence of each match, then breaks before the
                        // enumerator is used again after the list changed.
                        foreach(GameObject g in TargetObjects)
                        {
                            if(g == go)
                            {
                                TargetObjects.Remove(g);
                                break;
                            }
                        }
                    }
                }
            }
        }

        // CombatManager keeps its own list, so it is refilled here with the same objects each time
        // the targets are recomputed.
        CombatManager.TargetObjects.Clear();
        foreach (GameObject go in TargetObjects)
        {
            Debug.Log("target option " + go.name);
            CombatManager.TargetObjects.Add(go);
        }
    }

    /// <summary>
    /// Zooms the camera out and enables the "Target" button under each candidate's "TargetCanvas"
    /// child when the faction fits the move. Enemy moves mark enemies, ally moves mark friendlies,
    /// and Self marks every object in TargetObjects. Each marked combatant goes into AllTargets.
    /// Target kinds outside these three branches enable no button.
    /// </summary>
    private static void MarkTarget() //enable the target buttons of characters that can be targeted
    {
        Debug.Log("Mark target called");
        AllTargets.Clear();

        //zoom out on targets
        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomIn", false);
        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomOut", true);

        foreach (GameObject go in TargetObjects)
        {
            Debug.Log("target option " + go.name);
        }
        foreach (GameObject character in TargetObjects)
        {
            Combatant target = character.GetComponent<Combatant>();
            Debug.Log("in mark target, checking for " + target.Name);
            if (target != null)
            {
                foreach (Transform childT in character.transform)
                {
                    if (childT.name == "TargetCanvas")
                    {
                        foreach (Transform child in childT.transform)
                        {
                            //if this target is an enemy and this move is on enemies
                            if (pendingAttack.targets == targets.AllEnemy || pendingAttack.targets == targets.OneEnemy)
                            {
                                if (target.faction == Combatant._faction.Enemy)
                                {
                                    if (child.name == "Target")
                                    {
                                        // The follow camera is pointed at the combat area for
                                        // enemy and Self moves, and at the players' midpoint for
                                        // ally moves, so the marked side is in view.
                                        GameObject.Find("MainCameraPlayerFollow").GetComponent<Camera2DFollow>().target = CombatManager.CurrentCombatArea.transform;
                                        child.GetComponent<Button>().interactable = true;
                                        AllTargets.Add(target);
                                        Debug.Log("Adding " + target.Name);
                                    }
                                }
                            }
                            //else if this target is an ally and this move is on allies
                            else if (pendingAttack.targets == targets.AllAlly || pendingAttack.targets == targets.OneAlly)
                            {
                                if (target.faction == Combatant._faction.Friendly)
                                {
                                    if (child.name == "Target")
                                    {
                                        GameObject.Find("MainCameraPlayerFollow").GetComponent<Camera2DFollow>().target = CombatManager.PlayerMidPoint.transform;
                                        child.GetComponent<Button>().interactable = true;
                                        AllTargets.Add(target);
                                        Debug.Log("Adding " + target.Name);
                                    }
                                }
                            }
                            //else if this move is on self
                            else if (pendingAttack.targets == targets.Self)
                            {
                                if (child.name == "Target")
                                {
                                    GameObject.Find("MainCameraPlayerFollow").GetComponent<Camera2DFollow>().target = CombatManager.CurrentCombatArea.transform;
                                    child.GetComponent<Button>().interactable = true;
                                    AllTargets.Add(target);
                                    Debug.Log("Adding " + target.Name);
                                }
                            }
                        }
                    }
                }
            }
        }
        foreach (var target in AllTargets)
        {
            Debug.Log("found target " + target.Name);
        }
    }
    /// <summary>
    /// Rebuilds the whole action menu for CurrentPlayer. Old dynamic buttons are destroyed, the
    /// pending choices are reset, and new Run, Scratch, Bite and Pounce abilities are bound to the
    /// fixed buttons. Mewgic and item buttons are added after them.
    /// </summary>
    public void SetButtons()
    {
        // GetComponentsInChildren on a Transform also returns the container itself, so the name
        // check keeps the container and destroys only what it holds. Destroy takes effect at the
        // end of the frame, so those objects still exist while the rest of this method runs.
        foreach (Transform child in GameObject.Find("Content-BattleAbilities").GetComponentsInChildren<Transform>())
        {
            if (child.name != "Content-BattleAbilities")
            {
                Destroy(child.gameObject);
            }
        }
        // Same cleanup for the item list container.
        foreach (Transform child in GameObject.Find("Content-BattleItems").GetComponentsInChildren<Transform>())
        {
            if (child.name != "Content-BattleItems")
            {
                Destroy(child.gameObject);
            }
        }
        // Defaults for a fresh menu: Scratch as the attack and the string "None" as the defense,
        // until the player or ReceiveInfo changes them.
        pendingAttack = new Scratch(CurrentPlayer);
        pendingDefense = "None";
        this.ActionButtons.Clear();
        TargetButtons.Clear();
        this.DefenseButtons.Add(this.DodgeButton);
        this.DefenseButtons.Add(this.ParryButton);
        this.DefenseButtons.Add(this.GuardButton);

        // New ability objects are created each time because they are bound to the current
        // combatant; the buttons' click listeners from Start stay as they are.
        this.RunButton.GetComponent<AbilityButton>().ability = new Run(CurrentPlayer);
        this.ScratchButton.GetComponent<AbilityButton>().ability = new Scratch(CurrentPlayer);
        this.BiteButton.GetComponent<AbilityButton>().ability = new Bite(CurrentPlayer);
        this.PounceButton.GetComponent<AbilityButton>().ability = new Pounce(CurrentPlayer);
        // The fixed buttons are added before the dynamic ones, so ActionButtons starts Scratch,
        // Bite, Pounce, Run.
        this.ActionButtons.Add(this.ScratchButton);
        this.ActionButtons.Add(this.BiteButton);
        this.ActionButtons.Add(this.PounceButton);
        this.ActionButtons.Add(this.RunButton);

        this.PopulateAbilities();
        this.PopulateItems();
    }
    /// <summary>
    /// Undoes target selection and goes back to the battle menu. It stops the queued FlashBars,
    /// reverses the panel animations, unmarks every candidate, stops bar flashing, zooms in, points
    /// the camera at the current combatant, and rebuilds the menu through ReceiveInfo.
    /// </summary>
    public void CancelTarget()
    {
        // Stops the 2.5-second FlashBars loop that single-target moves start; currentlyTargeting
        // is also cleared below.
        CancelInvoke("FlashBars");
        this.Cancel.GetComponent<Animator>().SetTrigger("out");
        this.AbilityInfo.transform.parent.GetComponent<Animator>().SetTrigger("in");
        GameObject.Find("Battle Menu").GetComponent<Animator>().SetTrigger("PlayerTurnUp");
        // This has to run before TargetObjects is cleared, since that list is the only record of
        // which arrows and Target buttons were turned on.
        foreach(GameObject target in TargetObjects)
        {
            foreach (Transform childT in target.transform)
            {
                //unmark this target
                if (childT.name == "TargetCanvas")
                {
                    foreach (Transform child in childT.transform)
                    {
                        if (child.name == "ArrowUp")
                        {
                            child.GetComponent<ArrowTurnOn>().TurnOn(false);
                        }
                        else if (child.name == "Target")
                        {
                            
                            child.GetComponent<Button>().interactable = false;
                        }
                    }
                }
            }
        }



        currentlyTargeting = false;
        currentTarget = 0;

        foreach (GameObject go in Enemies)
        {
            foreach (BarSizeManager bar in go.GetComponentsInChildren<BarSizeManager>())
            {
                bar.gameObject.GetComponent<Animator>().SetBool("Flash", false);
            }
        }
        foreach (GameObject go in Players)
        {
            foreach (BarSizeManager bar in go.GetComponentsInChildren<BarSizeManager>())
            {
                bar.gameObject.GetComponent<Animator>().SetBool("Flash", false);
            }
        }

        //Zoom back in
        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomIn", true);
        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomOut", false);

        //set camera follow to current player
        GameObject.Find("MainCameraPlayerFollow").GetComponent<Camera2DFollow>().target = CurrentPlayer.transform;


        //back to battle menu
        TargetObjects.Clear();
        // Both target lists are emptied here, so stale candidates can't be used by the next
        // selection.
        AllTargets.Clear();
        // Copies are passed because ReceiveInfo clears Players and Enemies before reading its
        // arguments; passing the static lists themselves would empty them before the copy loop and
        // leave both sides empty.
        List<GameObject> players = new List<GameObject>();
        List<GameObject> enemies = new List<GameObject>();
        foreach(GameObject go in Enemies)
        {
            enemies.Add(go);
        }
        foreach (GameObject go in Players)
        {
            players.Add(go);
        }

        ReceiveInfo(CurrentPlayer, players, enemies);
    }
    /// <summary>
    /// Highlights the current target for a single-target move, or every target for an All move, by
    /// turning on arrows and flashing bars. Animator "Speed" shows how strongly each bar would
    /// change. It then advances currentTarget with wraparound. One-target moves call it again every
    /// 2.5 seconds through Invoke, so the highlight cycles until Execute or CancelTarget. Target
    /// kinds other than the four enemy and ally ones do nothing.
    /// </summary>
    public void FlashBars()
    {
        Debug.Log("Flash bars called");
        if (this.currentlyTargeting)
        {
            int index = 0;
            // The non-short-circuit | on two bools evaluates both sides but gives the same result
            // as ||.
            if (pendingAttack.targets == targets.AllEnemy | pendingAttack.targets == targets.OneEnemy)
            {
                List<GameObject> justEnemies = new List<GameObject>();
                foreach (Combatant target in AllTargets)
                {
                    Debug.Log(target.Name);
                    // Only non-player combatants in AllTargets are cycled, so the indices below
                    // count enemies only.
                    if (target.player == false)
                    {
                        Debug.Log("found an enemy target in all targets");
                        justEnemies.Add(target.gameObject);
                    }
                }
                foreach (GameObject target in justEnemies)
                {
                    if (index == currentTarget | pendingAttack.targets == targets.AllEnemy)
                    {
                        foreach (ArrowTurnOn arrow in target.GetComponentsInChildren<ArrowTurnOn>())
                        {
                            arrow.TurnOn(true);
                        }

                        // Each resist value becomes 1 minus the matching weakness's resist.
                        // Example: a weakness of the attack's type with HPResist 0.25 gives 0.75,
                        // and the HP bar Speed becomes 3. With no matching weakness all three stay
                        // 0, so Speed is 0. If several weaknesses match, the last one wins.
                        double resistEX = 0;
                        double resistHP = 0;
                        double resistEP = 0;
                        foreach (Weakness weakness in target.GetComponent<Combatant>().Weaknesses)
                        {
                            if (weakness.Type == pendingAttack.type)
                            {
                                resistEX = 1 - weakness.EXResist;
                                resistHP = 1 - weakness.HPResist;
                                resistEP = 1 - weakness.EPResist;
                            }
                        }
                        foreach (BarSizeManager bar in target.GetComponentsInChildren<BarSizeManager>())
                        {
                            bar.gameObject.GetComponent<Animator>().SetBool("Flash", true);
                            if (bar.Type == "HP")
                            {
                                if (pendingAttack is Ability.item)
                                {
                                    // Item effects map their EffectStrength to a fixed Speed: None
                                    // 0, Poor 1, Good 2, High 3, Extreme 4. Any other value leaves
                                    // Speed as it was.
                                    if (Item.GetItemByName(pendingAttack.item).HP == Item.item.EffectStrength.None)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 0f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).HP == Item.item.EffectStrength.Poor)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 1f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).HP == Item.item.EffectStrength.Good)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 2f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).HP == Item.item.EffectStrength.High)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 3f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).HP == Item.item.EffectStrength.Extreme)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 4f);
                                    }
                                }
                                else
                                {
                                    bar.gameObject.GetComponent<Animator>().SetFloat("Speed", (float)resistHP * 4f);
                                }
                            }
                            else if (bar.Type == "EX")
                            {
                                if (pendingAttack is Ability.item)
                                {
                                    if (Item.GetItemByName(pendingAttack.item).EX == Item.item.EffectStrength.None)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 0f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).EX == Item.item.EffectStrength.Poor)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 1f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).EX == Item.item.EffectStrength.Good)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 2f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).EX == Item.item.EffectStrength.High)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 3f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).EX == Item.item.EffectStrength.Extreme)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 4f);
                                    }
                                }
                                else
                                {
                                    bar.gameObject.GetComponent<Animator>().SetFloat("Speed", (float)resistEX * 4f);
                                }
                            }
                        }
                        // Melee attacks also flash the attacker's own EP bar, at a speed taken
                        // from the target's EPResist.
                        if (pendingAttack is meleeAttack)
                        {
                            foreach (BarSizeManager bar in CurrentPlayer.gameObject.GetComponentsInChildren<BarSizeManager>())
                            {
                                if (bar.Type == "EP")
                                {
                                    bar.gameObject.GetComponent<Animator>().SetBool("Flash", true);
                                    bar.gameObject.GetComponent<Animator>().SetFloat("Speed", (float)resistEP * 4f);
                                }
                            }

                        }
                    }
                    else
                    {
                        // Targets that are not highlighted this tick have their arrows, their bar
                        // flashing and the attacker's EP flash turned off.
                        foreach (ArrowTurnOn arrow in target.GetComponentsInChildren<ArrowTurnOn>())
                        {
                            arrow.TurnOn(false);
                        }
                        foreach (BarSizeManager bar in target.GetComponentsInChildren<BarSizeManager>())
                        {
                            bar.gameObject.GetComponent<Animator>().SetBool("Flash", false);
                        }
                        foreach (BarSizeManager bar in CurrentPlayer.gameObject.GetComponentsInChildren<BarSizeManager>())
                        {
                            if (bar.Type == "EP")
                            {
                                bar.gameObject.GetComponent<Animator>().SetBool("Flash", false);
                            }
                        }
                    }
                    index++;
                }
                // Wraparound: with 3 enemies, index 2 goes back to 0 and index 0 goes to 1. With
                // no enemies, Count minus 1 is -1, so the index stays 0.
                if (currentTarget >= justEnemies.Count - 1)
                {
                    currentTarget = 0;
                }
                else
                {
                    currentTarget++;
                }
                justEnemies.Clear();
                // Only OneEnemy reschedules; AllEnemy highlights everyone once, since there is
                // nothing to cycle through.
                if (pendingAttack.targets == targets.OneEnemy)
                {
                    this.Invoke("FlashBars", 2.5f);
                }
            }
            else if (pendingAttack.targets == targets.AllAlly | pendingAttack.targets == targets.OneAlly)
            {
                // Same cycling as the enemy branch, but over player combatants. Ally bars shown
                // are HP and EP rather than HP and EX, and the attacker's EP bar is not flashed.
                List<GameObject> justPlayers = new List<GameObject>();
                foreach (Combatant target in AllTargets)
                {
                    if (target.player == true)
                    {
                        Debug.Log("found an player target in all targets");
                        justPlayers.Add(target.gameObject);
                    }
                }
                foreach (GameObject target in justPlayers)
                {
                    if (index == currentTarget | pendingAttack.targets == targets.AllAlly)
                    {
                        foreach (ArrowTurnOn arrow in target.GetComponentsInChildren<ArrowTurnOn>())
                        {
                            arrow.TurnOn(true);
                            Debug.Log("Targeting arrow on " + currentTarget);
                        }
                        // There is no weakness lookup here, so both values stay 0 and a non-item
                        // ability gives Speed 0 on ally bars; only items produce movement.
                        double resistEX = 0;
                        double resistHP = 0;
                        foreach (BarSizeManager bar in target.GetComponentsInChildren<BarSizeManager>())
                        {
                            bar.gameObject.GetComponent<Animator>().SetBool("Flash", true);
                            if (bar.Type == "HP")
                            {
                                if (pendingAttack is Ability.item)
                                {
                                    if (Item.GetItemByName(pendingAttack.item).HP == Item.item.EffectStrength.None)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 0f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).HP == Item.item.EffectStrength.Poor)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 1f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).HP == Item.item.EffectStrength.Good)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 2f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).HP == Item.item.EffectStrength.High)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 3f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).HP == Item.item.EffectStrength.Extreme)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 4f);
                                    }
                                }
                                else
                                {
                                    bar.gameObject.GetComponent<Animator>().SetFloat("Speed", (float)resistHP * 4f);
                                }
                            }
                            else if (bar.Type == "EP")
                            {
                                if (pendingAttack is Ability.item)
                                {
                                    if (Item.GetItemByName(pendingAttack.item).EP == Item.item.EffectStrength.None)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 0f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).EP == Item.item.EffectStrength.Poor)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 1f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).EP == Item.item.EffectStrength.Good)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 2f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).EP == Item.item.EffectStrength.High)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 3f);
                                    }
                                    else if (Item.GetItemByName(pendingAttack.item).EP == Item.item.EffectStrength.Extreme)
                                    {
                                        bar.gameObject.GetComponent<Animator>().SetFloat("Speed", 4f);
                                    }
                                }
                                else
                                {
                                    bar.gameObject.GetComponent<Animator>().SetFloat("Speed", (float)resistEX * 4f);
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (ArrowTurnOn arrow in target.GetComponentsInChildren<ArrowTurnOn>())
                        {
                            arrow.TurnOn(false);
                        }
                        foreach (BarSizeManager bar in target.GetComponentsInChildren<BarSizeManager>())
                        {
                            bar.gameObject.GetComponent<Animator>().SetBool("Flash", false);
                        }
                    }
                    index++;
                }
                // Same wraparound rule as for enemies, applied to the player list.
                if (currentTarget >= justPlayers.Count - 1)
                {
                    currentTarget = 0;
                }
                else
                {
                    currentTarget++;
                }
                justPlayers.Clear();
                if (pendingAttack.targets == targets.OneAlly)
                {
                    this.Invoke("FlashBars", 2.5f);
                }
            }
        }
    }
    /// <summary>
    /// Handler for every action, mewgic and item button. It takes the clicked button's ability as
    /// the pending attack and swaps the menu panels for the targeting view. For item abilities it
    /// finds the inventory entry whose Name equals the ability's name, and the last match wins. The
    /// order of the calls at the end matters: MarkTarget reads TargetObjects built by
    /// PrepareTargets, and FlashBars reads AllTargets built by MarkTarget.
    /// </summary>
    public void SelectTarget()
    {
        Debug.Log("select trarget called");
        pendingAttack = EventSystem.current.currentSelectedGameObject.GetComponent<AbilityButton>().ability;

        this.ItemMewgic.GetComponent<Animator>().SetTrigger("ItemDown");
        this.GetComponent<Animator>().SetTrigger("PlayerTurnDown");
        this.Cancel.GetComponent<Animator>().SetTrigger("in");
        this.AbilityInfo.transform.parent.GetComponent<Animator>().SetTrigger("out");
        // Set before FlashBars is called at the end, since FlashBars does nothing while this is
        // false.
        currentlyTargeting = true;

        this.AbilityInfo.GetComponent<AbilityInfoPanel>().UpdateAbility(pendingAttack);

        if (pendingAttack is Ability.item)
        {
            // pendingItem is only assigned for item abilities, so after a non-item choice it keeps
            // whatever value it had before.
            foreach(var item in CurrentGameState.inventory)
            {
                if(item.Key.Name == pendingAttack.name)
                {
                    pendingItem = item.Key;
                }
            }
        }

        PrepareTargets();
        MarkTarget();
        FlashBars();
    }
   
    /// <summary>
    /// Static lists keep their contents across BattleMenu instances, so they are cleared when the
    /// component starts. Start also publishes Critical through CriticalFader and adds click
    /// listeners to the fixed buttons; buttons created later get theirs when they are built.
    /// </summary>
    void Start()
    {
        TargetObjects.Clear();
        AllTargets.Clear();
        this.ActionButtons.Clear();
        
        CriticalFader = this.Critical;

        // Both toggle buttons share SwitchMenu, which tells them apart by the clicked object's
        // name.
        this.MewgicButton.GetComponent<Button>().onClick.AddListener(SwitchMenu);
        this.ItemButton.GetComponent<Button>().onClick.AddListener(SwitchMenu);

        this.ScratchButton.GetComponent<Button>().onClick.AddListener(SelectTarget);
        this.BiteButton.GetComponent<Button>().onClick.AddListener(SelectTarget);
        this.PounceButton.GetComponent<Button>().onClick.AddListener(SelectTarget);
        this.RunButton.GetComponent<Button>().onClick.AddListener(SelectTarget);

        // All three defense buttons share Defense, which likewise reads the clicked button's name.
        this.DodgeButton.GetComponent<Button>().onClick.AddListener(this.Defense);
        this.GuardButton.GetComponent<Button>().onClick.AddListener(this.Defense);
        this.ParryButton.GetComponent<Button>().onClick.AddListener(this.Defense);


    }
}
