/*
 * Carries the player through a nap-network trip. It hides active minimaps and survives the scene
 * load that NapNetworkActivate starts for the chosen bed's scene. It then destroys itself in
 * FullRecovery after calling the shared recovery routine.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NapNetworkTravel : MonoBehaviour
{
    public void FullRecovery()
    {
        GeneralFunctions.FullRecovery();
        Destroy(gameObject);
    }
    public void PlaySound()
    {
        GameObject tempplayer = Instantiate(Resources.Load("Tools/Nap")) as GameObject;
        tempplayer.name = "MusicPlayer";
    }
    public void RefreshScene()
    {
    }
    public void NapNetworkActivate()
    {
        CurrentGameState.NapNetworkTravel = true;
        GeneralManager.changeScene(CurrentGameState.CurrentBed.Item1);
    }
    void Start()
    {
        foreach (MinimapController MC in GameObject.FindObjectsOfType<MinimapController>())
        {
            MC.gameObject.SetActive(false);
        }
        DontDestroyOnLoad(gameObject);
    }
}
