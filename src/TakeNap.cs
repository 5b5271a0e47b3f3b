/*
 * Steps of a nap that end with the player placed at their current bed. PlaySound spawns the Nap
 * prefab under the name MusicPlayer. RefreshScene hides minimaps, fades the music, flags sleeping
 * and stores a spawn point three units above the bed. Then LoadNewScene reloads the active scene,
 * or NapNetworkTravel loads the bed's scene. FullRecovery calls the shared recovery and removes
 * the parent object, which Start keeps alive across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TakeNap : MonoBehaviour
{
    public void FullRecovery()
    {
        GeneralFunctions.FullRecovery();
        Destroy(transform.parent.gameObject);
    }

    public void PlaySound()
    {
        GameObject MusicManager = Instantiate(Resources.Load("Tools/Nap")) as GameObject;
        MusicManager.name = "MusicPlayer";
    }

    public void LoadNewScene()
    {
        Debug.Log("LoadNewScene");
        GeneralManager.changeScene(SceneManager.GetActiveScene().name);
    }

    public void RefreshScene()
    {
        GameObject MusicManager = GameObject.Find("MusicPlayer");
        MinimapController[] minimaps = FindObjectsOfType<MinimapController >();
        foreach (MinimapController minimap in minimaps)
        {
            minimap.gameObject.SetActive(false);
        }

        MusicManager.GetComponent<MusicSingleton>().FadingMusic = true;
        // The bed object is found by name, "Bed-" followed by the second item of CurrentBed; the
        // first item is the scene that NapNetworkTravel loads.
        GameObject BedSpawn = GameObject.Find("Bed-" + CurrentGameState.CurrentBed.Item2);
        CurrentGameState.Sleeping = true;
        CurrentGameState.currentPosition = new float[] {BedSpawn.transform.position.x, BedSpawn.transform.position.y + 3, BedSpawn.transform.position.z};
        Debug.Log("RefreshScene");
    }

    public void NapNetworkTravel()
    {
        Debug.Log("ChangeScene");
        GeneralManager.changeScene(CurrentGameState.CurrentBed.Item1);
    }

    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject.transform.parent.transform);
    }
}
