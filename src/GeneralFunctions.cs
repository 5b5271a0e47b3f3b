/*
 * Collects helper actions that act on scene objects found by name on each call. Many take one
 * string packed with '#' separators, which ParametersFunction splits into an ordered array. The
 * helpers cover music parameters, character expressions, minimap hiding, sounds, creating and
 * destroying objects, items, Steam achievements, placement, player movement, recovery, saving and
 * UI panels. ChangeExpression hands its arguments to the target object through
 * CurrentGameState.ExpressionParameters, adding this component to the target if it is missing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FMODUnity;
using PixelCrushers.DialogueSystem;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GeneralFunctions : MonoBehaviour
{
    /* Order of Parameters
     * ObjectName
     * Expression
     * 
     * ObjectName
     * AnimationName
     * 
     * SoundName
    */ 

    // Music and Scene Managers

    public void LowerMusicIntroParam()
    {
        // Calls FadeMusicIntro with 0, while RaiseMusicIntroParam below passes 1; both go to the
        // MusicSingleton on the object named "MusicPlayer".
        GameObject.Find("MusicPlayer").GetComponent<MusicSingleton>().FadeMusicIntro(0);
    }
    public void RaiseMusicIntroParam()
    {
        GameObject.Find("MusicPlayer").GetComponent<MusicSingleton>().FadeMusicIntro(1);
    }
    /// <summary>
    /// Maps exact, case-sensitive event names to parameters on this object's StudioEventEmitter.
    /// "Exposed" and "ExposeHeal" set "Near Death" to 1 and 0, "Defeated" sets both "Near Death"
    /// and "Death" to 1, and unknown names change nothing.
    /// </summary>
    public void ChangeFMODParameter(string eventName)
    {
        if (eventName=="Battle Begins") {
            GetComponent<StudioEventEmitter>().SetParameter("Battle Begins", 1f);
        }
        if (eventName =="Exposed")
        {
            GetComponent<StudioEventEmitter>().SetParameter("Near Death", 1f);
        }
        if (eventName == "ExposeHeal")
        {
            GetComponent<StudioEventEmitter>().SetParameter("Near Death", 0f);
        }
        if (eventName=="Defeated")
        {
            GetComponent<StudioEventEmitter>().SetParameter("Near Death", 1f);
            GetComponent<StudioEventEmitter>().SetParameter("Death", 1f);
        }
    }
    // Sprite Changing

    public static void ChangeExpression(string parameters)
    {
        // Example: "Player#happy" gives ["Player", "happy"], the target object and the expression.
        // The array is stored in shared state because ChangeExpressionNoParam takes no arguments
        // and reads it from there. Both branches below make the same call.
        string[] parameter = ParametersFunction(parameters);
        CurrentGameState.ExpressionParameters = parameter;
        GameObject catChange = GameObject.Find(parameter[0]);
        if (catChange != null)
        {
            if (catChange.GetComponent<GeneralFunctions>() == null) // so I don't need to add a script anywhere
            {
                catChange.AddComponent<GeneralFunctions>();
            }
            if (parameter[0] == "Player")
            {
                catChange.GetComponent<GeneralFunctions>().ChangeExpressionNoParam();
            }
            else
            {
                catChange.GetComponent<GeneralFunctions>().ChangeExpressionNoParam();
            }

        }
    }
    public void ChangeExpressionNoParam()
    {
        // Reads the array stored by ChangeExpression and uses the first transform named "face"
        // under the target, or the target itself. A missing target or face leaves the expression
        // unchanged.
        string[] parameter = CurrentGameState.ExpressionParameters;
        Debug.Log(parameter[0]);
        GameObject catChange = GameObject.Find(parameter[0]);
        GameObject catFace = null;
        Debug.Log(catChange);
        if (catChange != null)
        {
            foreach (Transform child in catChange.GetComponentsInChildren<Transform>())
            {
                if (child.name == "face")
                {
                    catFace = child.gameObject;
                    break;
                }
            }
        }
        if (catFace != null)
        {
            catFace.GetComponent<ExpressionHandler>().ChangeExpression(parameter[1]);
        }
    }
    /// <summary>
    /// Only the exact strings "Day" (white) and "Night" (blue tint) change the ambient light; any
    /// other value leaves it as it is.
    /// </summary>
    public static void TimeOfDay(string TimeOfDay)
    {
        if (TimeOfDay == "Day")
        {
            RenderSettings.ambientLight = new Color(1f, 1f, 1f);
        }
        if (TimeOfDay == "Night")
        {
            RenderSettings.ambientLight = new Color(0.32f, 0.4f, 0.85f);
            RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, new Color(0.32f, 0.4f, 0.85f), Mathf.PingPong(Time.time, 1));
        }
    }

    // Minimap Controls

    public void TempMinimapHide(string start)
    {
        // Only the exact string "true" hides the minimap; any other string, "True" included, shows
        // it again. The choice is applied to every MinimapController and GameHintManager in the
        // scene.
        bool hide;
        if (start == "true")
        {
            hide = true;
        }
        else
        {
            hide = false;
        }
        foreach (MinimapController someMinimapController in MonoBehaviour.FindObjectsOfType(typeof(MinimapController)))
        {
            someMinimapController.GetComponent<MinimapController>().TemporaryHide(hide);
        }
        foreach (GameHintManager GameHints in MonoBehaviour.FindObjectsOfType(typeof(GameHintManager)))
        {
            GameHints.GetComponent<GameHintManager>().TemporaryDisable(hide);
        }
    }
    public void TempMinimapHideConversation()
    {
        if (CurrentGameState.mode != "combat") // in combat we want to leave it hidden
        {
            TempMinimapHide("false");
        }
    }
    /// <summary>
    /// Same effect as TempMinimapHide, but takes a bool for calls from code.
    /// </summary>
    public static void TempMiniMapHideStatic(bool start)
    {
        foreach (MinimapController someMinimapController in MonoBehaviour.FindObjectsOfType(typeof(MinimapController)))
        {
            someMinimapController.GetComponent<MinimapController>().TemporaryHide(start);
        }
        foreach (GameHintManager GameHints in MonoBehaviour.FindObjectsOfType(typeof(GameHintManager)))
        {
            GameHints.GetComponent<GameHintManager>().TemporaryDisable(start);
        }
    }

    // Sound

    public void PlaySound(string sound, GameObject target)
    {
        // The sound name gets the "event:/" prefix, e.g. "UI/Click" becomes "event:/UI/Click". It
        // is stored on the target's emitter and played as an unattached one-shot, so the target
        // needs a StudioEventEmitter.
        target.GetComponent<StudioEventEmitter>().Event = "event:/" + sound;
        RuntimeManager.PlayOneShot(target.GetComponent<StudioEventEmitter>().Event);
    }

    // General Functions


    public static string[] ParametersFunction(string referenceString)
    {
        // Example: "Cat#2" gives ["Cat", "2"]. A string without '#' gives a one-element array, and
        // callers that read index 1 or higher then throw IndexOutOfRangeException.
        return referenceString.Split('#');
    }
    public void FullRecovery(string[] parameters) // this kind of function is used for actions that do not require parameters
    {
        FullRecovery();
    }
    public void Call(string name, string[] parameters)
    {
    }
    public void DebugLog(string[] parameters)
    {
        Debug.Log(parameters[0]);
    }
    public void PlayAnimation(string[] parameters)
    {

    }
    public void ActivateChildOfObject(string name)
    {
        GameObject.Find(name).GetComponent<ChangeChildScale>().ScaleUp();
    }

    public void StartSpecificBattleInChild(string name)
    {
        // Starts the encounter named by the CombatStarter's own EncounterName on the named object.
        GameObject.Find(name).GetComponent<CombatStarter>().StartSpecificBattle(GameObject.Find(name).GetComponent<CombatStarter>().EncounterName);
    }
    public void KillBoxColliderOn(string name)
    {
        GameObject.Find(name).GetComponent<BoxCollider2D>().enabled = false;

    }
    public void ChangeExpression(string[] parameters)
    {
        // Unlike ChangeExpressionNoParam, this has no null checks: the object and its "face" child
        // must both exist.
        GameObject catChange = GameObject.Find(parameters[0]);
        GameObject catFace = null;
        foreach (Transform child in catChange.GetComponentsInChildren<Transform>())
        {
            if (child.name == "face")
            {
                catFace = child.gameObject;
                break;
            }
        }
        catFace.GetComponent<ExpressionHandler>().ChangeExpression(parameters[1]);
    }
    public void DestroyObject(string[] parameters)
    {
        // Each array element names one object, and each name is searched and destroyed in turn.
        foreach (string parameter in parameters)
        {
            Destroy(GameObject.Find(parameter));
        }
    }
    public void PopSidekick(string[] parameters)
    {
        // Ignores its parameters. It hides the "sidekick" object and spawns a NormalCat prefab
        // named "sidekickConvo" with movement stopped. The new cat is placed half a unit above the
        // player.
        Vector3 focustoCat = GameManager.instance.player.transform.position;
        GameObject.Find("sidekick").SetActive(false);
        GameObject cat = (GameObject)Instantiate(Resources.Load("Sprites/cat prefabs/NormalCat"));
        cat.name = "sidekickConvo";
        cat.GetComponent<PlayerMobility>().mode = "stop";
        cat.GetComponentInChildren<PlayerSpritePicker>().Name = "cat4"; // place the sausage sprites here.
        cat.GetComponentInChildren<NameDisplay>().TextToDisplay = "Sausage"; // give the displayed name
        cat.transform.position = new Vector3(focustoCat.x, focustoCat.y + 0.5f, focustoCat.z);
    }
    public void DestroySelf()
    {
        Destroy(gameObject);
    }
    public void DestroyParent()
    {
        try
        {
            // If Destroy throws, the parent is deactivated instead of removed.
            Destroy(gameObject.transform.parent.gameObject);
        }
        catch
        {
            gameObject.transform.parent.gameObject.SetActive(false);
        }

    }
    public void DestroyCombat() // must be a general function for Destroy Combat to be visible during dialogue. intelisense still can't find it but it should be there
    {
        Debug.Log("bringing back the map in general functions");
        if (CombatManager.ConversationOnWin == false) // don't bring the map back if a conversation follows
        {
            // the map can't really be hidden temporarily because things are happening while the combat happens.
            foreach (MinimapController someMinimapController in MonoBehaviour.FindObjectsOfType(typeof(MinimapController)))
            {
                someMinimapController.GetComponent<MinimapController>().TemporaryHide(false);
            }
        }
        // Unity names an instantiated prefab with a "(Clone)" suffix, so this removes the spawned
        // CombatBits instance.
        Destroy(GameObject.Find("CombatBits(Clone)"));
    }
    public static void DestroyGameObject(GameObject ObjectToDestroy)
    {
        Destroy(ObjectToDestroy);
    }
    public void CreateObject(string parameters)
    {
        // The name is a path relative to a Resources "Sprites/" folder, e.g. "Props/Box" loads
        // "Sprites/Props/Box".
        Instantiate(Resources.Load("Sprites/" + parameters));

    }
    public void CreateThis(string parameter)
    {
        // Places the new object at TempConvoFocus, which must exist. StaticCreateThis below
        // tolerates its absence and keeps the prefab's own position.
        Vector3 focrCamera = GameObject.Find("TempConvoFocus").transform.position;
        GameObject thisObject = (GameObject)Instantiate(Resources.Load("Sprites/" + parameter));
        thisObject.transform.position = focrCamera;
    }
    public void TriggerOn(string parameter)
    {
        string[] parameters = ParametersFunction(parameter);
        string obj = parameters[0];
        string trigger = parameters[1];
        GameObject.Find(obj).GetComponent<Animator>().SetTrigger(trigger);
    }
    public static void StaticDestroyThis(string ObjectToDestroy)
    {
        Destroy(GameObject.Find(ObjectToDestroy));
    }
    public static void StaticCreateThis(string parameter)
    {
        GameObject thisObject = (GameObject)Instantiate(Resources.Load("Sprites/" + parameter));
        if (GameObject.Find("TempConvoFocus") != null)
        {
            Vector3 focrCamera = GameObject.Find("TempConvoFocus").transform.position;
            thisObject.transform.position = focrCamera;
        }
    }
    public static void StaticCreateThisAt(string parameter)
    {
        // Example: "Tree#1.5#-2#0" spawns Tree at (1.5, -2, 0). InvariantCulture makes '.' the
        // decimal point whatever the system locale. The object has no parent, so its local
        // position is also its world position.
        string[] parameters = ParametersFunction(parameter);
        string Name = parameters[0];
        float X = float.Parse(parameters[1], CultureInfo.InvariantCulture);
        float Y = float.Parse(parameters[2], CultureInfo.InvariantCulture);
        float Z = float.Parse(parameters[3], CultureInfo.InvariantCulture);
        GameObject thisObject = (GameObject)Instantiate(Resources.Load("Sprites/" + Name));
        thisObject.transform.localPosition = new Vector3(X, Y, Z);
    }
    public static void StaticCreateThisOn(string parameter)
    {
        // Example: "Lamp#Room" spawns Lamp and parents it to the object named Room. SetParent
        // keeps the world position by default.
        string[] parameters = ParametersFunction(parameter);
        string Name = parameters[0];
        string On = parameters[1];
        GameObject thisObject = (GameObject)Instantiate(Resources.Load("Sprites/" + Name));
        thisObject.transform.SetParent(GameObject.Find(On).transform);
    }
    public void TakeItem(string parameters)
    {
        Item.item.LoseItem(parameters);
    }
    public void GiveItem(string parameters)
    {
        // Example: "Fish#3" adds three Fish and shows "Fish x3". The count is required and must
        // parse as an integer. An empty name does nothing, and a name that Item.GetItemByName does
        // not find is only logged.
        string[] param = ParametersFunction(parameters);
        string ItemName = param[0];
        int ItemNumber = Int32.Parse(param[1]);
        if (ItemName != "")
        {
            if (Item.GetItemByName(ItemName) != null)
            {

                Item.item.AddItem(ItemName, ItemNumber);

                GameObject inventoryUpdater = Instantiate((GameObject)Resources.Load("Tools/NotificationText"));

                inventoryUpdater.GetComponent<TextMeshProUGUI>().text = ItemName + " x" + ItemNumber;
                inventoryUpdater.transform.SetParent(GameObject.Find("NotificationCanvas").transform, false);
            }
            else
            {
                Debug.Log("Item " + ItemName + "not found");
            }
        }
    }
    public static void ChangeItem(string parameters)
    {
        // The packed string is forwarded unchanged to GameManager.MultipleItemNotification.
        GameManager.MultipleItemNotification(parameters);
    }

    // Steam

    public static string GetGoogleAchievementID(string parameter)
    {
        // Returns an empty string for any parameter.
        return "";
    }
    public static void SetAchieivement(string parameter)
    {
        // Runs only when GameManager's Steam flag is set and SteamManager has initialized.
        // StoreStats sends the unlocked achievement to Steam.
        if (GameManager.instance.Steam && SteamManager.Initialized)
        {
            SteamUserStats.SetAchievement(parameter);
            SteamUserStats.StoreStats();
        }
    }

    public void FlipCharacter(string parameters)
    {
        // Example: "Nugget#1" calls flipper(1) on Nugget's PlayerSpritePicker. The object must
        // exist, but a missing picker is skipped.
        string[] param = ParametersFunction(parameters);
        if (GameObject.Find(param[0]).GetComponentInChildren<PlayerSpritePicker>() != null)
        {
            GameObject.Find(param[0]).GetComponentInChildren<PlayerSpritePicker>().flipper(Int32.Parse(param[1]));
        }
    }
    public void PlaceCharacterRelativeToPlayer(string parameters)
    {
        // Offsets are from the player: "Cat#1#0#0" puts Cat one unit to the player's right.
        string[] param = ParametersFunction(parameters);
        Vector3 player = GameManager.instance.player.transform.position;
        GameObject.Find(param[0]).transform.position = new Vector3(float.Parse(param[1], CultureInfo.InvariantCulture) + player.x, float.Parse(param[2], CultureInfo.InvariantCulture) + player.y, float.Parse(param[3], CultureInfo.InvariantCulture) + player.z);

    }
    public void PlaceCharacterRelativeToSelf(string parameters)
    {
        // Offsets are from the object's current position, so repeated calls add up: two
        // "Cat#1#0#0" calls move it two units.
        string[] param = ParametersFunction(parameters);
        Vector3 player = GameObject.Find(param[0]).transform.position;
        GameObject.Find(param[0]).transform.position = new Vector3(float.Parse(param[1], CultureInfo.InvariantCulture) + player.x, float.Parse(param[2], CultureInfo.InvariantCulture) + player.y, float.Parse(param[3], CultureInfo.InvariantCulture) + player.z);

    }
    public static void PlayerCatMove(bool canMove)
    {
        // Sets both the mouse movement flag and the PlayerMobility component, so the player cannot
        // move by either path when false.
        GameManager.instance.player.GetComponent<MouseMove2D>().MovementAllowed = canMove;
        GameManager.instance.player.GetComponentInChildren<PlayerMobility>().enabled = canMove;
    }
    public static void FullRecovery()
    {
        // Resets every combatant's Health and Effort to their maximums and then shows a single
        // notification.
        foreach (CombatantFull.CatSave cat in CurrentGameState.combatants)
        {
            cat.Health = cat.MaxHealth;
            cat.Effort = cat.MaxEffort;
        }
        GameObject inventoryUpdater = Instantiate((GameObject)Resources.Load("Tools/NotificationText"));
        inventoryUpdater.GetComponent<TextMeshProUGUI>().text = "Fully Recovered!";
        inventoryUpdater.transform.SetParent(GameObject.Find("NotificationCanvas").transform, false);
    }
    public void PlayASound()
    {
        // Attached to this object, so the sound follows it as it moves.
        RuntimeManager.PlayOneShotAttached(GetComponent<StudioEventEmitter>().Event, gameObject);
    }
    public void PlayASpecificSound(string sound)
    {
        RuntimeManager.PlayOneShotAttached(sound, gameObject);
    }
    public void TakeNap(string ChangingToTime)
    {
        // The new time of day is stored before the sleep canvas is created.
        CurrentGameState.TimeOfDay = ChangingToTime;
        Instantiate((GameObject)Resources.Load("UI Prefabs/SleepCanvas"));
    }
    public void EnablePlayerMobility()
    {
        // Turns on three player components, while DisablePlayerMobility below turns off only
        // PlayerMobility and leaves the other two as they are.
        GameManager.instance.player.GetComponentInChildren<PlayerMobility>().enabled = true;
        GameManager.instance.player.GetComponentInChildren<OpenCharMenu>().enabled = true;
        GameManager.instance.player.GetComponentInChildren<HoldButton>().enabled = true;
    }
    public void DisablePlayerMobility()
    {
        GameManager.instance.player.GetComponentInChildren<PlayerMobility>().enabled = false;
    }
    public void SaveGame(string Slot)
    {
        // Saving happens only in "explore" mode; in any other mode the call does nothing.
        if (CurrentGameState.mode == "explore")
        {
            GameState.SaveGame(Slot);
        }
    }
    public void Saved()
    {
        CurrentGameState.Saving = false;
    }
    public static CombatantFull.CatSave GetActiveExploreCombatant()
    {
        // "Player" selects the combatant named Nugget; any other active character selects the one
        // named by ActiveSidekick. The result is null if no name matches.
        CombatantFull.CatSave activeCat = null;
        if (CurrentGameState.ActiveCharacter == "Player")
        {
            foreach (CombatantFull.CatSave catSave in CurrentGameState.combatants)
            {
                if (catSave.Name == "Nugget")
                {
                    activeCat = catSave;
                    break;
                }
            }
        }
        else
        {
            foreach (CombatantFull.CatSave catSave in CurrentGameState.combatants)
            {
                if (catSave.Name == CurrentGameState.ActiveSidekick)
                {
                    activeCat = catSave;
                    break;
                }
            }
        }
        return activeCat;
    }
    public static bool HideIfClickedOutsideResult(List<Transform> panels)
    {
        // Counts the panels that do not contain the mouse and returns true only if that count
        // equals the panel total. Example: 3 panels with the mouse in one gives 2, so false. An
        // empty list returns true.
        int isInAPanel = 0;
        foreach (Transform panel in panels)
        {
            if (!(RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main)))
            {
                isInAPanel += 1;
            }
        }
        if (isInAPanel == panels.Count)
        {
            return true;
        }
        return false;
    }
    public static void CloseAll(List<Transform> ToClose)
    {
        foreach (Transform panel in ToClose)
        {
            // Each panel needs an Animator, and the "down" trigger is set on every one.
            panel.GetComponent<Animator>().SetTrigger("down");
        }
    }
    public static void RefreshPanelCat(string catName)
    {
        // Only direct children are toggled: "Nugget" shows the player panel's children and hides
        // the sidekick panel's, and any other name does the reverse.
        if (catName == "Nugget")
        {
            foreach (Transform child in GameObject.Find("playerCatPanel").transform)
            {
                child.gameObject.SetActive(true);
            }
            foreach (Transform child in GameObject.Find("sidekickPanel").transform)
            {
                child.gameObject.SetActive(false);
            }
        }
        else
        {
            foreach (Transform child in GameObject.Find("playerCatPanel").transform)
            {
                child.gameObject.SetActive(false);
            }
            foreach (Transform child in GameObject.Find("sidekickPanel").transform)
            {
                child.gameObject.SetActive(true);
            }
        }
    }
    public void TriggerAnimatorBool(string Parameter)
    {

    }
}
