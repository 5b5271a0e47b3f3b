/*
 * Shows one nap-network destination as a button and starts travel to it when pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class NapNetworkButton : MonoBehaviour
{
    public TextMeshProUGUI Scene;
    public TextMeshProUGUI BedName;
    bool Active;
    public Image SceneImage;
    public void ButtonSetter(System.Tuple<string, string, bool> Network)
    {
        // Claimed beds show their names and the sprite under Sprites/Beds named after the bed;
        // unclaimed ones show placeholders and cannot be clicked.
        if (Network.Item3)
        {
            Scene.text = Network.Item1;
            BedName.text = Network.Item2;
            SceneImage.sprite = Resources.Load<Sprite>("Sprites/Beds/" + Network.Item2);
            GetComponent<Button>().interactable = true;
        }
        else
        {
            Scene.text = "???";
            BedName.text = "?";
            SceneImage.sprite = Resources.Load<Sprite>("Sprites/Beds/Unknown");
            GetComponent<Button>().interactable = false;
        }
        

        // Added without clearing, so each call adds another handler.
        GetComponent<Button>().onClick.AddListener(() => NapNetwork(Network));
    }
    public void NapNetwork(System.Tuple<string,string,bool> Network)
    {
        CurrentGameState.CurrentBed = Network;
        Instantiate((GameObject)Resources.Load("UI Prefabs/NapNetworkTransition"));
    }
    void Start()
    {
        
    }
}
