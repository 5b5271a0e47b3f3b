/*
 * Fills a scrollable menu with one NapNetworkButton per nap-network entry a tenth of a second
 * after Start, and closes the menu with an animation trigger.
 */
using UnityEngine;
using TMPro;

public class NapNetworkManager : MonoBehaviour
{
    public GameObject ScrollContent;
    public void ButtonSetters()
    {
        foreach (System.Tuple<string, string, bool> entry in CurrentGameState.NapNetwork)
        {
            Debug.Log("entry found");
            GameObject newButton = Instantiate((GameObject)Resources.Load("UI Prefabs/NapNetworkButton"));
            newButton.transform.SetParent(ScrollContent.transform, false);
            newButton.GetComponent<NapNetworkButton>().ButtonSetter(entry);
            // Added after ButtonSetter's own handler, so the bed is chosen and the transition
            // spawned before the close trigger fires.
            newButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => Close());

        }
    }

    public void Close()
    {
        Debug.Log("closing the nap network");
        GetComponent<Animator>().SetTrigger("Close");
    }
    public void Destroy()
    {
        Destroy(gameObject);
        
    }
    void Start()
    {
        
        Invoke("ButtonSetters", 0.1f);
    }
}
