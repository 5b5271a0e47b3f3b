/*
 * Starts a combat encounter from a trigger area in the scene. StartBattle or StartSpecificBattle
 * stops the player and begins a transition. SetPositions moves the player onto this area, spawns
 * the CombatBits prefab and copies every encounter setting into the static CombatManager before
 * calling its SetUp. Start stores the player reference, and StartBattle fetches it again if it is
 * still null.
 */
using PixelCrushers.QuestMachine;
using UnityStandardAssets._2D;
using PixelCrushers.DialogueSystem;
using UnityEngine;

/// <summary>
/// Sits on the combat area object, and that object's position becomes the camera target and the
/// player's spot during combat.
/// </summary>
public class CombatStarter : MonoBehaviour
{

   
    public string EncounterName;
    public string BattleType;
    public string Music;
    float coolDownTimer;
    public GameObject player;
    public GameObject PlayerObject;
    public int PlayerLevelAdjust;

    public GameObject SidekickObject;
    public GameObject[] EnemyObjects;
    public GameObject EnemyField;     
    /// <summary>
    /// Created with three entries and passed unchanged to CombatManager.LevelAdjust.
    /// </summary>
    public int[] LevelAdjust = new int[3];
    public bool CanRun = true;
    public GameObject Transition;
    public string[] QuestEntryOnWin;
    public string QuestOnWin;

    public GameObject TurnCycle;

    public GameObject SetActiveOnWin;
    public GameObject DestroySpecificOnWin;
    public string TempChangesID;
    public bool active;
    
    public string CombatEvents;
    public bool RunCountsAsWin;
    public bool ConversationOnWin;
    public bool KeepExtraEnemyPositions;
    /// <summary>
    /// Only "right" and "left" are compared in SetPositions, so any other value leaves the flip to
    /// the player's side alone.
    /// </summary>
    public string LockPlayersOn = "";
    [Header("Music Parameter Settings")]

    public bool MusicParameter;
    public string MusicParameterName= "";
    public float MusicParameterValue;
    public float MusicParameterInterval = 0.1f;
    public bool SaveOnWin = true;

    public bool KeepPlayerInHolder;
    public float ZoomAdjust;
    public GameObject PlayerMidPoint;

