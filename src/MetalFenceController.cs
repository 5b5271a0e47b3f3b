/*
 * Restores a fence's open or closed animation from a persisted flag keyed by its ID, lets the
 * player cut it open and save that, and removes copies. Start waits one second before Initialize,
 * which drops a fence whose ID has no flag and one second later calls RemoveDuplicate. The first
 * fence to reach RemoveDuplicate registers its ID in the per-scene table, and any later fence with
 * the same ID destroys itself.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;

public class MetalFenceController : MonoBehaviour
{
    public Button button;
    public string GeneralChangesID = "fence-";
    public string type = "rust";
    public void Initialize()
    {
        if (CurrentGameState.GeneralChanges.ContainsKey(GeneralChangesID))
        {
            if (CurrentGameState.GeneralChanges[GeneralChangesID])
            {
                GetComponent<Animator>().SetBool("Open", true);
            }
            else
            {
                GetComponent<Animator>().SetBool("Open", false);
            }
        }
        else
        {
            Debug.Log("REMOVING INCORRECT ID " + gameObject.name);
            // Destroy takes effect at the end of the frame, so the lines below still run on this
            // object.
            Destroy(gameObject);
        }
        GetComponent<Animator>().SetBool("Initialized", true);
        Invoke("RemoveDuplicate", 1);
    }
    void Start()
    {
        Invoke("Initialize", 1);
    }

    public void CutFence()
    {
        GetComponent<Animator>().SetBool("Open", true);
        foreach (Animator btn in GetComponentsInChildren<Animator>())
        {
            if (btn.gameObject.name == "TalkButton")
            {
                btn.SetBool("TalkDown", true);
                btn.SetBool("TalkUp", false);
            }
        }
        CurrentGameState.GeneralChanges[GeneralChangesID] = true;
    }
    public void RemoveDuplicate()
    {
        if (!CurrentGameState.GeneralChangesScene.ContainsKey(GeneralChangesID))
        {
            CurrentGameState.GeneralChangesScene.Add(GeneralChangesID,CurrentGameState.GeneralChanges[GeneralChangesID]);
        }
        else
        {
            Debug.Log("REMOVING DUPLICATE " + gameObject.name);
            Destroy(gameObject);
        }
        
    }
}
