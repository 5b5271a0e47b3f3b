/*
 * Shows or hides a minimap objective icon from quest and general-change state, re-evaluating once
 * a second. CheckQuest runs its enabled checks in a fixed order, each calling SetIcon, so the last
 * enabled check that applies decides the icon for that pass. The first check always runs and turns
 * the icon off unless OnlyRequiresQuest is set and the quest is active. Each pass also moves this
 * object and its active children onto the Minimap Over Fog layer.
 */
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class MinimapObjectiveManager : MonoBehaviour
{
    public GameObject Image;
    public bool OnlyRequiresQuest;
    public bool RequiresQuestEntry;
    public bool RequiresGeneralChangeFalse;
    public bool RequiresQuestPlusGeneralChangeFalse;
    public bool RequiresQuestEntryPlusGeneralChangeFalse = false;
    public bool DisableAfterQuest = false;
    public bool DisableAfterQuestActive;
    public List<int> QuestEntries = new List<int>();
    public List<int> QuestEntriesSuccess = new List<int>();
    public string Quest;
    public bool RequiresQuestEntrySuccess;
    public string DisplayOnGeneralChangesFalse;
    public string DisableAfterQuestName;
    public string DisableAfterQuestActiveName;
    public bool JustEnable;
    public void CheckQuest()
    {
        if(OnlyRequiresQuest && QuestLog.GetQuestState(Quest) == QuestState.Active)
        {
            SetIcon(true);
        }
        else
        {
            SetIcon(false);
        }
        if(RequiresQuestEntry)
        {
            // Quest-entry checks apply only while the whole quest is active; otherwise the earlier
            // result stands. With entries 2 and 3 listed, the icon shows if either entry is
            // active.
            if(QuestLog.GetQuestState(Quest) == QuestState.Active)
            {
               bool active = false;
               foreach(int entry in QuestEntries)
                {
                    if(QuestLog.GetQuestEntryState(Quest,entry) == QuestState.Active)
                    {
                        active = true;
                    }
                }
                SetIcon(active);
            }
        }
        if(RequiresQuestEntrySuccess)
        {
            if (QuestLog.GetQuestState(Quest) == QuestState.Active)
            {
                int counter = 0;
                foreach (int entry in QuestEntriesSuccess)
                {
                    if (QuestLog.GetQuestEntryState(Quest, entry) == QuestState.Success)
                    {
                        counter += 1;
                    }
                }
                // Every listed entry must have succeeded; an empty list counts as zero out of zero
                // and turns the icon on.
                if (counter == QuestEntriesSuccess.Count)
                {
                    SetIcon(true);
                }
                else
                {
                    SetIcon(false);
                }
            }
        }
        // The three general-change checks run only when the key exists, and they show the icon
        // while its flag is false.
        if (CurrentGameState.GeneralChanges.ContainsKey(DisplayOnGeneralChangesFalse))
        {
            if (RequiresGeneralChangeFalse)
            {
                if (CurrentGameState.GeneralChanges[DisplayOnGeneralChangesFalse] == false)
                {
                    SetIcon(true);
                }
                else
                {
                    SetIcon(false);
                }
            }
            if(RequiresQuestPlusGeneralChangeFalse)
            {
                if (CurrentGameState.GeneralChanges[DisplayOnGeneralChangesFalse] == false && QuestLog.GetQuestState(Quest) == QuestState.Active)
                {
                    SetIcon(true);
                }
                else
                {
                    SetIcon(false);
                }
            }
            if(RequiresQuestEntryPlusGeneralChangeFalse)
            {
                // Unlike the earlier entry check, this one does not require the quest itself to be
                // active.
                bool active = false;
                foreach (int entry in QuestEntries)
                {
                    if (CurrentGameState.GeneralChanges[DisplayOnGeneralChangesFalse] == false && QuestLog.GetQuestEntryState(Quest, entry) == QuestState.Active)
                    {
                        active = true;
                    }
                }
                SetIcon(active);
            }
        }

        if(DisableAfterQuest)
        {
            if(QuestLog.GetQuestState(DisableAfterQuestName) == QuestState.Success)
            {
                SetIcon(false);
            }
        }
        if(DisableAfterQuestActive)
        {
            // Shows the icon while the named quest is still unassigned and hides it in every other
            // state.
            if (QuestLog.GetQuestState(DisableAfterQuestActiveName) == QuestState.Unassigned)
            {
                SetIcon(true);
            }
            else
            {
                SetIcon(false);
            }
        }
        // Placed last so it overrides every earlier check.
        if(JustEnable)
        {
            SetIcon(true);
        }
        
        // GetComponentsInChildren skips inactive children, so a child hidden on this pass gets its
        // layer on a later pass once it is active.
        foreach (Transform child in gameObject.GetComponentsInChildren<Transform>())
        {
            child.gameObject.layer = LayerMask.NameToLayer("Minimap Over Fog");
        }
        Invoke("CheckQuest",1f);
    }
    public void SetIcon(bool On)
    {
        Image.SetActive(On);
    }
    void Start()
    {
        SetIcon(false);
        CheckQuest();
    }
}
