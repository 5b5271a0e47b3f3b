/*
 * Drives a scene object from a bool in CurrentGameState.GeneralChanges keyed by GeneralChangesID.
 * On Awake, CheckState polls once a second until that dictionary has entries. It then destroys the
 * object if its ID is absent, or if the type is DestroyOnTrue and the flag is true, and otherwise
 * sets the item art. A second later RemoveDuplicate registers the ID in GeneralChangesScene, and
 * any later object with the same ID is destroyed. Interaction applies dialogue, quest and
 * fast-travel effects, while ReceiveItem grants rewards, flips the stored flag and runs CheckState
 * again.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using FMODUnity;
using PixelCrushers.DialogueSystem;

public class GeneralChangesManager : Interactable
{
    public string ChangeType;
    public string GeneralChangesID;
    public bool DefaultState;
    public string SetsVariableTrue = "";
    public bool Switch;
    public bool Interactable;
    public string NeedsTask;
    public string NeedsItem;
    public string SetsQuest;
    public int SetsTask;
    public string SetsQuestSuccess;
    public int SetsTaskSuccess;
    public string GivesNote;
    public string GivesItemName;
    /// <summary>
    /// Used both as the quantity added to the inventory and in the notification text, e.g. "Key
    /// x1".
    /// </summary>
    public int GivesItemCount = 1;
    public GameObject ActiveOnGet;
    public GameObject ItemArt; // for items on the ground

    public bool DisableFastTravel;
    public bool EnableFastTravel;

    public override void Interaction()
    {
        GetComponent<Animator>().SetTrigger("take");
        if (ActiveOnGet != null)
        {
            ActiveOnGet.SetActive(true);
        }
        // GetComponentsInChildren includes this object itself, and every transform named
        // "TalkButton" is switched to its down state.
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            if (child.name == "TalkButton")
            {
                child.GetComponent<Animator>().SetBool("TalkDown", true);
                child.GetComponent<Animator>().SetBool("TalkUp", false);
            }
        }
        // The logs print the variable before and after it is set, so the change shows up in the
        // console.
        if (SetsVariableTrue != "") // set a dialogue variable
        {
            UnityEngine.Debug.Log(PixelCrushers.DialogueSystem.DialogueLua.GetVariable(SetsVariableTrue).asBool);
            UnityEngine.Debug.Log(SetsVariableTrue);
            PixelCrushers.DialogueSystem.DialogueLua.SetVariable(SetsVariableTrue, true);
            UnityEngine.Debug.Log(PixelCrushers.DialogueSystem.DialogueLua.GetVariable(SetsVariableTrue).asBool);
            UnityEngine.Debug.Log("Miscellaneous/Quest/ShowLakeFabradolt is " + PixelCrushers.DialogueSystem.DialogueLua.GetVariable("Miscellaneous/Quest/ShowLakeFabradolt").asBool);
        }
        // A SetsTask of 0 means no entry. Example: SetsQuest "Q" with SetsTask 2 activates the
        // quest Q and then its entry 2.
        if (SetsQuest != "")
        {
            QuestLog.SetQuestState(SetsQuest, QuestState.Active);
            if (SetsTask != 0)
            {
                QuestLog.SetQuestEntryState(SetsQuest, SetsTask, QuestState.Active);
            }
        }
        // With a nonzero task only that entry becomes Success and the quest's own state is left
        // alone. With 0 the whole quest succeeds.
        if (SetsQuestSuccess != "")
        {
            if (SetsTaskSuccess != 0)
            {
                QuestLog.SetQuestEntryState(SetsQuestSuccess, SetsTaskSuccess, QuestState.Success);
            }
            else
            {
                QuestLog.SetQuestState(SetsQuestSuccess, QuestState.Success);
            }
        }
        // Both flags are checked in turn, so if both are set, enabling runs last and fast travel
        // ends up enabled.
        if (DisableFastTravel)
        {
            GameManager.DisableFastTravel();
        }
        if (EnableFastTravel)
        {
            GameManager.EnableFastTravel();
        }
    }

    /// <summary>
    /// Rebuilds the notes dictionary, copying each pair and marking the note named GivesNote as
    /// received. It then opens the notes canvas, hides the minimap and launches every note button
    /// whose note has that name. GivesNote must name a note already in CurrentGameState.Notes,
    /// because KeyToFind is dereferenced in the button loop.
    /// </summary>
    public void ReceiveNote()
    {
        var d = new Dictionary<INote, bool>();
        INote KeyToFind = null;

        foreach (KeyValuePair<INote, bool> pair in CurrentGameState.Notes)
        {
            if (pair.Key.getName() == GivesNote)
            {
                d.Add(pair.Key, true);
                KeyToFind = pair.Key;
            }
            else
            {
                d.Add(pair.Key, pair.Value);
            }
        }
        // The old dictionary instance is emptied before the new one takes its place.
        CurrentGameState.Notes.Clear();
        CurrentGameState.Notes = d;
        GameObject.Find("NotesCanvas").GetComponent<Animator>().SetTrigger("up");
        GeneralFunctions.TempMiniMapHideStatic(true);
        foreach (NoteButton noteButton in GameObject.Find("NotesSelectPanel").GetComponentsInChildren<NoteButton>())
        {
            if (new ConcreteNote().GetNote(noteButton.Name).getName() == KeyToFind.getName())
            {
                noteButton.LaunchNote();
            }
        }
    }

    /// <summary>
    /// Item, then note, then flag toggle, then unregistering, then the state check: the new flag
    /// value must be stored before CheckState reads it.
    /// </summary>
    public void ReceiveItem()
    {

        if (GivesItemName != "")
        {
            Item.item.AddItem(GivesItemName, GivesItemCount);
            GameObject inventoryUpdater = Instantiate((GameObject)Resources.Load("Tools/NotificationText"));
            inventoryUpdater.GetComponent<TextMeshProUGUI>().text = GivesItemName + " x" + GivesItemCount;
            inventoryUpdater.transform.SetParent(GameObject.Find("NotificationCanvas").transform, false);
        }
        if (GivesNote != "")
        {
            ReceiveNote();
        }
        // This toggles the flag rather than setting it. Example: a DestroyOnTrue object whose flag
        // was false becomes true here and is destroyed by the CheckState call below.
        if (CurrentGameState.GeneralChanges.ContainsKey(GeneralChangesID))
        {
            CurrentGameState.GeneralChanges[GeneralChangesID] = !CurrentGameState.GeneralChanges[GeneralChangesID];
        }
        // Without this, the RemoveDuplicate that CheckState schedules would find this object's own
        // ID and destroy it.
        CurrentGameState.GeneralChangesScene.Remove(GeneralChangesID); // registered again by CheckState, not a duplicate
        CheckState();
    }
    private void Awake() // read the GeneralChanges dictionary
    {
        CheckState();
    }
    public void CheckState()
    {
        // An empty dictionary is treated as not yet loaded, and the check retries every second
        // (see the else branch).
        if (CurrentGameState.GeneralChanges.Count != 0)
        {
            if (CurrentGameState.GeneralChanges.ContainsKey(GeneralChangesID))
            {
                var currentStateBool = CurrentGameState.GeneralChanges[GeneralChangesID];

                // Only the exact ChangeType "DestroyOnTrue" can destroy an object here; other
                // types stay in the scene whatever the flag says.
                if (ChangeType == "DestroyOnTrue")
                {
                    if (currentStateBool == true)
                    {
                        // Before destruction, OnUse is broadcast with the player's transform so
                        // that a DialogueSystemTrigger on the object or its children can fire.
                        if (GetComponent<DialogueSystemTrigger>() != null)
                        {
                            gameObject.BroadcastMessage("OnUse", GameManager.instance.player.transform, SendMessageOptions.DontRequireReceiver);
                        }
                        Destroy(gameObject);
                    }
                }

                if (GivesItemName != "")
                {
                    // Missing item art falls back to the Yarn sprite. ItemArt must be assigned
                    // whenever GivesItemName is set.
                    if (Resources.Load("Sprites/Items/Shop/" + GivesItemName) == null)
                    {
                        Debug.Log("Still missing art for " + GivesItemName);
                        ItemArt.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Shop/Yarn");
                    }
                    else
                    {
                        ItemArt.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/Items/Shop/" + GivesItemName);
                    }
                }
            }
            else
            {
                Debug.Log("NO CHANGE ID FOUND for " + gameObject.name);
                Destroy(gameObject); // if there's no ID in the current list, destroy the current object
            }
            Invoke("RemoveDuplicate", 1); // remove any copies
        }
        else
        {
            Invoke("CheckState", 1f);
        }
    }
    /// <summary>
    /// The first object to register an ID keeps it. Any later object with the same ID is destroyed.
    /// The stored value is copied from GeneralChanges, which CheckState found to contain the ID.
    /// </summary>
    public void RemoveDuplicate()
    {

        if (!CurrentGameState.GeneralChangesScene.ContainsKey(GeneralChangesID))
        {
            CurrentGameState.GeneralChangesScene.Add(GeneralChangesID, CurrentGameState.GeneralChanges[GeneralChangesID]);
        }
        else
        {
            Debug.Log("REMOVING DUPLICATE " + gameObject.name);
            Destroy(gameObject);
        }
    }
}
