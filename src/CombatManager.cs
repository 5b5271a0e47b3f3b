/*
 * Turn-based battles run on static state shared by every method here. SetUp places the two party
 * bodies and the enemy bodies into fixed holders, builds their Combatant data, picks music and
 * copies any named combat event set; Run then sorts everyone by Speed into initiativeOrder and
 * starts the turn cycle. Each turn goes through nextCombatant, which advances the shared
 * initiativeTracker, skips downed combatants and fires start-of-turn events, while ShowMenu either
 * opens the player menu or lets selectAttack choose an enemy move and Execute applies the player's
 * choice. InsertEnemy and RemoveEnemy let enemies join or leave mid-fight and keep
 * EnemyPositionOccupied, TargetObjects and the initiative order in step. Once checkBattleState
 * leaves Ongoing, battleCleanUp branches to rewards, defeat or escape, and EndBattle with
 * EndBattleRoutine restores music, camera and the explore player and clears the battle lists.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using TMPro;
using FMODUnity;
using PixelCrushers.DialogueSystem;
using UnityStandardAssets._2D;

public class CombatManager : MonoBehaviour {

    /// <summary>
    /// First child of each occupied enemy holder, added by EnemySetUp and InsertEnemy;
    /// EndBattleRoutine destroys each entry when the battle closes.
    /// </summary>
    static List<GameObject> enemyObjects = new List<GameObject>();
    static List<GameObject> playerObjects = new List<GameObject>();
    static List<GameObject> Buttons = new List<GameObject>();
    /// <summary>
    /// Objects the battle menu may target; SetUp holds both enemy frames and the two party objects,
    /// while RefreshTargets rebuilds it from occupied enemy slots only.
    /// </summary>
    public static List<GameObject> TargetObjects = new List<GameObject>();

    public bool MoveOn { get { return moveOn; } set { moveOn = value; } }

    public static bool moveOn = false;

    /// <summary>
    /// Per-battle tally of reward item name to count, built in DisplayRewards for the rewards text
    /// and emptied in ClearBattleVariables.
    /// </summary>
    static Dictionary<string, int> itemRewards = new Dictionary<string, int>();

    public static selectAttack enemyAttack;

    /// <summary>
    /// Set by StatusCheck when a status effect forces a target, and reset to null at the start of
    /// each nextCombatant call.
    /// </summary>
    public static Combatant pendingTarget;
    public static Ability.ability pendingAttack;

    /// <summary>
    /// Written by Execute and ShowMenu just before UseAttack, so CheckCombatEventsEndOfTurn can
    /// match events against the move and targets of the turn that just ended.
    /// </summary>
    public static Ability.ability lastAttack;
    public static List<Combatant> lastTargets = new List<Combatant>();

    public static Item.item pendingItem;

    static Combatant target;

    /// <summary>
    /// Emptied at the end of every battle by ClearBattleVariables.
    /// </summary>
    public static Dictionary<CombatantFull.combatantFull, int> abilityOrbs = new Dictionary<CombatantFull.combatantFull, int>();

    public static List<string> BattleOutputs = new List<string>();

    public static List<GameObject> BattleOutputsObjects = new List<GameObject>();

    public static List<Combatant> party = new List<Combatant>();
    public static List<Combatant> enemies = new List<Combatant>();

    /// <summary>
    /// Party and enemies sorted by current Speed, highest first; rebuilt by Run and again by
    /// InsertEnemy whenever an enemy joins.
    /// </summary>
    public static List<Combatant> initiativeOrder = new List<Combatant>();

    /// <summary>
    /// Enumerator over initiativeOrder whose Current is the combatant acting now; nextCombatant
    /// advances it and wraps it back to the start at the end of a round.
    /// </summary>
    public static IEnumerator<Combatant> initiativeTracker;

    /// <summary>
    /// Event path of the exploration music, saved in SetUp before battle music starts and given to
    /// the new MusicPlayer in EndBattleRoutine.
    /// </summary>
    static string LevelMusic;

    static string nextAction;

    public string NextAction
    {
        get { return nextAction; }
        set { nextAction = value; }
    }

    /// <summary>
    /// Object whose Animator and TurnCycle component drive the turn sequence; Run sets its Next
    /// trigger and nextCombatant sets Status or Skip.
    /// </summary>
    public static GameObject TurnCycle;

    public static bool ToDialogue = false;

    /// <summary>
    /// When true, SetUp and EnemySetUp mirror holder positions across the x axis; when false,
    /// enemies are turned by negating the CombatantContainer x scale instead.
    /// </summary>
    public static bool toFlip = false;

    /// <summary>
    /// When false, SetUp makes the Run button non-interactive for this battle.
    /// </summary>
    public static bool CanRun = true;

    /// <summary>
    /// Reset to false in SetUp; while true and both sides still have living members,
    /// checkBattleState reports Running.
    /// </summary>
    public static bool running = false;
    public static bool RestoreEnemies = false;

    /// <summary>
    /// One flag per enemy holder; index 0, 1 and 2 match EnemyPosition, LevelAdjust and the holder
    /// names EnemyHolder-1 to EnemyHolder-3.
    /// </summary>
    private static bool[] EnemyPositionOccupied = new bool[3];

    /// <summary>
    /// Base level per enemy slot, passed to ReturnEnemy; under Adaptive difficulty EnemySetUp and
    /// InsertEnemy rewrite it against the player's level before use.
    /// </summary>
    public static int[] LevelAdjust = new int[3];

    public static bool HoldNext = false;

    public static bool StanceChanging = false;

    public static bool MusicParameter = false;
    public static string MusicParameterName = "";
    public static float MusicParameterValue = 0.0f;
    public static float MusicParameterInterval = 0.1f;

    /// <summary>
    /// Set in SetUp before EnemySetUp runs, because the difficulty scaling reads its level.
    /// </summary>
    static Combatant PlayerCombatant;
    static Combatant SidekickCombatant;

    static GameObject PlayerObject;
    static GameObject SidekickObject;
    public static GameObject PlayerPosition;
    public static GameObject SidekickPosition;
    /// <summary>
    /// Enemy holders; each holder's first child carries the Combatant, Animator and UI canvases
    /// that the enemy body is parented into.
    /// </summary>
    public static GameObject[] EnemyPosition;

    /// <summary>
    /// Quest entry strings applied by SetQuestsAndActive, each in the form name#entry#state.
    /// </summary>
    public static string[] QuestEntryOnWin;
    public static string QuestOnWin;

    public static BattleReward battleReward;
    public static GameObject CurrentCombatArea;
    public static GameObject EnemyField;
    public static GameObject SetActiveOnWin;

    public static int PlayerLevelAdjust;

    public static GameObject DestroySpecificOnWin;

    /// <summary>
    /// When true, EndBattle runs SetQuestsAndActive after a successful escape as well as after
    /// victory.
    /// </summary>
    public static bool RunCountsAsWin = false;

    static GameObject player;

    public static GameObject MainCameraContainerObject;
    public static GameObject MainCameraPlayerFollowObject;

    public static bool SaveOnWin;

    public static GameObject PlayerMidPoint;

    /// <summary>
    /// When true, a won battle leaves the explore player at the combat player's position instead of
    /// at the combat area's position.
    /// </summary>
    public static bool KeepPlayerInHolder = false;

    /// <summary>
    /// Turn counters raised in nextCombatant; TotalRounds counts every turn taken and PlayerRounds
    /// only party turns, and both feed the round-based event triggers.
    /// </summary>
    public static int TotalRounds = 0;
    public static int PlayerRounds = 0;

    /// <summary>
    /// Name of the event set to load in SetUp; an empty string means the battle has no combat
    /// events.
    /// </summary>
    public static string CombatEvents = "";
    /// <summary>
    /// Per-battle copy of the event set built in SetUp; null when no set was named, and every event
    /// check returns early in that case.
    /// </summary>
    public static CombatEvents CurrentCombatEvents;

    public static bool ConversationOnWin = false;
    public static bool KeepExtraEnemyPositions = false;

    /// <summary>
    /// Running totals read by getReward to build battleReward; ClearBattleVariables zeroes them
    /// after each battle.
    /// </summary>
    public static int EnemyExpCount = 0;
    public static int EnemyShiniesCount = 0;
    public static List<string> EnemyLootCount = new List<string>();

    /// <summary>
    /// Result of checkBattleState; Ongoing lets turns continue and the other three send
    /// nextCombatant into battleCleanUp.
    /// </summary>
    private enum BattleState
    {
        Ongoing,
        Defeat,
        Victory,
        Running

    }

    public static void UpdateOutputs(string NewOutput) {
        if (CurrentGameState.mode == "combat") {
        }
    }

    /// <summary>
    /// Adds an enemy mid-battle into the first free holder, builds its Combatant at the slot's
    /// level and re-sorts initiative without changing whose turn it is.
    /// </summary>
    public static void InsertEnemy(GameObject EnemyObject) {

        // find an empty spot to put the new enemy
        bool EmployEnemy = true;

        int EnemyPosSpot = 0;

        // Slot 0 is taken whenever it is free; otherwise the first free of 1 and 2. With flags
        // [true, false, true] the enemy goes to slot 1; with all three true the object is
        // destroyed and nothing else happens.
        if (EnemyPositionOccupied[0] == true) {
            if (EnemyPositionOccupied[1] == false) {
                EnemyPosSpot = 1;
            }
            else if (EnemyPositionOccupied[2] == false) {
                EnemyPosSpot = 2;
            }
            else {
                Debug.Log("couldn't find somewhere to put the combatant");

                EmployEnemy = false;
                Destroy(EnemyObject);

            }
        }


                
        if (EmployEnemy == true) { // destroy whatever is in the position and get ready to put the new combatant in

            // Removes the first transform parented directly under CombatantContainer, which is the
            // previous enemy body left in this holder.
            foreach (Transform child in EnemyPosition[EnemyPosSpot].GetComponentsInChildren<Transform>()) {
                if (child.parent.name == "CombatantContainer") {
                    GameObject BeingDestroyed = child.gameObject;
                    Destroy(BeingDestroyed);
                    break;
                }
            }

            

            // lets the difficulty setting work on this newly added enemy

            if (CurrentGameState.GameStats.Difficulty == "Classic") { //  if classic, they don't level up at all, they are what they are
            }
            else if (CurrentGameState.GameStats.Difficulty == "Adaptive") { // adaptive lets you level up but only halfway
                // Worked example: base level 4 against player level 10 becomes 4 + (10 - 4) / 2 =
                // 7, with integer division; a base of 12 becomes 10.
                if (LevelAdjust[EnemyPosSpot] >= PlayerCombatant.level) { // if already above player level, keep it there
                    LevelAdjust[EnemyPosSpot] = PlayerCombatant.level;
                }
                else { // if at or below player, adjust to halfway point
                    LevelAdjust[EnemyPosSpot] = LevelAdjust[EnemyPosSpot] + ((PlayerCombatant.level - LevelAdjust[EnemyPosSpot])/2);
                }
            }

            // The holder frame's Combatant produces the enemy data from the body's GameObject name
            // and the slot level; the remaining lines overwrite identity and refill the pools.
            Combatant NewEnemy = EnemyPosition[EnemyPosSpot].transform.GetChild(0).gameObject.GetComponent<Combatant>().ReturnEnemy(EnemyObject.gameObject.name, LevelAdjust[EnemyPosSpot]);
            NewEnemy.Name = EnemyObject.gameObject.name;
            // Id is the slot index, so it matches EnemyPositionOccupied and LevelAdjust.
            NewEnemy.Id = EnemyPosSpot;
            NewEnemy.Player = false;
            // New enemies always start at full health and effort whatever ReturnEnemy produced.
            NewEnemy.Health = NewEnemy.MaxHealth;
            NewEnemy.Effort = NewEnemy.MaxEffort;

            enemies.Add(NewEnemy);

            // IsDefeated is cleared first so a holder reused after an earlier defeat shows the new
            // enemy standing before Summon plays.
            EnemyPosition[EnemyPosSpot].transform.GetChild(0).GetComponent<Animator>().SetBool("IsDefeated", false);

            EnemyPosition[EnemyPosSpot].transform.GetChild(0).GetComponent<Animator>().SetTrigger("Summon");



            EnemyObject.gameObject.GetComponent<Animator>().SetBool("isWalk", false);

            EnemyObject.gameObject.GetComponent<Animator>().SetBool("Combat", true);

            

            // Wandering and contact components are switched off so the body stays put once it sits
            // in the holder.
            if (EnemyObject.gameObject.GetComponent<PlayerMobility>() != null) {
                EnemyObject.gameObject.GetComponent<PlayerMobility>().enabled = false;
            }

            if (EnemyObject.gameObject.GetComponent<HitPlayer>() != null) {
                EnemyObject.gameObject.GetComponent<HitPlayer>().enabled = false;
            }

            // The collider becomes a trigger so the body no longer pushes against other physics
            // objects.
            EnemyObject.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;

            EnemyObject.transform.localScale = new Vector3(1, 1, 1);

            // Turns on the health and target canvases of this holder so the new enemy's bars and
            // target arrow can be seen.
            foreach (Transform child in EnemyPosition[EnemyPosSpot].GetComponentsInChildren<Transform>()) {

                if (child.name == "HealthCanvas" || child.name == "TargetCanvas") {
                    child.gameObject.GetComponent<Canvas>().enabled = true;
                }

            }

            // Reparents the body into CombatantContainer and resets the holder's bars and level
            // text to the new enemy's values.
            foreach (Transform child in EnemyPosition[EnemyPosSpot].GetComponentsInChildren<Transform>()) {

                if (child.name == "CombatantContainer") {
                    EnemyObject.transform.SetParent(child, false);
                }

                if (child.name == "ExposureBar") {

                    child.localScale = new Vector3(1, 1, 1);
                    child.GetComponent<BarSizeManager>().ChangeSize(NewEnemy.Exposure);

                }

                if (child.name == "HealthBar") {

                    child.localScale = new Vector3(1, 1, 1);
                    child.GetComponent<BarSizeManager>().ChangeSize((NewEnemy.Health / NewEnemy.MaxHealth));

                }

                if (child.name == "LevelPanel") {

                    child.localScale = new Vector3(1, 1, 1);

                    foreach (Transform grandchild in child) {
                        if (grandchild.name == "LevelText") {
                            grandchild.GetComponent<TextMeshProUGUI>().text = NewEnemy.level.ToString();
                        }
                    }

                    
                }

                if (child.name == "Target") {
                    // The target button starts non-interactive, the same state UnMarkTargets
                    // leaves on the other holders.
                    child.GetComponent<Button>().interactable = false;
                }
            }

            // After reparenting with worldPositionStays false, zeroing the local position centres
            // the body in its container.
            EnemyObject.transform.localPosition = new Vector3(0f, 0f, 0f);

            // make sure combat animations are made right

            EnemyPosition[EnemyPosSpot].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("IsEnemy", true);




            // add enemy to targets

            TargetObjects.Add(EnemyPosition[EnemyPosSpot].transform.GetChild(0).gameObject);
            enemyObjects.Add(EnemyPosition[EnemyPosSpot].transform.GetChild(0).gameObject);


            // flag the position as now occupied

            EnemyPositionOccupied[EnemyPosSpot] = true;

            // put the combatant in the initiative tracker

            // now we need to resort the speed

            Combatant CurrentCombatant = initiativeTracker.Current;

            // initiativeOrder changes, so the old enumerator cannot be reused; the combatant
            // acting now was captured just above so its place can be found again after sorting.
            initiativeOrder.Clear();

            initiativeTracker.Dispose();

            // OrderByDescending is stable, so ties keep party-then-enemy order: Speeds Nugget 7,
            // Sausage 5, new enemy 7 give Nugget, enemy, Sausage.
            initiativeOrder = party.Concat(enemies).OrderByDescending(c => { return c.StatsCurrent[c.getStat(Combatant._stat.Speed)]; }).ToList();

            // The fresh enumerator starts before the first element; the loop below steps it until
            // Current is the captured combatant, which requires that combatant to be in party or
            // enemies.
            initiativeTracker = initiativeOrder.GetEnumerator();


            // now we need to move the enumerator to the combatant whose turn it currently is

            while (initiativeTracker.Current != CurrentCombatant) {
                initiativeTracker.MoveNext();
            }

        }

        

        }

    /// <summary>
    /// Rebuilds TargetObjects from the occupied enemy slots and hands the current combatant, party
    /// objects and targets to the battle menu.
    /// </summary>
    public static void RefreshTargets() {
        Debug.Log("Refresh targets is called");

        TargetObjects.Clear();

        List<GameObject> CombatList = new List<GameObject>();

        // Slots are checked in index order, so targets always appear as slot 0, 1, 2 among those
        // occupied.
        for(int x = 0; x < EnemyPositionOccupied.Length; x ++) {
            if (EnemyPositionOccupied[x] == true) {
                TargetObjects.Add(EnemyPosition[x].transform.GetChild(0).gameObject);
                CombatList.Add(EnemyPosition[x].transform.GetChild(0).gameObject);
                Debug.Log("adding " + EnemyPosition[x].transform.GetChild(0).gameObject.name);
            }
        }

        foreach(GameObject item in TargetObjects) {
            Debug.Log(item.name);
        }

        // The battle menu receives the updated lists each time this runs, so it must follow any
        // change to EnemyPositionOccupied.
        GameObject.Find("Battle Menu").GetComponent<BattleMenu>().ReceiveInfo(initiativeTracker.Current, playerObjects, TargetObjects);

    }



    /// <summary>
    /// Frees the slot of a defeated enemy, fires enemy-down events, refreshes targets and drops the
    /// enemy's Combatant from enemies.
    /// </summary>
    public static void RemoveEnemy(GameObject CombatantObject) {

        // flag the position as now free

        if (CombatantObject.transform.parent.name == "EnemyHolder-1") {
            EnemyPositionOccupied[0] = false;
        }
        else if (CombatantObject.transform.parent.name == "EnemyHolder-2") {
            EnemyPositionOccupied[1] = false;
        }
        else if (CombatantObject.transform.parent.name == "EnemyHolder-3") {
            EnemyPositionOccupied[2] = false;
        }

        // Events run while the enemy is still in enemies, so OnEnemyDefeat triggers can still find
        // it by name with zero health.
        CheckCombatEventsEnemyDown();

        RefreshTargets();
        

        Debug.Log("Removing the enemy from the party");


        // Removal comes last, after the events and target refresh above have used the full list.
        enemies.Remove(CombatantObject.GetComponentInChildren<Combatant>());

    }

    /// <summary>
    /// Resets the explore player's sprites and sends the battle to its victory, defeat or escape
    /// ending according to checkBattleState.
    /// </summary>
    public static void battleCleanUp() {



        // change player pics back to normal

        foreach (Animator optimus in GameManager.instance.player.GetComponentsInChildren<Animator>()) {
            // Animators on the explore player named cat-full and face go back to idle and default
            // expressions.
            if (optimus.gameObject.name == "cat-full") {
                optimus.SetTrigger("idle");
            }
            else if (optimus.gameObject.name == "face") {
                optimus.SetTrigger("default");
            }
        }

        // checkBattleState tests Victory before Defeat, so a round in which both sides fall counts
        // as a win.
        if (checkBattleState() == BattleState.Victory) {
            UpdateOutputs("Victory!");

            // An area that started its fight from a dialogue trigger has the trigger and its
            // circle collider turned off, so it does not start the encounter again.
            if (CurrentCombatArea.GetComponent<DialogueInteract>() != null) {
                if (CurrentCombatArea.GetComponent<DialogueInteract>().OnTrigger == true) {
                    CurrentCombatArea.GetComponent<DialogueInteract>().OnTrigger = false;

                    if (CurrentCombatArea.GetComponent<CircleCollider2D>() != null) {
                        CurrentCombatArea.GetComponent<CircleCollider2D>().enabled = false;
                    }

                }
            }
            

            // Victory music is spawned only when the battle did not run on a music parameter; the
            // battle type picks the prefab, and ordinary battles pick by time of day.
            if (MusicParameter == false) {
                if (CurrentCombatArea.GetComponent<CombatStarter>().BattleType == "MiniBoss") {
                    Instantiate(Resources.Load("Tools/VictoryMusicMiniBoss"));
                }
                else if (CurrentCombatArea.GetComponent<CombatStarter>().BattleType == "Boss") {
                    Instantiate(Resources.Load("Tools/VictoryMusicBoss"));
                }
                else { 
                    if (CurrentGameState.TimeOfDay == "Day") {
                        Instantiate(Resources.Load("Tools/VictoryMusic"));
                    }
                    else {
                        Instantiate(Resources.Load("Tools/VictoryMusicNight"));
                    }
                }
            }
            
            // Health is saved before getReward builds battleReward, and DisplayRewards reads
            // battleReward, so these three calls must stay in this order.
            ClearBattleHealth();
            getReward();
            DisplayRewards();

        }
        else if (checkBattleState() == BattleState.Defeat) {
            UpdateOutputs("Defeated...");
            // Defeat restores the party, resets scene changes and saves before the defeat screen
            // starts.
            Defeated();
        }

        else if (checkBattleState() == BattleState.Running) {

            // An escape disables a dialogue trigger the same way a victory does, then saves
            // current health and starts the run fade.
            if (CurrentCombatArea.GetComponent<DialogueInteract>() != null) {
                if (CurrentCombatArea.GetComponent<DialogueInteract>().OnTrigger == true) {
                    CurrentCombatArea.GetComponent<DialogueInteract>().OnTrigger = false;

                    if (CurrentCombatArea.GetComponent<CircleCollider2D>() != null) {
                        CurrentCombatArea.GetComponent<CircleCollider2D>().enabled = false;
                    }

                }
            }
            

            ClearBattleHealth();
            UpdateOutputs("Ran away!");
            Running();
        }


    }

    /// <summary>
    /// Plays the run fade, shows minimaps and game hints again, marks the area's scene change and
    /// returns the game to explore mode.
    /// </summary>
    public static void Running() {

        GameObject.Find("DefeatFader").GetComponent<Animator>().SetTrigger("run");

        MinimapController[] MinimapControllers = FindObjectsOfType<MinimapController>();

        foreach(MinimapController item in MinimapControllers) {
            item.GetComponent<MinimapController>().TemporaryHide(false);
        }

        GameHintManager[] GameHints = FindObjectsOfType<GameHintManager>();

        foreach(GameHintManager item in GameHints) {
            item.GetComponent<GameHintManager>().TemporaryDisable(false);
        }

        // An empty TempChangesID means the area records no temporary scene change.
        if (CurrentCombatArea.GetComponent<CombatStarter>().TempChangesID != "") {
            CurrentGameState.TempGeneralChangesScene[CurrentCombatArea.GetComponent<CombatStarter>().TempChangesID] = true;
        }

        CurrentGameState.mode = "explore";

    }

    /// <summary>
    /// Handles a lost battle: the party is healed to full in saved data, battle state is cleared,
    /// temporary scene changes are reset and the game is saved.
    /// </summary>
    public static void Defeated() {

        // Matches battle Combatants to saved combatants by Name; a party member with no saved
        // entry of the same name is left unchanged.
        foreach(Combatant partyMember in party) {

            foreach(CombatantFull.combatantFull combatantFull in CurrentGameState.combatants) {

                if (partyMember.Name == combatantFull.Name) {
                    combatantFull.Health = partyMember.MaxHealth;
                    combatantFull.Effort = partyMember.MaxEffort;
                    combatantFull.statusEffects.Clear();
                }

            }

        }

        // save coordinates

        CurrentGameState.currentScene = SceneManager.GetActiveScene().name;

        // The return exit becomes the last exit used, so the reloaded scene places the player
        // where they last entered.
        CurrentGameState.PairedExit = CurrentGameState.LastExit;

        ClearBattleVariables();

        // Keeps every key but sets each value to false, undoing all temporary scene changes made
        // since the last reset.
        Dictionary<string, bool> NewTempMap = new Dictionary<string, bool>();

        foreach (KeyValuePair<string, bool> entry in CurrentGameState.TempGeneralChangesScene) {
            NewTempMap.Add(entry.Key, false);
        }

        CurrentGameState.TempGeneralChangesScene.Clear();
        CurrentGameState.TempGeneralChangesScene = NewTempMap;

        // Gives movement control back to the explore player before the defeat canvas plays.
        GeneralFunctions.PlayerCatMove(true);


        foreach (LightHelmet light in player.GetComponentsInChildren<LightHelmet>()) {
            light.SwitchLight(true);
        }

        // The camera leaves combat view: zoom out on, zoom in and combat camera off.
        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomOut", true);
        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomIn", false);
        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("CombatCamera", false);

        GameObject.Find("DefeatCanvas").GetComponent<Animator>().SetTrigger("Start");

        // Saves after the health reset and scene change reset, so the saved state is the restored
        // one.
        GameState.SaveGame("");

    }

    /// <summary>
    /// Grants and shows battle rewards: experience for each living party member, currency, and each
    /// reward item that matches an inventory entry.
    /// </summary>
    public static void DisplayRewards() {

        // Marks the area's temporary scene change as done, as the escape path does.
        if (CurrentCombatArea.GetComponent<CombatStarter>().TempChangesID != "") {
            CurrentGameState.TempGeneralChangesScene[CurrentCombatArea.GetComponent<CombatStarter>().TempChangesID] = true;
        }

        foreach (Combatant partyMember in party) {

            foreach (CombatantFull.combatantFull combatantFull in CurrentGameState.combatants) {

                if (partyMember.Name == combatantFull.Name) {

                    // A party member with zero health gets 0 experience; a living one gets the
                    // full battleReward.experience and its saved combatant is handed to the
                    // counter.
                    if (partyMember.Health > 0) {
                        GameObject.Find(partyMember.Name + "ExperienceNumber").GetComponent<ExperienceCounter>().player = combatantFull;
                        GameObject.Find(partyMember.Name + "ExperienceNumber").GetComponent<ExperienceCounter>().Experience = battleReward.experience;
                    }
                    else {
                        GameObject.Find(partyMember.Name + "ExperienceNumber").GetComponent<ExperienceCounter>().Experience = 0;
                    }

                }

            }
        }

        // Currency goes straight into the saved total; the rewards text shows only this battle's
        // amount.
        CurrentGameState.shinies += battleReward.currency;

        GameObject.Find("ShiniesText").GetComponent<Text>().text = battleReward.currency.ToString();

        // display items, one by one

        bool BlockDuplicateDisplay = false;

        // Each reward name is granted only if an inventory entry with that exact Name exists;
        // names with no match give nothing and do not appear in the text.
        foreach (string rewardItem in battleReward.items) {

            foreach (KeyValuePair<Item.item, int> entry in CurrentGameState.inventory) {

                if (entry.Key.Name == rewardItem) {

                    // One unit is added per reward string; the break below stops the inventory
                    // scan after the first name match.
                    Item.item.AddItem(entry.Key.Name, 1);

                    // Counts repeats so duplicates show as one line: rewards Fish, Fish, Yarn
                    // become Fish x 2 and Yarn x 1.
                    foreach (KeyValuePair<string, int> counter in itemRewards) {

                        if (counter.Key == entry.Key.Name) {
                            BlockDuplicateDisplay = true;
                        }

                    }

                    if (BlockDuplicateDisplay == true) {
                        itemRewards[entry.Key.Name] += 1;
                    }

                    if (BlockDuplicateDisplay == false) {
                        itemRewards.Add(entry.Key.Name, 1);
                    }

                    BlockDuplicateDisplay = false;

                    break;
                    
                }

            }
        }
        // Each entry adds a newline, a space, the name, " x " and the count, so the text begins
        // with a line break.
        string displayString = "";
        foreach (KeyValuePair<string, int> entry in itemRewards) {
            displayString += "\n " + entry.Key + " x " + entry.Value;

        }

        // Slides the help panel in and disables the help button so it cannot reopen over the
        // rewards screen.
        GameObject.Find("Battle Menu").GetComponent<BattleMenu>().HelpContainer.GetComponent<Animator>().SetTrigger("in"); 

        GameObject.Find("ItemRewardText").GetComponent<Text>().text = displayString;
        GameObject.Find("RewardsCanvas").GetComponent<Animator>().SetTrigger("up");
        GameObject.Find("Battle Menu").GetComponent<BattleMenu>().HelpButton.GetComponent<Button>().enabled = false;

    }

    /// <summary>
    /// Copies battle health and effort back to the saved combatants and clears their saved status
    /// effects, raising any zero to 1 first.
    /// </summary>
    public static void ClearBattleHealth() {

        foreach (Combatant partyMember in party) {

            foreach (CombatantFull.combatantFull combatantFull in CurrentGameState.combatants) {

                if (partyMember.Name == combatantFull.Name) {
                    // A party member at 0 health or effort leaves with 1, so a won or fled battle
                    // never saves a member at zero.
                    if (partyMember.Health == 0) {
                        partyMember.Health = 1;
                    }
                    if (partyMember.Effort == 0) {
                        partyMember.Effort = 1;
                    }

                    combatantFull.Health = partyMember.Health;
                    combatantFull.Effort = partyMember.Effort;
                    combatantFull.statusEffects.Clear();
                }

            }

        }

    }

    /// <summary>
    /// Resets every per-battle list, counter and option, so the next SetUp starts from empty
    /// collections.
    /// </summary>
    public static void ClearBattleVariables() {

        EnemyExpCount = 0;
        EnemyShiniesCount = 0;
        EnemyLootCount.Clear();

        abilityOrbs.Clear();

        itemRewards.Clear();

        party.Clear();
        enemies.Clear();
        initiativeOrder.Clear();

        playerObjects.Clear();
        enemyObjects.Clear();

        Buttons.Clear();

        BattleOutputs.Clear();
        BattleOutputsObjects.Clear();

        TargetObjects.Clear();

        TotalRounds = 0;
        PlayerRounds = 0;

        CombatEvents = "";
        CurrentCombatEvents = null;

        RunCountsAsWin = false;
        QuestOnWin = "";

        MusicParameter = false;
        MusicParameterName = "";
        MusicParameterValue = 0.0f;

        KeepPlayerInHolder = false;

        // Resets the per-battle item use tracking kept in the inventory.
        GameManager.ResetUsesInventory();

    }

    /// <summary>
    /// Writes party health and effort back to saved data and keeps only status effects flagged
    /// PostBattle, replacing the saved effect set.
    /// </summary>
    public static void ClearBattleStatus() {
        foreach (Combatant partyMember in party) {
            foreach (CombatantFull.CatSave combatantFull in CurrentGameState.combatants) {

                if (partyMember.Name == combatantFull.Name) {

                    combatantFull.Health = partyMember.Health;
                    combatantFull.Effort = partyMember.Effort;

                    // Refreshes the character panel with the active explore combatant after each
                    // saved value changes.
                    GameObject.Find("CharacterPanel").GetComponent<CharacterStats>().PopulateStats(GeneralFunctions.GetActiveExploreCombatant());

                    // Effects without PostBattle are dropped: a party member holding two effects
                    // where only one has PostBattle saves just that one, with its remaining value.
                    Dictionary<StatusEffect.statusEffect, int> persistEffects = new Dictionary<StatusEffect.statusEffect, int>();
                    foreach (KeyValuePair<StatusEffect.statusEffect, int> statusEffect2 in partyMember.StatusEffects) {
                        if (statusEffect2.Key.PostBattle) {
                            persistEffects.Add(statusEffect2.Key, statusEffect2.Value);
                        }
                    }

                    combatantFull.statusEffects = persistEffects;
                }
            }
        }
    }

    /// <summary>
    /// Bound to the Continue button: the first press while experience counters are running finishes
    /// them; a press after that places the player, applies win results and ends the battle.
    /// </summary>
    public static void EndBattle() {

        if (GameObject.Find("Battle Menu") != null) {
            GameObject.Find("Battle Menu").GetComponent<BattleMenu>().HelpContainer.GetComponent<Animator>().SetTrigger("in");
        }

        GameObject[] gameObjects = FindObjectsOfType<GameObject>();

        bool CanEndBattle = true;

        // Any counter still counting blocks the end and is finished at once, so ending needs a
        // later press once all counters are done.
        foreach (GameObject cur_game_object in gameObjects) {
            if (cur_game_object.GetComponent<ExperienceCounter>() != null) {
                if (cur_game_object.GetComponent<ExperienceCounter>().StillCounting) {
                    CanEndBattle = false;


                    cur_game_object.GetComponent<ExperienceCounter>().EndCount();
                }
            }
        }

        // Runs only when no counter was still counting during this call.
        if (CanEndBattle == true) {
            
            if (checkBattleState() == BattleState.Victory) {
                if (GameObject.Find("RewardsCanvas") != null) {
                    GameObject.Find("RewardsCanvas").GetComponent<Animator>().SetTrigger("down");
                }


                // Level-up animations still playing are stopped by disabling their timeline and
                // setting Cancel on their Animator.
                if (GameObject.Find("LevelUpNugget(Clone)") != null) {
                    foreach (Animator child in GameObject.Find("LevelUpNugget(Clone)").GetComponentsInChildren<Animator>()) {
                        if (child.gameObject.name == "LevelUp") {
                            child.gameObject.GetComponent<PlayableDirector>().enabled = false;
                            child.SetBool("Cancel", true);
                        }
                    }
                }

                if (GameObject.Find("LevelUpSidekick(Clone)") != null) {
                    foreach (Animator child in GameObject.Find("LevelUpSidekick(Clone)").GetComponentsInChildren<Animator>()) {
                        if (child.gameObject.name == "LevelUp") {
                            child.gameObject.GetComponent<PlayableDirector>().enabled = false;
                            child.SetBool("Cancel", true);
                        }
                    }
                }



                // Z is forced to 0 in both cases so the explore player stays on the 2D plane.
                if (KeepPlayerInHolder == true) {
                    player.transform.position = new Vector3(PlayerObject.transform.position.x, PlayerObject.transform.position.y, 0);
                }
                else {
                    player.transform.position = new Vector3(CurrentCombatArea.transform.position.x, CurrentCombatArea.transform.position.y, 0);
                }
                                
                foreach (LightHelmet light in player.GetComponentsInChildren<LightHelmet>()) {
                    light.SwitchLight(true);
                }

                // Quest updates and the win-activated enemy field run only on victory here, and on
                // escape only when RunCountsAsWin is set.
                SetQuestsAndActive();
                
            }
            else if (checkBattleState() == BattleState.Running) {
                // An escape always returns the player to the combat area's position.
                player.transform.position = new Vector3(CurrentCombatArea.transform.position.x, CurrentCombatArea.transform.position.y, 0);
                foreach (LightHelmet light in player.GetComponentsInChildren<LightHelmet>()) {
                    light.SwitchLight(true);
                }
                if (RunCountsAsWin == true) {
                    SetQuestsAndActive();
                }
            }

            // Runs for every state once counters are done, restoring music, camera and objects.
            EndBattleRoutine();
        }
    }

    /// <summary>
    /// Applies quest entry states and the quest success configured for this battle; QuestEntryOnWin
    /// must not be null because its Length is read first.
    /// </summary>
    public static void SetQuestsAndActive() {
        int count = 0;

        if (QuestEntryOnWin.Length != 0) {
            foreach (string questName in QuestEntryOnWin) {
                // Each entry must split on '#' into exactly three parts: quest name, entry number
                // and state; for example Q#2#active gives Q, 2.0 and active.
                string[] stringArray = QuestEntryOnWin[count].Split(new char[] { '#' });
                string[] vals = new string[3];

                int count2 = 0;

                foreach (string stringElement in stringArray) {
                    vals[count2] = stringElement.Replace("#", "");

                    count2++;
                }

                // The entry number is parsed as a double; a middle part that is not a number
                // throws a FormatException.
                QuestLog.SetQuestEntryState(vals[0], double.Parse(vals[1]), vals[2]);


                

                count++;


                Debug.Log(vals[1] + " " + vals[2]);
            }
            // EnemyField is switched on only when at least one quest entry was applied.
            EnemyField.SetActive(true);

        }

        // An empty QuestOnWin skips the success state.
        if (QuestOnWin != "") {
            QuestLog.SetQuestState(QuestOnWin, QuestState.Success);
        }

    }

    /// <summary>
    /// Restores exploration: level music or the faded parameter, camera and player control, then
    /// destroys the battle bodies and applies the configured win actions.
    /// </summary>
    public static void EndBattleRoutine() {

        bool distinctQuest = true;
        

        // Without parameter-based music, a new MusicPlayer is created with LevelMusic saved in
        // SetUp; with it, the same music parameter is faded back to 0.
        if (MusicParameter == false) {
            GameObject tempMusicPlayerObject = (GameObject)Instantiate(Resources.Load("Tools/MusicPlayer"));

            if (CurrentCombatArea != null) {
                // The CombatStarter's transition object is destroyed only when a combat area is
                // still set.
                Destroy(CurrentCombatArea.GetComponent<CombatStarter>().Transition);
            }
            

            // Named MusicPlayer because SetUp and ParameterFader find the player by that exact
            // name.
            tempMusicPlayerObject.name = "MusicPlayer";
            tempMusicPlayerObject.GetComponent<StudioEventEmitter>().Event = LevelMusic;
        }
        else {
            ParameterFader(MusicParameterName, 0.0f, MusicParameterInterval, false);
        }

        ClearBattleVariables();
        ClearBattleStatus();

        GeneralFunctions.PlayerCatMove(true);

        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomOut", true);
        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomIn", false);
        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("CombatCamera", false);
        // The follow camera goes back to the explore player after tracking combatants during
        // turns.
        GameObject.Find("MainCameraPlayerFollow").GetComponent<Camera2DFollow>().target = player.transform;

        CurrentGameState.mode = "explore";

        // The combat player, sidekick and every enemy frame are destroyed; the explore player
        // stays.
        Destroy(PlayerObject);
        Destroy(SidekickObject);

        foreach (GameObject targetObject in enemyObjects) {
            Destroy(targetObject);
        }

        Debug.Log("setting active");

        // Optional win objects: one is activated and one destroyed when set by the combat area.
        if (SetActiveOnWin != null) {
            Debug.Log("setting active in if");
            SetActiveOnWin.SetActive(true);
        }

        if (DestroySpecificOnWin != null) {
            Destroy(DestroySpecificOnWin);
        }

        // SaveOnWin is read here whatever the battle result, since this routine runs for every
        // ending.
        if (SaveOnWin == true) {
            GameState.SaveGame("");
        }

        // distinctQuest is set to true above and never changed, so the combat area is destroyed on
        // every call.
        if (distinctQuest == true) {
            Destroy(CurrentCombatArea);
        }

    }

    /// <summary>
    /// Places the enemies found under the combat area's EnemyField into holders 0, 1, 2 in order,
    /// building each Combatant and turning each holder to face the party.
    /// </summary>
    public static void EnemySetUp(List<Transform> ListOfEnemies) {

        int count = 0;


        foreach (Transform child in ListOfEnemies) {

            // GetComponentsInChildren includes the field itself and deeper children, so only
            // transforms whose parent is the EnemyField are treated as enemies.
            if (child.parent.name == CurrentCombatArea.GetComponent<CombatStarter>().EnemyField.name) {

                Debug.Log("Level adjust was " + LevelAdjust[count]);

                if (CurrentGameState.GameStats.Difficulty == "Classic") { //  if classic, they don't level up at all, they are what they are
                    Debug.Log("Game difficulty is classic");
                }
                else if (CurrentGameState.GameStats.Difficulty == "Adaptive") { // adaptive lets you level up but only halfway
                    Debug.Log("Game difficulty is adaptive");
                    // Same rule as InsertEnemy: base 3 at player level 8 becomes 3 + 5 / 2 = 5;
                    // base 9 becomes 8.
                    if (LevelAdjust[count] >= PlayerCombatant.level) { // if already above player level, keep it there
                        LevelAdjust[count] = PlayerCombatant.level;
                        Debug.Log("Level adjust is " + LevelAdjust[count]);
                    }
                    else { // if at or below player, adjust to halfway point
                        LevelAdjust[count] = LevelAdjust[count] + ((PlayerCombatant.level - LevelAdjust[count])/2);
                        Debug.Log("Level adjust is " + LevelAdjust[count]);
                    }
                }

                // count is both the slot index and the number of enemies placed so far, so the
                // first enemy goes to holder 0.
                Combatant NewEnemy = EnemyPosition[count].transform.GetChild(0).gameObject.GetComponent<Combatant>().ReturnEnemy(child.gameObject.name, LevelAdjust[count]);
                Debug.Log("Enemy is level " + NewEnemy.level + " with HP of " + NewEnemy.MaxHealth);
                NewEnemy.Name = child.gameObject.name;
                NewEnemy.Id = count;
                NewEnemy.Player = false;
                NewEnemy.Health = NewEnemy.MaxHealth;
                NewEnemy.Effort = NewEnemy.MaxEffort;

                enemies.Add(NewEnemy);



                // Stops walking, switches the body's Animator into combat, and disables wandering
                // and contact components as in InsertEnemy.
                child.gameObject.GetComponent<Animator>().SetBool("isWalk", false);

                child.gameObject.GetComponent<Animator>().SetBool("Combat", true);

                if (child.gameObject.GetComponent<PlayerMobility>() != null) {
                    child.gameObject.GetComponent<PlayerMobility>().enabled = false;
                }

                if (child.gameObject.GetComponent<HitPlayer>() != null) {
                    child.gameObject.GetComponent<HitPlayer>().enabled = false;
                }

                child.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;

                child.localScale = new Vector3(1, 1, 1);

                // updates to make it all right and sorted

                foreach (Transform grandchild in EnemyPosition[count].transform.GetChild(0).GetComponentsInChildren<Transform>()) {

                    // Reparents the body into the holder's container and resets its bars and level
                    // text to the new enemy.
                    if (grandchild.name == "CombatantContainer") {
                        child.SetParent(grandchild, false);
                    }

                    if (grandchild.name == "ExposureBar") {

                        grandchild.localScale = new Vector3(1, 1, 1);

                    }

                    if (grandchild.name == "HealthBar") {

                        grandchild.localScale = new Vector3(1, 1, 1);
                        // Health bar size is Health divided by MaxHealth, set just after both were
                        // made equal.
                        grandchild.GetComponent<BarSizeManager>().ChangeSize((NewEnemy.Health / NewEnemy.MaxHealth));

                    }

                    if (grandchild.name == "LevelPanel") {

                        grandchild.localScale = new Vector3(1, 1, 1);

                        foreach (Transform greatgrandchild in grandchild) {
                            if (greatgrandchild.name == "LevelText") {
                                greatgrandchild.GetComponent<TextMeshProUGUI>().text = NewEnemy.level.ToString();
                            }
                        }


                    }
                }


                // hug the right stances

                child.transform.localPosition = new Vector3(0f, 0f, 0f);

                // this is where we fix the animator combat toggle

                EnemyPosition[count].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("IsEnemy", true);

                // turn animations around if flipped sprites zzz

                EnemyPosition[count].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("flipped", false);

                // With toFlip the holder is mirrored across x and flipped stays false; without it
                // the container's x scale is negated and flipped is set true.
                if (toFlip == true) {
                    EnemyPosition[count].transform.localPosition = new Vector3(-1 * EnemyPosition[count].transform.localPosition.x, EnemyPosition[count].transform.localPosition.y, EnemyPosition[count].transform.localPosition.z);
                }
                else {

                    foreach (Transform grandchild in EnemyPosition[count].gameObject.GetComponentsInChildren<Transform>()) {

                        if (grandchild.name == "CombatantContainer") {
                            grandchild.transform.localScale = new Vector3(grandchild.transform.localScale.x * -1, grandchild.transform.localScale.y, grandchild.transform.localScale.z);

                            break;
                        }
                    }

                    EnemyPosition[count].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("flipped", true);

                }


                // Both lists receive the holder's first child, not the enemy body, so targeting
                // and later destruction act on the frame.
                enemyObjects.Add(EnemyPosition[count].transform.GetChild(0).gameObject);
                TargetObjects.Add(EnemyPosition[count].transform.GetChild(0).gameObject);

                // Marking the slot occupied lets InsertEnemy and RefreshTargets see it.
                EnemyPositionOccupied[count] = true;

                count++;
            }
        }

        // After the loop, unused holders get the same enemy facing: one enemy turns holders 1 and
        // 2, two enemies turn holder 2, and three enemies skip both blocks.
        if (count == 1) {

            EnemyPosition[count].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("IsEnemy", true);

            // turn animations around if flipped sprites zzz

            EnemyPosition[count].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("flipped", false);

            if (toFlip == true) {
                EnemyPosition[count].transform.localPosition = new Vector3(-1 * EnemyPosition[count].transform.localPosition.x, EnemyPosition[count].transform.localPosition.y, EnemyPosition[count].transform.localPosition.z);
            }
            else {

                foreach (Transform grandchild in EnemyPosition[count].gameObject.GetComponentsInChildren<Transform>()) {

                    if (grandchild.name == "CombatantContainer") {
                        grandchild.transform.localScale = new Vector3(grandchild.transform.localScale.x * -1, grandchild.transform.localScale.y, grandchild.transform.localScale.z);

                        break;
                    }

                }

                EnemyPosition[count].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("flipped", true);

            }



            count++;


        }

        // Reached after the block above has moved count from 1 to 2, or directly when two enemies
        // were placed.
        if (count == 2) {

            EnemyPosition[count].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("IsEnemy", true);

            // turn animations around if flipped sprites zzz

            EnemyPosition[count].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("flipped", false);

            if (toFlip == true)
            {
                EnemyPosition[count].transform.localPosition = new Vector3(-1 * EnemyPosition[count].transform.localPosition.x, EnemyPosition[count].transform.localPosition.y, EnemyPosition[count].transform.localPosition.z);
            }
            else
            {

                foreach (Transform grandchild in EnemyPosition[count].gameObject.GetComponentsInChildren<Transform>()) {

                    if (grandchild.name == "CombatantContainer") {
                        grandchild.transform.localScale = new Vector3(grandchild.transform.localScale.x * -1, grandchild.transform.localScale.y, grandchild.transform.localScale.z);

                        break;
                    }

                }

                EnemyPosition[count].transform.GetChild(0).gameObject.GetComponent<Animator>().SetBool("flipped", true);

            }


        }

    }

    /// <summary>
    /// Passes the fade request to the MusicSingleton on the object named MusicPlayer; Up is true
    /// when SetUp fades in and false when EndBattleRoutine fades out.
    /// </summary>
    public static void ParameterFader(string Name, float Value, float Interval, bool Up) {
        GameObject.Find("MusicPlayer").GetComponent<MusicSingleton>().ChangeParameterFade(Name, Value, Interval, Up);
    }


    /// <summary>
    /// Starts a battle: switches camera and music, places and builds the party, equipment and
    /// enemies, wires the Continue and target buttons and loads the named event set; Run must
    /// follow to build initiative.
    /// </summary>
    public static void SetUp() {

        MainCameraContainerObject = GameObject.Find("MainCameraContainer");
        MainCameraPlayerFollowObject = GameObject.Find("MainCameraPlayerFollow");

        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomOut", false);
        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomIn", false);
        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("CombatCamera", true);

        // Only the Run button's interactable flag changes; running is reset to false further down
        // whatever CanRun is.
        if (CanRun == false) {
            GameObject.Find("Run").GetComponent<Button>().interactable = false;
        }

        // The exploration event is saved before battle music spawns so EndBattleRoutine can
        // restore it.
        if (MusicParameter == false) {

            LevelMusic = GameObject.Find("MusicPlayer").GetComponent<MusicSingleton>().original;

            if (CurrentCombatArea.GetComponent<CombatStarter>().BattleType == "MiniBoss") {
                Instantiate(Resources.Load("Tools/MinibossMusic"));
            }
            else if (CurrentCombatArea.GetComponent<CombatStarter>().BattleType == "Boss") {
                Instantiate(Resources.Load("Tools/BossMusic"));
            }
            else if (CurrentCombatArea.GetComponent<CombatStarter>().BattleType == "Yard") {
                Instantiate(Resources.Load("Tools/BattleMusicYard"));
            }
            else if (CurrentCombatArea.GetComponent<CombatStarter>().BattleType == "Bull Dozer") {
                Instantiate(Resources.Load("Tools/BossMusicBullDozer"));
            }
            else if (CurrentCombatArea.GetComponent<CombatStarter>().BattleType == "Jack Hammer") {
                Instantiate(Resources.Load("Tools/BossMusicJackHammer"));
            }
            else {
                Instantiate(Resources.Load("Tools/BattleMusic"));
            }
        }
        else {
            ParameterFader(MusicParameterName, MusicParameterValue, MusicParameterInterval, true);
        }

        // The explore player reference is kept for placement and lights when the battle ends.
        player = GameManager.instance.player;


        running = false;

        CurrentGameState.mode = "combat";

        // Both combat bodies must exist in the scene, since they are parented and used below
        // without null checks.
        PlayerObject = GameObject.Find("CombatPlayer");
        SidekickObject = GameObject.Find("CombatSidekick");


        PlayerObject.transform.SetParent(PlayerPosition.transform, false);
        PlayerObject.transform.localPosition = new Vector3(0f, 0f, 0f);

        SidekickObject.transform.SetParent(SidekickPosition.transform, false);
        SidekickObject.transform.localPosition = new Vector3(0f, 0f, 0f);


        PlayerObject.GetComponent<Animator>().SetBool("IsEnemy", false);
        SidekickObject.GetComponent<Animator>().SetBool("IsEnemy", false);

        PlayerObject.GetComponent<Animator>().SetBool("flipped", false);
        SidekickObject.GetComponent<Animator>().SetBool("flipped", false);

        // With toFlip, sprite direction and flipped are set and the party holders are mirrored
        // across x, matching the enemy mirroring in EnemySetUp.
        if (toFlip == true) {
            PlayerObject.GetComponentInChildren<PlayerSpritePicker>().iDirection = 1;
            PlayerObject.GetComponentInChildren<PlayerSpritePicker>().flipper(1);

            SidekickObject.GetComponentInChildren<PlayerSpritePicker>().iDirection = 1;
            SidekickObject.GetComponentInChildren<PlayerSpritePicker>().flipper(0);

            PlayerPosition.transform.localPosition = new Vector3(-1 * PlayerPosition.transform.localPosition.x, PlayerPosition.transform.localPosition.y, PlayerPosition.transform.localPosition.z);
            SidekickPosition.transform.localPosition = new Vector3(-1 * SidekickPosition.transform.localPosition.x, SidekickPosition.transform.localPosition.y, SidekickPosition.transform.localPosition.z);

            PlayerObject.GetComponent<Animator>().SetBool("flipped", true);
            SidekickObject.GetComponent<Animator>().SetBool("flipped", true);
        }

        // playerObjects feeds RefreshTargets, ResetExpressions and UnMarkTargets.
        playerObjects.Add(PlayerObject);
        playerObjects.Add(SidekickObject);

        // this is a midpoint between the position of the party which can be used for hit effect animations/ visuals

        PlayerMidPoint.transform.position = (PlayerPosition.transform.position + SidekickPosition.transform.position) * 0.5f;

        // PlayerCombatant is set here because EnemySetUp reads its level for difficulty scaling.
        PlayerObject.GetComponent<Combatant>().CreatePlayer("Nugget", PlayerLevelAdjust);
        PlayerCombatant = PlayerObject.GetComponent<Combatant>();

        // Equipment is applied after CreatePlayer and after PlayerObject is set, because headwear
        // placement finds the body by combatant Name.
        AttachEquipment(PlayerCombatant);

        SidekickObject.GetComponent<Combatant>().CreatePlayer("Sausage", PlayerLevelAdjust);
        SidekickCombatant = SidekickObject.GetComponent<Combatant>();

        AttachEquipment(SidekickCombatant);

        foreach (BarSizeManager bar in PlayerObject.gameObject.GetComponentsInChildren<BarSizeManager>()) {
            if (bar.gameObject.name == "HealthBar") {
                // The double cast keeps the fraction: 45 health of 60 gives a bar size of 0.75.
                bar.ChangeSize((double)PlayerCombatant.Health / PlayerCombatant.MaxHealth);
            }
            else if (bar.gameObject.name == "EffortBar") {
                bar.ChangeSize((double)PlayerCombatant.Effort / PlayerCombatant.MaxEffort);
            }
        }

        foreach (BarSizeManager bar in SidekickObject.gameObject.GetComponentsInChildren<BarSizeManager>()) {
            if (bar.gameObject.name == "HealthBar") {
                bar.ChangeSize((double)SidekickCombatant.Health / SidekickCombatant.MaxHealth);
            }
            else if (bar.gameObject.name == "EffortBar") {
                bar.ChangeSize((double)SidekickCombatant.Effort / SidekickCombatant.MaxEffort);
            }
        }


        // Buttons holds only these six, so StatusCheck and DisableButton can change only buttons
        // with these names.
        Buttons.Add(GameObject.Find("Scratch"));
        Buttons.Add(GameObject.Find("Bite"));
        Buttons.Add(GameObject.Find("Pounce"));
        Buttons.Add(GameObject.Find("Dodge"));
        Buttons.Add(GameObject.Find("Guard"));
        Buttons.Add(GameObject.Find("Parry"));

        SetActiveOnWin = CurrentCombatArea.GetComponent<CombatStarter>().SetActiveOnWin;

        // EndBattle is added as a listener each time SetUp runs.
        GameObject.Find("ContinueButton").GetComponent<Button>().onClick.AddListener(EndBattle);

        // Enemies are set up before the party is added to party, so enemies is filled first.
        EnemySetUp(CurrentCombatArea.GetComponent<CombatStarter>().EnemyField.GetComponentsInChildren<Transform>().ToList());


        party.Add(PlayerCombatant);
        party.Add(SidekickCombatant);


        TargetObjects.Add(PlayerObject);
        TargetObjects.Add(SidekickObject);

        // Every Target button in the combat area calls the battle menu's Execute when clicked and
        // starts non-interactive.
        foreach(Button btn in CurrentCombatArea.GetComponentsInChildren<Button>()) {
            if (btn.gameObject.name == "Target") {
                Debug.Log(btn.gameObject.transform.parent.transform.parent.transform.name);
                btn.onClick.AddListener(() => { GameObject.Find("Battle Menu").GetComponent<BattleMenu>().Execute();});
                btn.interactable = false;
            }
        }

        // Looks up the event set whose CombatEventsName matches CombatEvents; only the first match
        // is used.
        if (CombatEvents != ""){
            foreach (CombatEvents combatEvents in Resources.LoadAll("CombatEvents", typeof(CombatEvents))) {
                if (combatEvents != null) {

                    if (combatEvents.CombatEventsName == CombatEvents) {

                        // The set is rebuilt from clones so that flags changed during battle touch
                        // the copies and not the loaded resources.
                        CombatEvents newCombatEvents = new CombatEvents();

                        newCombatEvents.name = combatEvents.name;
                        newCombatEvents.CombatEventsName = combatEvents.CombatEventsName;

                        foreach (CombatEvent combatEvent in combatEvents.CombatEventsList) {
                            // Instantiate adds "(Clone)" to the name, so the original name is
                            // restored; ManuallyTriggeredByEvent compares against these names.
                            CombatEvent newCombatEvent = Instantiate(combatEvent);
                            newCombatEvent.name = combatEvent.name;
                            newCombatEvents.CombatEventsList.Add(newCombatEvent);
                        }

                        CurrentCombatEvents = newCombatEvents;

                        // The tutorial event set hides the combat hint canvas and help container
                        // for the whole battle.
                        if (CurrentCombatEvents.CombatEventsName == "Tutorial Events") {
                            GameObject.Find("CombatHintCanvas").SetActive(false);
                            GameObject.Find("HelpContainer").SetActive(false);
                        }

                        break;
                    }

                }
            }
        }

        // All target arrows start off and health and status displays are refreshed before the
        // first turn.
        UnMarkTargets();
        healthRefresh();

        GameObject.Find("Battle Menu").GetComponent<BattleMenu>().HelpButton.SetActive(true);
    }



    /// <summary>
    /// Builds initiative once the party and enemies exist and fires the turn cycle's Next trigger;
    /// the tracker starts before the first element.
    /// </summary>
    public static void Run() {

        Debug.Log("running combat");

        

        // Speed is read from StatsCurrent at sort time, so later speed changes do not reorder the
        // turns.
        initiativeOrder = party.Concat(enemies).OrderByDescending(c => { return c.StatsCurrent[c.getStat(Combatant._stat.Speed)]; }).ToList();

        initiativeTracker = initiativeOrder.GetEnumerator();

        TurnCycle.GetComponent<Animator>().SetTrigger("Next");

        Debug.Log("turncycle active");

    }

    /// <summary>
    /// AbilityCheck resets the six buttons and disables those the current combatant's status
    /// effects forbid; DefenseCheck does the same for Dodge, Guard and Parry.
    /// </summary>
    public static void StatusCheck(string type) {
        if (type == "AbilityCheck") {
            // reset everything
            foreach (GameObject button in Buttons) {
                button.GetComponent<Button>().interactable = true;
            }

            int count1 = 0;
            int count2 = 0;

            // A forcing effect picks the target and a random attack, runs the defense check and
            // stops scanning the rest of the effects.
            foreach (KeyValuePair<StatusEffect.statusEffect, int> effect in initiativeTracker.Current.StatusEffects) {
                if (effect.Key.MustTarget != null) {
                    pendingTarget = effect.Key.MustTarget;

                    // pick a move at random because if there's a forced target we don't want them to use a self buff
                    int ForcedMove = Random.Range(0, 3);
                    // Random.Range with int arguments excludes the upper bound, so ForcedMove is
                    // 0, 1 or 2 with equal chance.
                    if (ForcedMove == 0) {
                        pendingAttack = new Ability.Scratch(initiativeTracker.Current);
                    }
                    else if (ForcedMove == 1) {
                        pendingAttack = new Ability.Bite(initiativeTracker.Current);
                    }
                    else if (ForcedMove == 2) {
                        pendingAttack = new Ability.Pounce(initiativeTracker.Current);
                    }



                    // skip the rest of their turn
                    StatusCheck("DefenseCheck");
                    break;
                }
                else {
                    // count1 counts blocked attack flags and count2 all blocked flags, per effect:
                    // one effect blocking Scratch, Bite and Pounce gives count1 3 and disables
                    // Attack.
                    if (!effect.Key.CanScratch) {
                        DisableButton("Scratch");
                        count1 += 1;
                        count2 += 1;
                    }
                    if (!effect.Key.CanBite) {
                        DisableButton("Bite");
                        count1 += 1;
                        count2 += 1;
                    }
                    if (!effect.Key.CanParry) {
                        DisableButton("Pounce");
                        count1 += 1;
                        count2 += 1;
                    }
                    if (!effect.Key.CanMewgic) {
                        DisableButton("Mewgic");
                        count2 += 1;
                    }
                    if (!effect.Key.CanItem) {
                        DisableButton("Item");
                        count2 += 1;
                    }
                }
            }
            // Deactivate if all attacks aren't available
            if (count1 == 3) DisableButton("Attack");
            // Skip turn if no abilities are available
            if (count2 == 5) StatusCheck("DefenseCheck");
        }
        else if (type == "DefenseCheck") {
            // Defense buttons are enabled first, then each effect may disable Dodge, Guard or
            // Parry.
            foreach (GameObject button in Buttons) {
                button.GetComponent<Button>().interactable = true;
            }

            int count1 = 0;

            foreach (KeyValuePair<StatusEffect.statusEffect, int> effect in initiativeTracker.Current.StatusEffects) {
                if (!effect.Key.CanDodge) {
                    DisableButton("Dodge");
                }
                if (!effect.Key.CanGuard) {
                    DisableButton("Guard");
                }
                if (!effect.Key.CanParry) {
                    DisableButton("Parry");
                }
            }

            foreach (GameObject button in Buttons) {
                if ((button.name == "Dodge" || button.name == "Guard" || button.name == "Parry") && !button.GetComponent<Button>().interactable) {
                    count1 += 1;
                }
            }
        }
    }

    /// <summary>
    /// Matches only GameObjects held in Buttons and stops at the first with that name; a name with
    /// no match changes nothing.
    /// </summary>
    public static void DisableButton(string name) {
        foreach (GameObject button in Buttons) {
            if (button.name == name) {
                button.GetComponent<Button>().interactable = false;
                break;
            }
        }
    }

    /// <summary>
    /// Returns false when any active start-of-turn event names TargetName in RemoveTarget; with no
    /// event set every target is allowed.
    /// </summary>
    public static bool CheckCombatEventsCanTarget(string TargetName) {

        bool CanTarget = true;

        if (CurrentCombatEvents != null) {

            foreach (CombatEvent combatEvent in CurrentCombatEvents.CombatEventsList) {

                bool CombatEventFound = false;
                CombatEvent CurrentCombatEvent = null;

                if (combatEvent.OnEndOfTurn == false) {
                    // first see if we're sitting on the right event, see what type of trigger it is

                    if (combatEvent.All == true) {
                        // All needs both counters to match: OnTotalRound 3 with OnPlayerRound 2 is
                        // active only when TotalRounds is 3 and PlayerRounds is 2.
                        if (combatEvent.OnTotalRound == TotalRounds && combatEvent.OnPlayerRound == PlayerRounds) {
                            CombatEventFound = true;
                            CurrentCombatEvent = combatEvent;
                        }
                    }
                    else if (combatEvent.Any == true) {
                        // Any needs either the total round to match, or the player round to match
                        // while a party member is acting.
                        if (combatEvent.OnTotalRound == TotalRounds || (combatEvent.OnPlayerRound == PlayerRounds && initiativeTracker.Current.Player == true)) {
                            CombatEventFound = true;
                            CurrentCombatEvent = combatEvent;
                        }
                    }

                    // A named enemy found in enemies with zero or less health also activates the
                    // event.
                    if (combatEvent.OnEnemyDefeat != "") {
                        // loop through the enemy specific targets, mark if defeated

                        foreach (Combatant enemy in enemies) {
                            if (enemy.Name == combatEvent.OnEnemyDefeat) {
                                if (enemy.Health <= 0) {
                                    CombatEventFound = true;
                                    CurrentCombatEvent = combatEvent;
                                }
                            }
                        }
                    }

                    // A named enemy still alive activates the event as well.
                    if(combatEvent.IfEnemyPresent != "") {
                        foreach(Combatant enemy in enemies) {
                            if (enemy.Name == combatEvent.IfEnemyPresent) {
                                if (enemy.Health > 0) {
                                    CombatEventFound = true;
                                    CurrentCombatEvent = combatEvent;
                                    break;
                                }
                            }
                        }
                    }

                }

                // Only an active event can block; its RemoveTarget is compared to the given name
                // exactly.
                if (CombatEventFound == true) {
                    if (CurrentCombatEvent.RemoveTarget == TargetName) {
                        CanTarget = false;
                    }
                }
            }
        }

        return CanTarget;

    }

    /// <summary>
    /// Fires start-of-turn events whose OnEnemyDefeat enemy is now at zero health, spawning their
    /// object and defeating any enemy they name.
    /// </summary>
    public static void CheckCombatEventsEnemyDown() {

        if (CurrentCombatEvents != null) {
 
            foreach (CombatEvent combatEvent in CurrentCombatEvents.CombatEventsList) {

                bool CombatEventFound = false;
                CombatEvent CurrentCombatEvent = null;

                if (combatEvent.OnEndOfTurn == false) {
                    // first see if we're sitting on the right event, see what type of trigger it is

                    if (combatEvent.OnEnemyDefeat != "") {
                        // loop through the enemy specific targets, mark if defeated

                        foreach (Combatant enemy in enemies) {
                            if (enemy.Name == combatEvent.OnEnemyDefeat) {
                                if (enemy.Health <= 0) {
                                    CombatEventFound = true;
                                    CurrentCombatEvent = combatEvent;
                                }
                            }
                        }
                    }


                    if (CombatEventFound == true) {

                        Debug.Log("CombatEventFound " + CurrentCombatEvent.CombatEventName);

                        if (CurrentCombatEvent.InstantiateObject != "") {
                            Object.Instantiate(Resources.Load("CombatEvents/Objects/" + CurrentCombatEvent.InstantiateObject) as GameObject);
                        }
                        // Iterates over a copy of enemies so the loop is not broken if the list
                        // changes while enemies are defeated.
                        if (CurrentCombatEvent.DefeatEnemy != "") {
                            foreach (Combatant enemy in enemies.ToList()) {
                                if (enemy.Name == combatEvent.DefeatEnemy) {
                                    // Renaming to Defeated first stops this enemy matching any
                                    // later name-based trigger before its health is emptied.
                                    enemy.Name = "Defeated";
                                    enemy.ReduceHealth(enemy.MaxHealth);

                                }
                            }
                        }

                    }

                }

                
            }

        }

    }

    /// <summary>
    /// Fires a triggered end-of-turn event, spawns its object, advances the turn unless the event
    /// holds it, and arms events waiting on this one.
    /// </summary>
    public static void FireEndTurnEvent(CombatEvent CurrentCombatEvent) {

        

        // FireOnce events set CanTrigger false, so CheckCombatEventsEndOfTurn skips them from now
        // on.
        if (CurrentCombatEvent.FireOnce == true) {
            CurrentCombatEvent.CanTrigger = false;
        }

        Debug.Log("CombatEventFound " + CurrentCombatEvent.CombatEventName);

        if (CurrentCombatEvent.InstantiateObject != "") {
            Object.Instantiate(Resources.Load("CombatEvents/Objects/" + CurrentCombatEvent.InstantiateObject) as GameObject);

            // With HoldNextCombatant set, this method does not advance the turn; nextCombatant has
            // to be called again before the battle continues.
            if (CurrentCombatEvent.HoldNextCombatant == false) {
                nextCombatant();
            }

        }
        else {
            nextCombatant();
        }

        // Arms every event whose ManuallyTriggeredByEvent equals this event's name, so it fires at
        // a later end of turn.
        foreach (CombatEvent combatEvent in CurrentCombatEvents.CombatEventsList) {
            if (combatEvent.ManuallyTriggeredByEvent == CurrentCombatEvent.name) {
                combatEvent.ManualTriggerActivated = true;
            }
        }

    }

    /// <summary>
    /// Fires an event started by an enemy's exposure change; it can set an animation bool and spawn
    /// an object, but advances the turn only when it spawns one without holding.
    /// </summary>
    public static void FireEndTurnEventExposed(CombatEvent CurrentCombatEvent) {

        if (CurrentCombatEvent.FireOnce == true) {
            CurrentCombatEvent.CanTrigger = false;
        }

        foreach (CombatEvent combatEvent in CurrentCombatEvents.CombatEventsList) {
            if (combatEvent.ManuallyTriggeredByEvent == CurrentCombatEvent.name) {
                combatEvent.ManualTriggerActivated = true;
            }
        }

        // The bool is set only on animators placed directly under CombatantContainer in enemies
        // whose Name matches AnimationTargetName.
        if (CurrentCombatEvent.AnimationBoolName != "") {

            foreach (Combatant enemy in enemies) {
                if (enemy.Name == CurrentCombatEvent.AnimationTargetName) {
                    foreach(Animator anim in enemy.GetComponentsInChildren<Animator>()) {
                        if (anim.gameObject.transform.parent.name == "CombatantContainer") {
                            anim.SetBool(CurrentCombatEvent.AnimationBoolName, CurrentCombatEvent.AnimationBoolValue);
                        }
                    }
                    
                }
            }

            

        }

        Debug.Log("CombatEventFound " + CurrentCombatEvent.CombatEventName);

        // Without InstantiateObject no nextCombatant call happens here, unlike FireEndTurnEvent.
        if (CurrentCombatEvent.InstantiateObject != "") {
            Object.Instantiate(Resources.Load("CombatEvents/Objects/" + CurrentCombatEvent.InstantiateObject) as GameObject);

            if (CurrentCombatEvent.HoldNextCombatant == false) {
                nextCombatant();
            }

        }



    }

    /// <summary>
    /// Compares an enemy's exposure against each event: exactly 1.0 fires OnEnemyExposed events and
    /// any other value fires OnEnemyExposureHeal events.
    /// </summary>
    public static void CheckCombatEventsExposure(string EnemyName, float Exposure) {

        if (CurrentCombatEvents != null && CurrentCombatEvents.CombatEventsList != null) {

            foreach (CombatEvent combatEvent in CurrentCombatEvents.CombatEventsList) {

                if (EnemyName == combatEvent.OnEnemyExposed) {
                    // The test is exact equality, so 0.99 does not count as exposed.
                    if ((Exposure) == 1.0f) {

                        FireEndTurnEventExposed(combatEvent);

                    }
                }

                if (EnemyName == combatEvent.OnEnemyExposureHeal) {
                    if ((Exposure) != 1.0f) {

                        FireEndTurnEventExposed(combatEvent);

                    }
                }
            }
        }
    }

    /// <summary>
    /// Chooses at most one end-of-turn event and fires it, otherwise advances to the next
    /// combatant; with no event set it only advances.
    /// </summary>
    public static void CheckCombatEventsEndOfTurn() {

        if (CurrentCombatEvents != null) {

            bool CombatEventTriggered = false;
            CombatEvent combatEventTriggered = null;

            foreach (CombatEvent combatEvent in CurrentCombatEvents.CombatEventsList) {

                if (combatEvent.OnEndOfTurn == true) {

                    if (combatEvent.CanTrigger == true) {
                        // first see if we're sitting on the right event, see what type of trigger it is

                        if (CombatManager.lastAttack != null && CombatManager.lastTargets.Count > 0) {
                            // A matching OnAttack ends the whole scan at once; target-hit and
                            // health matches below only leave their inner loop, so a later
                            // matching event overwrites the choice.
                            if (combatEvent.OnAttack == CombatManager.lastAttack.name) {
                                CombatEventTriggered = true;
                                combatEventTriggered = combatEvent;
                                break;
                            }
                            else {
                                foreach (Combatant enemy in CombatManager.lastTargets) {
                                    if (combatEvent.OnEnemyHit == enemy.Name) {
                                        CombatEventTriggered = true;
                                        combatEventTriggered = combatEvent;
                                        break;
                                    }
                                }
                            }

                        }

                        // Health percent must be strictly below the threshold: 30 of 120 is 25
                        // percent, which fires for a threshold of 30 but not of 25.
                        foreach (Combatant enemy in enemies) {
                            if (enemy.Name == combatEvent.OnEnemyHealthPercentName) {
                                if (((float)enemy.Health / (float)enemy.MaxHealth * 100.0f) < combatEvent.OnEnemyHealthPercentNumber) {
                                    CombatEventTriggered = true;
                                    combatEventTriggered = combatEvent;
                                    break;
                                }
                            }
                        }

                        // An event armed by FireEndTurnEvent or FireEndTurnEventExposed fires here
                        // while its CanTrigger is still true.
                        if (combatEvent.ManualTriggerActivated == true) {
                            CombatEventTriggered = true;
                            combatEventTriggered = combatEvent;
                            Debug.Log("manually triggered event");
                        }

                    }

                }

            }



            // Either branch ends the turn: the chosen event advances it itself, or the next
            // combatant starts here.
            if (CombatEventTriggered == true) {
                FireEndTurnEvent(combatEventTriggered);
            }
            else {
                nextCombatant();
            }


        }
        else {
            nextCombatant();
        }
    }

    /// <summary>
    /// Runs start-of-turn events: unlike the end-of-turn check, every matching event in the list
    /// fires during one call.
    /// </summary>
    public static void CheckCombatEvents() {

        if (CurrentCombatEvents != null) {

            foreach (CombatEvent combatEvent in CurrentCombatEvents.CombatEventsList) {



                bool CombatEventFound = false;
                CombatEvent CurrentCombatEvent = null;

                if (combatEvent.OnEndOfTurn == false) {
                    // first see if we're sitting on the right event, see what type of trigger it is

                    if (combatEvent.All == true) {
                        if (combatEvent.OnTotalRound == TotalRounds && combatEvent.OnPlayerRound == PlayerRounds) {
                            CombatEventFound = true;
                            CurrentCombatEvent = combatEvent;
                        }
                    }
                    else if (combatEvent.Any == true) {
                        if (combatEvent.OnTotalRound == TotalRounds || (combatEvent.OnPlayerRound == PlayerRounds && initiativeTracker.Current.Player == true)) {
                            CombatEventFound = true;
                            CurrentCombatEvent = combatEvent;
                        }
                    }

                    if (combatEvent.OnEnemyDefeat != "") {
                        // loop through the enemy specific targets, mark if defeated

                        foreach (Combatant enemy in enemies) {
                            if (enemy.Name == combatEvent.OnEnemyDefeat) {
                                if (enemy.Health <= 0) {
                                    CombatEventFound = true;
                                    CurrentCombatEvent = combatEvent;
                                }
                            }
                        }
                    }

                    if (combatEvent.IfEnemyPresent != "") {
                        foreach (Combatant enemy in enemies) {
                            if (enemy.Name == combatEvent.IfEnemyPresent) {
                                if (enemy.Health > 0) {
                                    CombatEventFound = true;
                                    CurrentCombatEvent = combatEvent;
                                }
                            }
                        }
                    }

                }

                // Only the spawn object and enemy defeat parts apply here; RemoveTarget is read
                // separately by CheckCombatEventsCanTarget.
                if (CombatEventFound == true) {

                    Debug.Log("CombatEventFound " + CurrentCombatEvent.CombatEventName);

                    if (CurrentCombatEvent.InstantiateObject != "") {
                        Object.Instantiate(Resources.Load("CombatEvents/Objects/" + CurrentCombatEvent.InstantiateObject) as GameObject);
                    }
                    if (CurrentCombatEvent.DefeatEnemy != "") {
                        foreach (Combatant enemy in enemies.ToList()) {
                            if (enemy.Name == combatEvent.DefeatEnemy) {
                                enemy.Name = "Defeated";
                                enemy.ReduceHealth(enemy.MaxHealth);

                            }
                        }
                    }
                    

                }
            }

        }
    }

    /// <summary>
    /// Advances to the next combatant: ends the battle when a side is out, wraps the tracker after
    /// the last combatant, skips downed combatants and starts the turn UI.
    /// </summary>
    public static void nextCombatant() {
        ResetExpressions();

        // Checked first so no new turn starts after a side is out; battleCleanUp handles the
        // result.
        if (checkBattleState() != BattleState.Ongoing) { battleCleanUp(); return; }

        // Any forced choice from StatusCheck is dropped before the next combatant acts.
        pendingAttack = null;
        pendingTarget = null;
        // get the next in line from the turn
        if (!initiativeTracker.MoveNext()) {
            // At the end of initiativeOrder the tracker resets to before the first element and
            // this method runs again to take the first combatant.
            initiativeTracker.Reset();
            nextCombatant();
            return;
        }

        // then do all their stuff
        if (checkBattleState() == BattleState.Ongoing) { // Stop attacking the corpse
            // Take care of stun
            if (initiativeTracker.Current.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down).Key == null) {
                // A combatant holding a Down effect skips the turn via the else branch and the
                // turn moves on.
                UpdateOutputs(initiativeTracker.Current.Name + "'s turn!");
                // Counters rise before events are checked, so the first turn checks events at
                // TotalRounds 1.
                TotalRounds += 1;
                if (initiativeTracker.Current.Player) {
                    PlayerRounds += 1;
                }

                // Targets are rebuilt each turn so defeated or added enemies are reflected.
                RefreshTargets();

                // Start-of-turn events may defeat enemies, so the state is checked again before
                // the turn begins.
                CheckCombatEvents();

                if (checkBattleState() == BattleState.Ongoing) {

                    GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomIn", true);
                    GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomOut", false);
                    // The follow camera zooms in on the combatant whose turn it is.
                    GameObject.Find("MainCameraPlayerFollow").GetComponent<Camera2DFollow>().target = initiativeTracker.Current.gameObject.transform;

                    // The turn cycle is told a new turn starts and its Status state is entered.
                    TurnCycle.GetComponent<TurnCycle>().FirstTimeInCycle = true;
                    TurnCycle.GetComponent<Animator>().SetBool("Status", true);

                }
                else {
                    battleCleanUp();
                }

            }
            else {
                // The Skip trigger plays for the downed combatant before the recursive call takes
                // the next one.
                TurnCycle.GetComponent<Animator>().SetTrigger("Skip");
                nextCombatant();
            }
        }
    }

    /// <summary>
    /// Opens the player's action menu on a party turn; on an enemy turn it shows the defense menu,
    /// lets selectAttack choose the move and applies it at once.
    /// </summary>
    public static void ShowMenu() {
        if (initiativeTracker.Current.Player) {
            GameObject.Find("Battle Menu").GetComponent<Animator>().SetTrigger("PlayerTurnUp");
            if ((CurrentGameState.GameStats.ViewCombatHints == true)) {
                GameObject.Find("Battle Menu").GetComponent<BattleMenu>().CombatHints.GetComponent<Animator>().SetBool("Active", true);
            }
        }
        else {
            // Enemy turns zoom the camera out to show the whole field.
            GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomOut", true);
            GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("ZoomIn", false);
            GameObject.Find("Battle Menu").GetComponent<Animator>().SetTrigger("DefenseUp");
            // selectAttack gets both sides and the acting enemy and provides the chosen Attack and
            // AllTargets.
            enemyAttack = new selectAttack(party, enemies, initiativeTracker.Current);

            // The move and targets are recorded before UseAttack so end-of-turn event checks see
            // this turn's attack.
            lastAttack = enemyAttack.Attack;

            lastTargets.Clear();
            foreach (Combatant combatant in enemyAttack.AllTargets) {
                lastTargets.Add(combatant);
            }


            initiativeTracker.Current.UseAttack(enemyAttack.AllTargets, enemyAttack.Attack);

        }
    }

    /// <summary>
    /// Resets each party object's expression to default unless it holds a Down effect, which keeps
    /// its knocked-out look.
    /// </summary>
    public static void ResetExpressions() {

        foreach (GameObject player in playerObjects) {
            // Undo the "knocked out" hand
            if (player.GetComponent<Combatant>().StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down).Key == null) {
                player.GetComponent<Combatant>().CombatExpression("default", player.GetComponent<Combatant>());
            }
        }

    }

    /// <summary>
    /// Points the follow camera at the combat area rather than at one combatant.
    /// </summary>
    public static void ChangeCameraTarget() {
        MainCameraPlayerFollowObject.GetComponent<Camera2DFollow>().target = CurrentCombatArea.transform;
    }

    /// <summary>
    /// Builds battleReward from the experience, currency and loot counters gathered during the
    /// battle; it is always marked as not run.
    /// </summary>
    public static void getReward() {

        int expReward = 0;
        int currencyReward = 0;
        List<string> itemList = new List<string>();
        bool wasRun = false;


        expReward += EnemyExpCount;
        currencyReward += EnemyShiniesCount;

        foreach (string Loot in EnemyLootCount) {
            itemList.Add(Loot);
        }



        battleReward = new BattleReward(wasRun, expReward, currencyReward, itemList);
    }

    /// <summary>
    /// Victory is tested first, then Defeat, then the running flag, so a fallen side outranks an
    /// escape.
    /// </summary>
    private static BattleState checkBattleState() {
        // With no enemies left alive, or enemies empty, the result is Victory even if the party is
        // also down.
        if (!enemies.Any(c => c.Health > 0)) return BattleState.Victory;
        else if (!party.Any(c => c.Health > 0)) return BattleState.Defeat;
        else if (running) return BattleState.Running;
        else return BattleState.Ongoing;
    }

    /// <summary>
    /// Sets the Name text under a combatant to its current name and optionally resets its status
    /// display.
    /// </summary>
    public static void RefreshSingle(Combatant combatant, bool StatusReset) {

        foreach (Transform child in combatant.gameObject.GetComponentsInChildren<Transform>()) {
            if (child.name == "Name") {
                child.GetComponent<Text>().text = combatant.Name;
            }
            if (child.name == "Status") {
                if (StatusReset == true) {
                    child.GetComponent<StatusDisplay>().ResetStatuses();
                }

            }
        }
    }

    /// <summary>
    /// Resets the status display under every combatant in the given list.
    /// </summary>
    public static void RefreshParty(List<Combatant> currentParty) {

        foreach (Combatant combatant in currentParty) {
            foreach (Transform child in combatant.gameObject.GetComponentsInChildren<Transform>()) {
                if (child.name == "Status") {
                    child.GetComponent<StatusDisplay>().ResetStatuses();
                }
            }
        }

    }

    /// <summary>
    /// Refreshes status displays for both sides.
    /// </summary>
    public static void healthRefresh() {

        RefreshParty(party);
        RefreshParty(enemies);
    }

    /// <summary>
    /// Turns off the target arrow and disables the Target button under every enemy holder and both
    /// party objects.
    /// </summary>
    public static void UnMarkTargets() {
        foreach (GameObject enemyTarget in EnemyPosition) {

            foreach (Transform child in enemyTarget.GetComponentsInChildren<Transform>()) {
                if (child.name == "TargetCanvas") {
                    foreach (Transform grandchild in child.transform) {
                        if (grandchild.name == "ArrowUp") {
                            grandchild.GetComponent<ArrowTurnOn>().TurnOn(false);
                        }
                        else if (grandchild.name == "Target") {
                            grandchild.GetComponent<Button>().interactable = false;
                        }
                    }
                }
            }

        }

        foreach (GameObject enemyTarget in playerObjects) {

            foreach (Transform child in enemyTarget.GetComponentsInChildren<Transform>()) {
                if (child.name == "TargetCanvas") {
                    foreach (Transform grandchild in child.transform) {
                        if (grandchild.name == "ArrowUp") {
                            grandchild.GetComponent<ArrowTurnOn>().TurnOn(false);
                        }
                        else if (grandchild.name == "Target") {
                            grandchild.GetComponent<Button>().interactable = false;
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Applies the player's chosen ability: gathers targets by the ability's target type, swaps an
    /// item ability for the real item ability, records the choice and calls UseAttack.
    /// </summary>
    public static void Execute() {

        GameObject.Find("Battle Menu").GetComponent<BattleMenu>().Cancel.GetComponent<Animator>().SetTrigger("out");
        GameObject.Find("Battle Menu").GetComponent<BattleMenu>().AbilityInfo.transform.parent.GetComponent<Animator>().SetTrigger("in");

        GameObject.Find("MainCameraPlayerFollow").GetComponent<Camera2DFollow>().target = CurrentCombatArea.transform;

        List<Combatant> Targets = new List<Combatant>();

        Ability.ability attack = GameObject.Find("Battle Menu").GetComponent<BattleMenu>().PendingAttack;

        Item.item item = GameObject.Find("Battle Menu").GetComponent<BattleMenu>().PendingItem;

        // The clicked Target button is the selected UI object, and its parent Combatant is the
        // chosen single target.
        Combatant enemy = EventSystem.current.currentSelectedGameObject.GetComponentInParent<Combatant>();



        // Arrows and target buttons are cleared before the move runs, so no target can be clicked
        // twice.
        UnMarkTargets();



        // Group abilities take every Combatant in TargetObjects of the matching faction; the
        // clicked target is ignored.
        if (attack.targets == Ability.targets.AllEnemy) {
            foreach (GameObject go in TargetObjects) {
                if (go.GetComponent<Combatant>().faction == Combatant._faction.Enemy) {
                    Targets.Add(go.GetComponent<Combatant>());
                }
            }
        }
        else if (attack.targets == Ability.targets.AllAlly) {
            foreach (GameObject go in TargetObjects) {
                if (go.GetComponent<Combatant>().faction == Combatant._faction.Friendly) {
                    Targets.Add(go.GetComponent<Combatant>());
                }
            }
        }
        else if (attack.targets == Ability.targets.OneAlly || attack.targets == Ability.targets.OneEnemy || attack.targets == Ability.targets.Self) {
            // Single-target and self abilities use the clicked combatant alone; any other target
            // type leaves the list empty.
            Targets.Add(enemy);
        }


        GameObject.Find("MainCameraPlayerFollow").GetComponent<Camera2DFollow>().target = CurrentCombatArea.transform;

        // An item ability names its item by string; the matching inventory entry replaces the
        // menu's pending item.
        if (attack is Ability.item) {
            foreach (KeyValuePair<Item.item, int> entry in CurrentGameState.inventory) {

                if (entry.Key.Name == attack.item) {
                    item = entry.Key;
                    break;
                }
            }
        }

        // LastAttack on the combatant keeps the item wrapper, while the static lastAttack below
        // gets the ability produced for that item.
        initiativeTracker.Current.LastAttack = attack;
        initiativeTracker.Current.LastTarget = enemy;
        if (attack is Ability.item) {
            initiativeTracker.Current.LastItemUsed = item;
            // ProduceAbility builds the ability that actually runs from the wrapper, the acting
            // combatant and the item.
            attack = Ability.ability.ProduceAbility(attack, initiativeTracker.Current, item);
        }
        else {
            initiativeTracker.Current.LastItemUsed = null;
        }

        // The move and targets are recorded before UseAttack so end-of-turn events see this turn.
        lastAttack = attack;

        lastTargets.Clear();
        foreach (Combatant combatant in Targets) {
            lastTargets.Add(combatant);
        }

        // UseAttack acts on the list built above.
        initiativeTracker.Current.UseAttack(Targets, attack);
    }

    /// <summary>
    /// Applies headwear, body and collar effects and immunities to a combatant, and places the
    /// headwear sprite on its combat body.
    /// </summary>
    public static void AttachEquipment(Combatant Combatant) {
        if (Combatant.EquippedHeadwear != null) {
            AddItemEffects(Combatant, Combatant.EquippedHeadwear);

            GameObject CombatantObject = null;

            // The body is chosen by combatant Name, so headwear placement needs the name Nugget or
            // Sausage.
            if (Combatant.Name == "Nugget") {
                CombatantObject = PlayerObject;
            }
            else if (Combatant.Name == "Sausage") {
                CombatantObject = SidekickObject;
            }

            GameObject Headwear = null;

            foreach (Transform child in CombatantObject.GetComponentsInChildren<Transform>()) {
                if (child.name == "Headwear") {
                    Headwear = child.gameObject;
                    break;
                }
            }

            // Headwear is set up with its item name and the combat body's transform.
            Headwear.GetComponent<Headwear>().CombatSet(Combatant.EquippedHeadwear.Name, CombatantObject.transform);

        }
        if (Combatant.EquippedBody != null) {

            AddItemEffects(Combatant, Combatant.EquippedBody);
        }
        if (Combatant.EquippedCollar != null) {
            AddItemEffects(Combatant, Combatant.EquippedCollar);
            // A collar's charms add their own effects; empty charm slots are null and skipped.
            foreach (Item.item.Charm charm in (Combatant.EquippedCollar as Item.item.Collar).charm) {
                if (charm != null) {
                    AddItemEffects(Combatant, charm);
                }
            }
        }
    }

    /// <summary>
    /// Gives a combatant an equipment piece's status effects and immunities for the battle.
    /// </summary>
    public static void AddItemEffects(Combatant c, Item.item.Equipment Equipment) {

        foreach(StatusEffect.statusEffect effect in Equipment.StatusEffects) {
            // FinalRound -1 is set on each effect of the equipment itself; ItemBuff effects get it
            // too but are not added.
            effect.FinalRound = -1;
            if (!(effect is StatusEffect.ItemBuff)) {
                c.AddStatusEffect(effect);
            }
            
        }

        // Immunities are added one by one to the combatant's Immunities collection.
        foreach (StatusEffect.statusEffect Immunity in Equipment.Immunities) {
            c.Immunities.Add(Immunity);
        }
    }
}