    public void SetPositions()
    {
        // The guard keeps the setup from running again while a spawned CombatBits clone is still
        // in the scene.
        if (GameObject.Find("CombatBits(Clone)") == null)
        {
            Debug.Log("Found no CombatBits(Clone)");
            bool toFlip = false;
            // GetComponentInChildren searches the object itself first, so this reads EnemyField's
            // own position. For example, a player at x=2 and a field at x=5 gives toFlip true
            // unless LockPlayersOn is "right".
            if(player.transform.position.x < this.EnemyField.GetComponentInChildren<Transform>().position.x)
            {   
                if(LockPlayersOn != "right"){
                    
                    
                    toFlip = true;
                }
            } 
            else{
            // The player is level with or right of the field, so a flip happens only when the area
            // is locked to "left".
            if(LockPlayersOn == "left"){
                    
                   toFlip = true;
                }}
           
            
            // The camera follows the combat area rather than the player from this point on.
            GameObject.Find("MainCameraPlayerFollow").GetComponent<Camera2DFollow>().target = this.gameObject.transform;

            // Puts the player on the area's x and y with z set to -100.
            player.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, -100);


            // Turns off every LightHelmet under the player while combat runs.
            foreach (LightHelmet AUX in player.GetComponentsInChildren<LightHelmet>())
            {
                AUX.SwitchLight(false);
            }

            GameObject CombatBits = Instantiate(Resources.Load("Tools/CombatBits") as GameObject) as GameObject;
            
            
            // Both a null name and an empty name fall back to "ENEMY" before the title text is
            // set.
            if (EncounterName == null || EncounterName == "")
            {
                EncounterName = "ENEMY";

            }
            CombatBits.GetComponentInChildren<EncounterTitle>().SetText(EncounterName);

            
            // All settings are assigned before SetUp so they are already in place when it runs.
            CombatManager.CombatEvents = this.CombatEvents;
            CombatManager.TurnCycle = this.TurnCycle;
            CombatManager.CurrentCombatArea = this.gameObject;
            CombatManager.PlayerPosition = this.PlayerObject;
            CombatManager.SidekickPosition = this.SidekickObject;
            CombatManager.EnemyPosition = this.EnemyObjects;
            CombatManager.QuestEntryOnWin = QuestEntryOnWin;
            CombatManager.QuestOnWin = QuestOnWin;
            CombatManager.EnemyField = this.EnemyField;
            CombatManager.LevelAdjust = LevelAdjust;
            CombatManager.PlayerLevelAdjust = PlayerLevelAdjust;
            CombatManager.CanRun = CanRun;
            // Passes on the side decision made above.
            CombatManager.toFlip = toFlip;
            CombatManager.DestroySpecificOnWin = DestroySpecificOnWin;
            CombatManager.RunCountsAsWin = RunCountsAsWin;
            CombatManager.ConversationOnWin = ConversationOnWin;
            CombatManager.MusicParameter = MusicParameter;
            CombatManager.MusicParameterName = MusicParameterName;
            CombatManager.MusicParameterValue = MusicParameterValue;
            CombatManager.MusicParameterInterval = MusicParameterInterval;
            CombatManager.KeepPlayerInHolder = KeepPlayerInHolder;
            CombatManager.PlayerMidPoint = PlayerMidPoint;
            CombatManager.SaveOnWin = SaveOnWin;
            CombatManager.SetUp();
            
            // Sends the "down" trigger to the TopMenu animator as combat begins.
            GameObject.Find("TopMenu").GetComponent<Animator>().SetTrigger("down");

            


            Debug.Log(GameObject.Find("EncounterTitle").name + " on 58");
            // Only animators inside the new CombatBits whose object is named EncounterTitle get
            // the Start trigger.
            foreach (Animator aux in CombatBits.GetComponentsInChildren<Animator>())
            {
                if (aux.gameObject.name == "EncounterTitle")
                {
                    aux.SetTrigger("Start");
                    Debug.Log("starting encounter text animation");
                }

            }
        }

    }

    public void StartBattle()
    {
        
        // Sends BattleStart to the "cat-full" and "face" animators under the player and clears the
        // conversation flag on "cat-full".
        foreach (Transform transform in GameManager.instance.player.GetComponentsInChildren<Transform>())
        {
            if (transform.name == "cat-full")
            {
                transform.GetComponent<Animator>().SetBool("inConvo", false);
                transform.GetComponent<Animator>().SetTrigger("BattleStart");
            }

            if (transform.name == "face")
            {
                transform.GetComponent<Animator>().SetTrigger("BattleStart");
            }
        }

        // Disables this area's dialogue triggers so they cannot fire again during combat.
        foreach (var aux in GetComponents<DialogueSystemTrigger>())
        {
            aux.enabled = false;
        }
        CombatManager.CurrentCombatArea = this.gameObject;

        CurrentGameState.mode = "combat";

        if (player == null)
        {
            player = GameManager.instance.player;
        }

        // Stops player movement and the walk animation before the transition prefab is created.
        GeneralFunctions.PlayerCatMove(false);

        player.GetComponentInChildren<Animator>().SetBool("isWalk", false);

        GeneralFunctions.TempMiniMapHideStatic(true);

        Transition = Instantiate(Resources.Load("Tools/CombatTransition")) as GameObject;

        // The transition receives this area as its target.
        Transition.GetComponentInChildren<SceneTransition>().Execute(this.gameObject);

    }

    public void StartSpecificBattle(string name)
    {
        Debug.Log("STARTING BATTLE");
        // Hides every minimap before the fade starts.
        foreach (MinimapController mm in GameObject.FindObjectsOfType<MinimapController>())
        {
            mm.GetComponent<MinimapController>().TemporaryHide(true);
        }

        foreach (Transform transform in GameManager.instance.player.GetComponentsInChildren<Transform>())
        {
            if (transform.name == "cat-full")
            {
                transform.GetComponent<Animator>().SetBool("inConvo", false);
            }
        }
        if (GetComponent<ConversationTrigger>() != null)
        {
            GetComponent<ConversationTrigger>().enabled = false;
        }
        CombatManager.CurrentCombatArea = this.gameObject;
        // The game switches to combat mode only when a child named "Fader" exists, and that
        // child's animator plays Transition.
        foreach (Transform transform in GetComponentsInChildren<Transform>())
        {
            if (transform.name == "Fader")
            {
                CurrentGameState.mode = "combat";

                GeneralFunctions.PlayerCatMove(false);

                // Uses the player stored in Start.
                player.GetComponentInChildren<Animator>().SetBool("isWalk", false);

                transform.GetComponent<Animator>().SetTrigger("Transition");
            }
        }

    }

    public void OnTriggerEnter2D(Collider2D other)
    {

        // Runs only for an entering object named "Player" and only when this area's
        // DialogueInteract has OnTrigger set.
        if (GetComponent<DialogueInteract>() != null && other.gameObject.name == "Player")
        {
            if (GetComponent<DialogueInteract>().OnTrigger)
            {
                // Sends OnUse to this object and its children with the player's transform.
                // DontRequireReceiver means nothing fails when no component handles it.
                gameObject.BroadcastMessage("OnUse", GameManager.instance.player.transform, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void Start()
    {
        player = GameManager.instance.player;

    }
}
