/*
 * Lights a quest entry's icon if the entry shown in this label has succeeded, checking once at
 * Start.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;
using TMPro;
using UnityEngine.UI;

public class QuestIconSetter : MonoBehaviour
{
    public GameObject QuestIcon;
    public GameObject QuestName;
    // Start is called before the first frame update
    void Start()
    {
        // The quest name comes from the QuestName object's name; entries are numbered from 1, so
        // the loop runs from 1 to the count inclusive.
        string QuestPrev = QuestName.name;
        int counter = QuestLog.GetQuestEntryCount(QuestPrev);
        for (int i = 1; i <= counter; i++)
        {
            if (QuestLog.GetQuestEntry(QuestPrev, i) == GetComponent<TextMeshProUGUI>().text)
            {
                if (QuestLog.GetQuestEntryState(QuestPrev, i) == QuestState.Success)
                {
                    QuestIcon.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                }
            }
        }
    }
}
