/*
 * Restores and records a breakable boulder's state in the shared GeneralChanges store, keyed by
 * GeneralChangesID. One second after Start, Initialize plays the broken animation if the stored
 * flag is true, or destroys the boulder if its ID is absent. A second later, RemoveDuplicate
 * registers the ID in GeneralChangesScene, or destroys this object if another copy already
 * registered it. BreakBoulder plays the break, lowers any TalkButton and stores true.
 */
using UnityEngine;

public class BoulderController : MonoBehaviour
{

    public void Initialize()
    {
        if(CurrentGameState.GeneralChanges.ContainsKey(GeneralChangesID) == true)
        {
            if(CurrentGameState.GeneralChanges[GeneralChangesID] == true)
            {
                GetComponent<Animator>().SetTrigger("Broke");
            }   
        }
        else
        {
            Debug.Log("REMOVING INCORRECT ID " + gameObject.name);
            Destroy(gameObject);
        }

        Invoke("RemoveDuplicate", 1f);

    }

    void Start()
    {
        Invoke("Initialize", 1f);
    }

    public void RemoveDuplicate()
    {
        if(CurrentGameState.GeneralChangesScene.ContainsKey(GeneralChangesID) == false)
        {
            CurrentGameState.GeneralChangesScene.Add(GeneralChangesID, CurrentGameState.GeneralChanges[GeneralChangesID]);
            return;
        }
        else
        {
            Debug.Log("REMOVING DUPLICATE " + gameObject.name);
            Destroy(gameObject);
        }
    }

    public void BreakBoulder()
    {
        GetComponent<Animator>().SetTrigger("Break");

        foreach (Animator animator in GetComponentsInChildren<Animator>())
        {
            if (animator.gameObject.name == "TalkButton")
            {
                animator.SetBool("TalkDown", true);
                animator.SetBool("TalkUp", false);
            }
        }

        CurrentGameState.GeneralChanges[GeneralChangesID] = true;
    }

    public string GeneralChangesID = "boulder-";
}
