/*
 * Shows timed hint panels in explore mode, drawing on GameHints assets loaded from Resources.
 * Start sorts the assets into quest-tied and general lists and schedules NewHint. From then on,
 * each pass through NewHint leads to exactly one more scheduled call, made directly with Invoke or
 * through ShowNewHint. Passes alternate between a quest hint and a general hint via ShowAQuest,
 * and the first general hints follow their Order numbers before random picks begin.
 * TemporaryDisable, the options flag and a mode other than "explore" each make a pass skip showing
 * and wait again.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using PixelCrushers.DialogueSystem;

public class GameHintManager : MonoBehaviour
{
    public List<GameHints> AllHints = new List<GameHints>();
    public List<GameHints> GameHints = new List<GameHints>();
    public List<GameHints> QuestHints = new List<GameHints>();

    public TextMeshProUGUI HintText;
    public GameHints CurrentHint;

    private Object[] GameHintsObjects;

    /// <summary>
    /// Seconds between hint attempts; the empty-quest fallback waits only 0.1 seconds instead.
    /// </summary>
    float Timer = 53f;

    /// <summary>
    /// Highest GameHintsOrderCount that still selects by Order; from a count of 0, the hints with
    /// Order 0, 1, 2 and 3 come in turn.
    /// </summary>
    public int MaxHintOrderNumber = 3;

    public bool HintsDisabledInOptions = false;

    public bool HintsDisabledTemporarily = false;

    /// <summary>
    /// Starts false, so the first pass in explore mode shows a general hint.
    /// </summary>
    public bool ShowAQuest = false;


    /// <summary>
    /// Only sets a flag that is read on the next NewHint pass; a hint panel already on screen is
    /// found by its clone name and sent its Exit trigger.
    /// </summary>
    public void TemporaryDisable (bool Disable)
    {
        HintsDisabledTemporarily = Disable;
        if (GameObject.Find("GameHintPanel(Clone)") != null)
        {
            GameObject.Find("GameHintPanel(Clone)").GetComponent<Animator>().SetTrigger("Exit");
        }
    }


    public void NewHint()
    {
        // Re-read on every pass, so a change in the options takes effect at the next attempt.
        HintsDisabledInOptions = !CurrentGameState.GameStats.QuestHintsEnabled;

        if (HintsDisabledInOptions == false && HintsDisabledTemporarily == false)
        {
            if (CurrentGameState.mode == "explore")
            {
                if (ShowAQuest == true)
                {
                    string[] Quests = QuestLog.GetAllQuests();
                    List<KeyValuePair<string, int>> AllTasks = new List<KeyValuePair<string, int>>();

                    foreach (string Quest in Quests)
                    {
                        // Entries are added from the count down to 1, so a quest with 3 entries
                        // gives (quest,3), (quest,2) and (quest,1), the numbers TiedToQuestTaskID
                        // is matched against.
                        int TaskCount = QuestLog.GetQuestEntryCount(Quest);
                        if (TaskCount > 0)
                        {
                            while (TaskCount > 0)
                            {
                                AllTasks.Add(new KeyValuePair<string, int>(Quest, TaskCount));
                                TaskCount--;
                            }
                        }

                    }
                    List<GameHints> FilteredQuestHints = new List<GameHints>();

                    // A hint with no task qualifies when its quest name is among the returned
                    // quests; a task hint needs both the quest and the entry number to match, and
                    // that entry must be Active.
                    foreach (GameHints Game in QuestHints)
                    {
                        if (Game.TiedToQuestTask == false)
                        {
                            foreach (string Quest in Quests)
                            {
                                if (Game.TiedToQuestName == Quest)
                                {
                                    FilteredQuestHints.Add(Game);
                                }
                            }
                        }

                        else if (Game.TiedToQuestTask == true)
                        {
                            foreach (KeyValuePair<string, int> Task in AllTasks)
                            {
                                if (Task.Key == Game.TiedToQuestName && Task.Value == Game.TiedToQuestTaskID)
                                {
                                    if (QuestLog.GetQuestEntryState(Task.Key, Task.Value) == QuestState.Active)
                                    {
                                        FilteredQuestHints.Add(Game);
                                    }
                                }
                            }
                        }
                    }

                    // Cleared before picking, so the 0.1 second retry below takes the general
                    // branch.
                    ShowAQuest = false;

                    if (FilteredQuestHints.Count > 0)
                    {
                        CurrentHint = FilteredQuestHints[Random.Range(0, FilteredQuestHints.Count)];
                        ShowNewHint();
                    }
                    else
                    {
                        Invoke("NewHint", 0.1f); // this is in case challenge mode is off, this prevents private quests from getting shown
                    }
                    FilteredQuestHints.Clear();
                }
                else
                {

                    if (CurrentGameState.GameStats.GameHintsOrderCount <= MaxHintOrderNumber)
                    {
                        bool FoundObject = false;

                        // If several hints share the current Order, the last one in the list wins.
                        // The count advances even when none matches, so a missing Order is skipped
                        // after one Timer wait.
                        foreach (GameHints GH in GameHints)
                        {
                            if (GH.Order == CurrentGameState.GameStats.GameHintsOrderCount)
                            {
                                CurrentHint = GH;
                                FoundObject = true;
                            }
                        }
                        CurrentGameState.GameStats.GameHintsOrderCount++;

                        if (FoundObject == false)
                        {
                            Invoke("NewHint", Timer);
                        }

                        else
                        {
                            ShowNewHint();
                        }
                    }
                    else
                    {
                        List<GameHints> FilteredGameHints = new List<GameHints>();

                        foreach (GameHints GH in GameHints)
                        {

                            // Hints marked OnlyAfterQuest join the random pool once their quest is
                            // in any state other than Unassigned.
                            if (GH.OnlyAfterQuest == true)
                            {
                                if (QuestLog.GetQuestState(GH.OnlyAfterQuestName) != QuestState.Unassigned)
                                {
                                    FilteredGameHints.Add(GH);
                                }

                            }
                            else
                            {
                                FilteredGameHints.Add(GH);
                            }

                        }


                        CurrentHint = FilteredGameHints[Random.Range(0, FilteredGameHints.Count)];
                        FilteredGameHints.Clear();
                        ShowNewHint();
                    }

                    // Set after both the ordered and the random path, including when no ordered
                    // hint was found.
                    ShowAQuest = true;
                }

              

              
            }

            else
            {
                // Outside explore mode the pass shows nothing and tries again after Timer.
                Invoke("NewHint", Timer);
            }


        }

        else
        {
            // Disabled hints are retried on the same schedule, so re-enabling takes effect at the
            // next pass.
            Invoke("NewHint", Timer);
        }

           


        }

    public void ShowNewHint()
    {
        // The panel is parented under this manager, and its TextMeshPro children named Text and
        // TitleText receive the hint body and the title.
        GameObject HintPanel = Instantiate(Resources.Load("Tools/GameHintPanel")) as GameObject;
        HintPanel.transform.SetParent(this.gameObject.transform);
        foreach (TextMeshProUGUI c in HintPanel.GetComponentsInChildren<TextMeshProUGUI>())
        {
            if (c.name == "Text")
            {
                c.text = CurrentHint.Hint;
            }

            if (c.name == "TitleText")
            {
                c.text = CurrentHint.Title;
            }

        }

        // Showing a hint schedules the next pass, so NewHint does not reschedule itself after a
        // hint is shown.
        Invoke("NewHint", Timer);
    }


    // Start is called before the first frame update
    void Start()
    {

        // Every GameHints asset under a Resources folder named Game Hints is loaded once here.
        GameHintsObjects = Resources.LoadAll("Game Hints", typeof(GameHints));


        foreach (GameHints G in GameHintsObjects)
        {

            AllHints.Add(G);

            if (G.TiedToQuest == true)
            {
                QuestHints.Add(G);
            }
            else
            {
                GameHints.Add(G);
            }
        }

        // Needs at least one loaded asset; this is only a starting value, replaced before any
        // panel is shown.
        CurrentHint = AllHints[0];

        // The first attempt comes Timer seconds, 53 by default, after Start.
        Invoke("NewHint", Timer);
    }
   

}
