/*
 * Data asset for one hint, created from the Game Hint menu and read by GameHintManager.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Game Hint", menuName = "Game Hint", order = 52)]
public class GameHints : ScriptableObject
{ 
    [SerializeField]
    public string Title;

    [SerializeField]
    [TextArea(20, 20)]
    public string Hint;

    [SerializeField]
    public int Order;

    [SerializeField]
    public bool TiedToQuest;

    [SerializeField]
    public string TiedToQuestName;

    /// <summary>
    /// When set, TiedToQuestTaskID is compared with quest entry numbers counted from 1.
    /// </summary>
    [SerializeField]
    public bool TiedToQuestTask;

    [SerializeField]
    public int TiedToQuestTaskID;

    [SerializeField]
    public bool OnlyAfterQuest;

    [SerializeField]
    public string OnlyAfterQuestName;


}
