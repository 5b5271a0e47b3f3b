/*
 * Holds the actions a conversation can fire, as public methods on a ScriptableObject asset, each
 * taking nothing, one string or one GameObject. Many forward to game-wide statics such as
 * GeneralFunctions, GameManager, CombatManager and CurrentGameState, or find scene objects by name
 * with GameObject.Find. The shared piece is the object named "TempConvoFocus". ConvoSetUpWork,
 * reached through ConvoSetup or ConvoSetUpNoZoom, creates it midway between the player and the
 * other speaker and points the camera at it. PlaySound, ProduceCat, the facing methods and
 * PostBarkplugSetup later find it by that name, so a setup call must come first or those lookups
 * return null. Some string arguments pack several values with '#' between them, as TriggerThis's
 * "objectName#triggerName" does.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using PixelCrushers.DialogueSystem;
using FMODUnity;

[CreateAssetMenu(fileName = "ConversationEvents")]
public class ConversationEvents : ScriptableObject
{
    /// <summary>
    /// Gives each combatant in CurrentGameState 3300 experience and calls StatsCurrentAdjust on it
    /// right after. Once the loop ends, "Jackhammer#1" is passed to ChangeItem a single time.
    /// </summary>
    public void SkipToTTH()
    {
        foreach (CombatantFull.CatSave Combatant in CurrentGameState.combatants)
        {
            Combatant.AddExperience(3300, Combatant);
            Combatant.StatsCurrentAdjust(Combatant);
        }
        ChangeItem("Jackhammer#1");

    }

    /// <summary>
    /// TargetArea must be the exact name of an active object that carries a CombatStarter;
    /// otherwise Find or GetComponent yields null and the call throws.
    /// </summary>
    public void StartCombat(string TargetArea)
    {
        GameObject.Find(TargetArea).GetComponent<CombatStarter>().StartBattle();
    }

    /// <summary>
    /// This method and the four below pass their string unchanged to GeneralFunctions, which does
    /// any parsing.
    /// </summary>
    public void SetAchievement(string parameter)
    {
        GeneralFunctions.SetAchieivement(parameter);
    }

    public void CreateThis(string Creation)
    {
        GeneralFunctions.StaticCreateThis(Creation);
    }

    public void CreateThisAt(string Creation)
    {
        GeneralFunctions.StaticCreateThisAt(Creation);
    }

    public void CreateThisOn(string Creation)
    {
        GeneralFunctions.StaticCreateThisOn(Creation);
    }

    public void DestroyThis(string Destroying)
    {
        GeneralFunctions.StaticDestroyThis(Destroying);
    }

    /// <summary>
    /// The whole string, such as "Jackhammer#1" from SkipToTTH, goes to the item notification
    /// without being split here.
    /// </summary>
    public void ChangeItem(string parameters)
    {
        GameManager.MultipleItemNotification(parameters);
    }

    public void MissionComplete()
    {
        Instantiate(Resources.Load("Tools/Mission Complete"));
    }

    public void ResponseSound(string parameter)
    {
        _ = parameter == "Yes";
    }

    /// <summary>
    /// Uses the prefab named Sidekick, which is the only name that takes the facing branch in
    /// ProduceCat.
    /// </summary>
    public void CreateSidekick()
    {
        ProduceCat("Sidekick");
    }
    /// <summary>
    /// Plays the event path stored on the object's emitter as a one-shot through FMOD's
    /// RuntimeManager, rather than starting that emitter itself.
    /// </summary>
    public void PlayInterrupt(GameObject SoundObject)
    {
        RuntimeManager.PlayOneShot(SoundObject.GetComponent<StudioEventEmitter>().Event);
    }

    /// <summary>
    /// Overwrites the focus object's emitter event with "event:" + Path, so "/Music/Theme" becomes
    /// "event:/Music/Theme", then plays it. The focus must already exist, so a conversation setup
    /// has to come first.
    /// </summary>
    public void PlaySound(string Path)
    {
        GameObject altMiddle = GameObject.Find("TempConvoFocus");

        altMiddle.GetComponent<StudioEventEmitter>().Event = "event:" + Path;
        altMiddle.GetComponent<PlayOneShotSound>().PlayOneShot();
    }

    public void EndCombatConvo()
    {
        Debug.Log("Calling Next Comabatant");
        CombatManager.nextCombatant();

    }

    /// <summary>
    /// Fills GameManager.instance.DialogueManager by name only while it is null, then reuses it;
    /// the EquipMenu is searched for among that object's children.
    /// </summary>
    public void RemoveEquipped(string equip)
    {
        if (GameManager.instance.DialogueManager == null)
        {
            GameManager.instance.DialogueManager = GameObject.Find("Dialogue Manager");
        }

       GameManager.instance.DialogueManager.GetComponentInChildren<EquipMenu>().UnEquipHeadwear(equip);
    }

    /// <summary>
    /// Spawns a character prefab from Resources/Sprites/cat prefabs/Characters and places it beside
    /// the player, with the position worked out relative to TempConvoFocus.
    /// </summary>
    void ProduceCat(string Name)
    {
        GameObject NewSidekick = Instantiate(Resources.Load("Sprites/cat prefabs/Characters/" + Name)) as GameObject;
        // Renaming drops the (Clone) suffix, so EnableMobilityOn, TriggerAwayOn and
        // DestroySidekick can find the object by its plain name.
        NewSidekick.name = Name;
        GameObject altMiddle = GameObject.Find("TempConvoFocus");
        GameObject player = GameManager.instance.player;

        Debug.Log("Setting sidekcik headwear");


        // Headwear is set up before the sidekick branch below may set ShouldFlip on it.
        NewSidekick.GetComponentInChildren<Headwear>().SetHeadwear();



        // As a child of the focus, the cat moves with that object from now on.
        NewSidekick.transform.SetParent(altMiddle.transform);
        NewSidekick.transform.localPosition = new Vector3(0, 0, 0);
        // With an unrotated, unscaled focus, this local offset puts the cat's world position
        // exactly on the player's; the branches below then nudge it in world space.
        NewSidekick.transform.localPosition = player.transform.position - altMiddle.transform.position;

        // The sidekick moves 1 unit vertically toward the focus and 1 unit horizontally away from
        // it. For example, focus (0,0) and player (-2,-1) give (-2,0) and then (-3,0), with
        // direction 1 and flipped headwear.
        if (Name == "Sidekick")
        {

            if (NewSidekick.transform.position.y <= altMiddle.transform.position.y)
            {
                NewSidekick.transform.position = new Vector3(NewSidekick.transform.position.x, NewSidekick.transform.position.y + 1.0f, NewSidekick.transform.position.z);

            }
            else
            {
                NewSidekick.transform.position = new Vector3(NewSidekick.transform.position.x, NewSidekick.transform.position.y - 1.0f, NewSidekick.transform.position.z);

            }
        

            if (altMiddle.transform.position.x < NewSidekick.transform.position.x)
            {
                NewSidekick.transform.position = new Vector3(NewSidekick.transform.position.x + 1.0f, NewSidekick.transform.position.y, NewSidekick.transform.position.z);
                NewSidekick.GetComponentInChildren<PlayerSpritePicker>().SetDirection(0);
            }
            else
            {
                NewSidekick.transform.position = new Vector3(NewSidekick.transform.position.x - 1.0f, NewSidekick.transform.position.y, NewSidekick.transform.position.z);
                NewSidekick.GetComponentInChildren<PlayerSpritePicker>().SetDirection(1);
                NewSidekick.GetComponentInChildren<Headwear>().ShouldFlip = true;

            }
        }
        else
        {
            // Other cats cannot walk until EnableMobilityOn turns them back on. They move 1 unit
            // vertically away from the focus, and upward when level with it.
            NewSidekick.GetComponent<PlayerMobility>().enabled = false;

            if (NewSidekick.transform.position.y >= altMiddle.transform.position.y)
            {
                NewSidekick.transform.position = new Vector3(NewSidekick.transform.position.x, NewSidekick.transform.position.y + 1.0f, NewSidekick.transform.position.z);

            }
            else
            {
                NewSidekick.transform.position = new Vector3(NewSidekick.transform.position.x, NewSidekick.transform.position.y - 1.0f, NewSidekick.transform.position.z);

            }

        }
    }

    /// <summary>
    /// Does nothing when no object has that name.
    /// </summary>
    public void EnableMobilityOn(string Name)
    {
        if (GameObject.Find(Name) != null)
        {
            GameObject.Find(Name).GetComponent<PlayerMobility>().enabled = true;
        }
    }

    public void CreateOtherCat(string name)
    {
        ProduceCat(name);
    }

    /// <summary>
    /// Destroys nothing directly: it only fires the Away trigger on the Sidekick's own Animator,
    /// and it is skipped when no Sidekick exists.
    /// </summary>
    public void DestroySidekick()
    {
        if (GameObject.Find("Sidekick") != null)
        {
            GameObject.Find("Sidekick").GetComponent<Animator>().SetTrigger("Away");
        }
    }

    /// <summary>
    /// Unlike DestroySidekick, the Animator here may sit on the object or on any child, since
    /// GetComponentInChildren checks both.
    /// </summary>
    public void TriggerAwayOn(string ObjectToAway)
    {
        if (GameObject.Find(ObjectToAway) != null)
        {
            GameObject.Find(ObjectToAway).GetComponentInChildren<Animator>().SetTrigger("Away");
        }
    }

    /// <summary>
    /// Splits on every '#', so "Door#Open#2" gives three parts, and a string with no '#' gives a
    /// one-element array.
    /// </summary>
    public static string[] ParametersFunction(string referenceString)
    {
        return referenceString.Split('#');
    }

    public void ChangeExpression(string parameters)
    {
        GeneralFunctions.ChangeExpression(parameters);
    }

    /// <summary>
    /// Trigger must read "objectName#triggerName"; without a '#' there is no second element and the
    /// indexing throws.
    /// </summary>
    public void TriggerThis(string Trigger)
    {
        string[] split = GeneralFunctions.ParametersFunction(Trigger);
        GameObject.Find(split[0]).GetComponent<Animator>().SetTrigger(split[1]);

    }

    /// <summary>
    /// The scene name is written to SceneTransition before the Transition trigger fires, so
    /// whatever runs from that animation already sees the target.
    /// </summary>
    public void Teleport(string Scene)
    {
        GameObject Effect = (GameObject) Instantiate(Resources.Load("Tools/SceneTransition"));
        Effect.GetComponentInChildren<SceneTransition>().scene = Scene;
        Effect.GetComponentInChildren<Animator>().SetTrigger("Transition");
    }

    /// <summary>
    /// Reuses the camp fast-travel button by invoking its onClick listeners directly, with no real
    /// click.
    /// </summary>
    public void ReturnToCamp()
    {
        GameManager.FastTravelButton.GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>
    /// The player gets flipper 1 when the focus lies to its right and 0 otherwise, and the
    /// triggerer always gets the opposite value. A triggerer without a PlayerSpritePicker is left
    /// as it is.
    /// </summary>
    public void FaceEachOther(GameObject Triggerer)
    {
        GameObject player = GameManager.instance.player;
        if (GameObject.Find("TempConvoFocus").transform.position.x > player.transform.position.x)
        {
            player.GetComponentInChildren<PlayerSpritePicker>().flipper(1);
            if (Triggerer.GetComponentInChildren<PlayerSpritePicker>() != null)
            {
                Triggerer.GetComponentInChildren<PlayerSpritePicker>().flipper(0);
            }
        }
        else
        {
            player.GetComponentInChildren<PlayerSpritePicker>().flipper(0);
            if (Triggerer.GetComponentInChildren<PlayerSpritePicker>() != null)
            {
                Triggerer.GetComponentInChildren<PlayerSpritePicker>().flipper(1);
            }
        }
    }

    /// <summary>
    /// When the x values are equal, the focus does not count as being to the right, so the actor
    /// gets 0.
    /// </summary>
    public void FaceConvoFocus(GameObject Actor)
    {
        if (GameObject.Find("TempConvoFocus").transform.position.x > Actor.transform.position.x)
        {
            Actor.GetComponentInChildren<PlayerSpritePicker>().flipper(1);          
        }
        else
        {
            Actor.GetComponentInChildren<PlayerSpritePicker>().flipper(0);
        }
    }

    /// <summary>
    /// Follows the same rule as FaceConvoFocus, but looks up both the focus and the actor by name;
    /// if either is missing, the call throws.
    /// </summary>
    public void FaceConvoFocusByName(string Actor)
    {
        GameObject conversationTarget = GameObject.Find("TempConvoFocus");
        GameObject actor = GameObject.Find(Actor);
        if (conversationTarget.transform.position.x > actor.transform.position.x)
        {
            actor.GetComponentInChildren<PlayerSpritePicker>().flipper(1);
        }
        else
        {
            actor.GetComponentInChildren<PlayerSpritePicker>().flipper(0);
        }
    }



    /// <summary>
    /// Places the player 3 units left of and 1 unit above the focus, keeping its z; a focus at (10,
    /// 2, 0) puts the player at (7, 3, 0).
    /// </summary>
    public void PostBarkplugSetup()
    {
        GameObject altMiddle = GameObject.Find("TempConvoFocus");
        GameObject player = GameManager.instance.player;
        player.transform.position = new Vector3(altMiddle.transform.position.x - 3.0f, altMiddle.transform.position.y + 1.0f, altMiddle.transform.position.z);

    }

    public void DisableFastTravel()
    {
        GameManager.DisableFastTravel();
    }

    public void EnableFastTravel()
    {
        GameManager.EnableFastTravel();
    }

    /// <summary>
    /// TimeOfDay is set before the sleep canvas is spawned; DisableOnTimeOfDay acts only on the
    /// exact values "Day" and "Night".
    /// </summary>
    public void TakeNap(string Time)
    {
        CurrentGameState.TimeOfDay = Time;
        GameObject Instant = (GameObject)Resources.Load("UI Prefabs/SleepCanvas");
        Object.Instantiate(Instant);
    }

    public void AccessNapNetwork()
    {
        GameObject Instant = (GameObject)Resources.Load("UI Prefabs/NapNetwork");
        Object.Instantiate(Instant);
    }


    /// <summary>
    /// Minimaps and hints are hidden on every call, but the rest runs only while no TempConvoFocus
    /// exists, so a repeated call keeps the first focus and camera target.
    /// </summary>
    public void ConvoSetUpWork(GameObject Triggerer)
    {

        foreach (MinimapController M in FindObjectsOfType<MinimapController>())
        {
            M.GetComponent<MinimapController>().TemporaryHide(true);
        }

        foreach (GameHintManager G in FindObjectsOfType<GameHintManager>())
        {
            G.GetComponent<GameHintManager>().TemporaryDisable(true);
        }


            if (GameObject.Find("TempConvoFocus") == null)
        {
            GameObject Player = GameManager.instance.player;
            
            // The player's character menu and HoldButton components are switched off for the
            // conversation.
            Player.GetComponentInChildren<OpenCharMenu>().enabled = false;
            Player.GetComponentInChildren<HoldButton>().enabled = false;


            // This is the object that every later lookup of TempConvoFocus finds.
            GameObject altMiddle = Instantiate(Resources.Load("Tools/MidPointObject")) as GameObject;
            altMiddle.name = "TempConvoFocus";
            Vector3 CatOffset = new Vector3(0, 0, 0);
            // Takes the offset of the BoxCollider2D on a child named catContainer, keeping the
            // last one found, or zero when there is none.
            foreach (BoxCollider2D c4 in Triggerer.GetComponentsInChildren<BoxCollider2D>())
            {
                if (c4.gameObject.name == "catContainer")
                {
                    CatOffset = new Vector3(c4.offset.x, c4.offset.y, 0);
                }
            }
            Vector3 PlayerCatOffset = new Vector3 (0, 0, 0);
            foreach (BoxCollider2D c4 in Player.GetComponentsInChildren<BoxCollider2D>())
            {
                if (c4.gameObject.name == "catContainer")
                {
                    PlayerCatOffset = new Vector3(c4.offset.x, c4.offset.y, 0);
                }
            }




            // Takes half of ((triggerer + its cat offset) - player + player's cat offset) and adds
            // it to the player position. Player (0,0,0), triggerer (4,2,0) and both offsets
            // (0,1,0) give (2,2,0).
            Vector3 TempMiddle = Player.transform.position + 0.5f * ((Triggerer.transform.position + CatOffset) - Player.transform.position + PlayerCatOffset);
            GeneralFunctions.PlayerCatMove(false);
            altMiddle.transform.position = new Vector3(TempMiddle.x, TempMiddle.y, TempMiddle.z);


            // Applies the same facing rule as FaceEachOther, now that the focus is placed.
            if (altMiddle.transform.position.x > Player.transform.position.x)
            {
                Player.GetComponentInChildren<PlayerSpritePicker>().flipper(1);
                if (Triggerer.GetComponentInChildren<PlayerSpritePicker>() != null)
                {
                    Triggerer.GetComponentInChildren<PlayerSpritePicker>().flipper(0);
                }
            }
            else
            {
                Player.GetComponentInChildren<PlayerSpritePicker>().flipper(0);
                if (Triggerer.GetComponentInChildren<PlayerSpritePicker>() != null)
                {
                    Triggerer.GetComponentInChildren<PlayerSpritePicker>().flipper(1);
                }
            }

           

       
            // The camera follow now tracks the focus instead of the player.
            GameObject.Find("MainCameraPlayerFollow").GetComponent<Camera2DFollow>().target = altMiddle.transform;
            GameObject.Find("MainCameraPlayerFollow").GetComponent<Camera2DFollow>().target = altMiddle.transform;

        }

    }

    /// <summary>
    /// Does the same setup as ConvoSetup but leaves the camera container's convoIn and convoOut
    /// animator bools untouched.
    /// </summary>
    public void ConvoSetUpNoZoom(GameObject Triggerer)
    {
        ConvoSetUpWork(Triggerer);
    }



    /// <summary>
    /// Hides minimaps and hints before ConvoSetUpWork hides them again, then sets convoIn true and
    /// convoOut false on the MainCameraContainer animator.
    /// </summary>
    public void ConvoSetup(GameObject Triggerer)
    {
        foreach (MinimapController M in FindObjectsOfType<MinimapController>())
        {
            M.GetComponent<MinimapController>().TemporaryHide(true);
        }


        foreach (GameHintManager G in FindObjectsOfType<GameHintManager>())
        {
            G.GetComponent<GameHintManager>().TemporaryDisable(true);
        }


        ConvoSetUpWork(Triggerer);


        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("convoIn", true);
        GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("convoOut", false);
    }


}
