/*
 * Handles main-menu actions: scene changes, the new-game confirmation and fade, save/load,
 * options, credits and attributions. Most of them find UI objects by name and drive their
 * Animators.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GeneralManager : MonoBehaviour {

    public static void changeScene(string name)
    {
        SceneManager.LoadScene(name);
    }
    public void PlayClip()
    {
        GameObject.Find("ConfirmationContainer").GetComponent<Animator>().SetBool("Active", true);
    }
    public void CancelNewGame()
    {
        GameObject.Find("ConfirmationContainer").GetComponent<Animator>().SetBool("Active", false);
    }
    public void QuitGame()
    {
        Application.Quit();
    }
    public void StartFader()
    {

        // SetSiblingIndex clamps to the last index, so the fade image moves to the end of its
        // siblings and draws over them.
        GameObject.Find("FadeImage").transform.SetSiblingIndex(100);
        GameObject.Find("ConfirmationContainer").GetComponent<Animator>().SetBool("Active", false);
        GameObject.Find("FadeImage").GetComponent<Animator>().SetTrigger("StartGame");
    }
    public void StartGame()
    {
        // A new GameState is constructed before the cat-customization scene loads.
        new GameState();
        SceneManager.LoadScene("CustomizeCat");
    }
    public void LoadGame(string Slot)
    {
        Debug.Log ("Loading");
        GameState.LoadGame(Slot);
    }
    public void SaveGame(string Slot)
    {
        Debug.Log("Saving");
        GameState.SaveGame(Slot);
    }
    public void CreateSaveLoad(string Mode)
    {
        // The prefab's LoadSaveManager is told whether it is loading or saving through Mode.
        GameObject loadSave = (GameObject)Instantiate(Resources.Load("Tools/LoadSave"));
        loadSave.GetComponent<LoadSaveManager>().SetMode(Mode);
    }
    public void OpenOptions()
    {
        Instantiate(Resources.Load("Tools/Options"));
    }
    public void OpenCredits(bool open)
    {
        GameObject.Find("CreditsCanvas").GetComponentInChildren<Animator>().SetBool("Active", open);
    }
    public void OpenAttributions(bool open)
    {
        GameObject.Find("AttributionsCanvas").GetComponentInChildren<Animator>().SetBool("Active", open);
    }
    public static float[] currentPosition()
    {
        GameObject player = GameManager.instance.player;
        // Returns the player's world position as an [x, y, z] array.
        return new float[] { player.transform.position.x, player.transform.position.y, player.transform.position.z };
    }
}
