/*
 * Lets a bed in the current scene be claimed into the shared nap network and then used for
 * napping. CurrentGameState.NapNetwork holds tuples of scene, bed and claimed flag. SetButton
 * reads this bed's flag and rewires the button either to claim the bed or to start the nap
 * dialogue, and both paths record the bed through SetBed.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NapNetwork : MonoBehaviour
{
    string Scene;
    public string BedName;
    bool Active;
    public Button NapButton;
    public TextMeshProUGUI ButtonText;
    public LevelExit NapExit;
    // Start is called before the first frame update
    void Start()
    {
        Scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        Invoke("SetButton", 0.1f);
    }

    public void ActivateNapNetwork()
    {
        List<System.Tuple<string, string, bool>> newConditions = new List<System.Tuple<string, string, bool>>();

        // Tuples are immutable, so the list is rebuilt with the matching entry replaced by a
        // claimed copy; a bed with no entry stays absent and remains unclaimed.
        foreach (System.Tuple<string, string, bool> entry in CurrentGameState.NapNetwork)
        {
            if(entry.Item1 == Scene && entry.Item2 == BedName)
            {
                newConditions.Add(new System.Tuple<string, string, bool>(Scene, BedName, true));
            }
            else
            {
                newConditions.Add(entry);
            }
        }
        GetComponent<Animator>().SetTrigger("Activate");
        CurrentGameState.NapNetwork = newConditions;
        SetButton();
    }
    public bool GetBedStatus()
    {
        // Returns the flag of the first matching entry, or false when the bed is not listed.
        bool Value = false;
        foreach (System.Tuple<string, string, bool> entry in CurrentGameState.NapNetwork)
        {
            if (entry.Item1 == Scene && entry.Item2 == BedName)
            {
                Value = entry.Item3;
                break;
            }
        }
        return Value;
    }

    public void SetBed()
    {
        Debug.Log("SETTING BED");
        CurrentGameState.CurrentBed = new System.Tuple<string, string, bool>(Scene, BedName, Active);
        CurrentGameState.PairedExit = NapExit.PairedExit;
    }
    public void SetButton()
    {
        Active = GetBedStatus();
        if (Active)
        {
            ButtonText.text = "NAP";
            // Clearing first keeps repeated calls from stacking handlers.
            NapButton.onClick.RemoveAllListeners();
            NapButton.onClick.AddListener(() => GetComponent<DialogueInteract>().Interaction());
            NapButton.onClick.AddListener(() => SetBed());

        }
        else
        {
            ButtonText.text = "CLAIM";
            NapButton.onClick.RemoveAllListeners();
            NapButton.onClick.AddListener(() => ActivateNapNetwork());
            NapButton.onClick.AddListener(() => SetBed());
        }
        NapButton.GetComponent<PlaySoundOnClick>().Setup();
    }
}
