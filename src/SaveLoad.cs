using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

// On the slot panel of "Tools/LoadSave": the buttons Slot1, Slot2, Slot3 (save files SaveGame1.cat ...) and,
// for loading only, SlotAuto (the autosave, SaveGame.cat). A slot's tap saves or loads through the GeneralManager
// of "Tools/LoadSave".
public class SaveLoad : MonoBehaviour
{
    string Mode;

    public void SetSlots(string mode)
    {
        Mode = mode;
        foreach (Transform slot in GetComponentsInChildren<Transform>())
        {
            string slotName = SlotName(slot.name);
            if (slotName != null && slot.GetComponent<Button>() != null)
            {
                Button slotButton = slot.GetComponent<Button>();
                slotButton.onClick.RemoveAllListeners();
                if (Mode == "Save" && slotName != "")
                {
                    slotButton.onClick.AddListener(delegate { SaveSlot(slotName); });
                }
                else if (Mode == "Load")
                {
                    slotButton.onClick.AddListener(delegate { LoadSlot(slotName); });
                }
            }
        }
        ShowSlots();
    }

    // the save file name part of a slot button: "1" for Slot1, "" for SlotAuto, null for anything else.
    string SlotName(string objectName)
    {
        if (objectName == "SlotAuto")
        {
            return "";
        }
        if (objectName == "Slot1" || objectName == "Slot2" || objectName == "Slot3")
        {
            return objectName.Substring(4);
        }
        return null;
    }

    // each slot shows the scene and the time played of its save, or "Empty".
    void ShowSlots()
    {
        foreach (Transform slot in GetComponentsInChildren<Transform>())
        {
            string slotName = SlotName(slot.name);
            if (slotName != null && slot.GetComponent<Button>() != null)
            {
                GameState saved = GameState.LoadState(slotName);
                bool empty = saved.CurrentScene == null;
                string label;
                if (empty)
                {
                    label = "Empty";
                }
                else
                {
                    TimeSpan played = TimeSpan.FromSeconds(saved.TimePlayed);
                    label = saved.CurrentScene + "  " + (int)played.TotalHours + ":" + played.Minutes.ToString("00") + ":" + played.Seconds.ToString("00");
                }
                if (slotName == "")
                {
                    label = "Autosave: " + label;
                }
                if (slot.GetComponentInChildren<TextMeshProUGUI>() != null)
                {
                    slot.GetComponentInChildren<TextMeshProUGUI>().text = label;
                }
                slot.GetComponent<Button>().interactable = Mode == "Save" ? slotName != "" : !empty;
            }
        }
    }

    void SaveSlot(string slot)
    {
        GetComponentInParent<GeneralManager>().SaveGame(slot);
        ShowSlots();
    }

    // a load starts from the title screen, where the game is new or reset (CurrentGameState.ResetGame).
    void LoadSlot(string slot)
    {
        GetComponentInParent<GeneralManager>().LoadGame(slot);
    }
}
