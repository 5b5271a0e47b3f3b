/*
 * Steps of the new-game transition. Fade tells the music player to fade out. ChangeScene
 * initializes a fresh GameState, keeps the grandparent object and a newly spawned Dialogue Manager
 * alive across the load, sets the paired exit and loads Fort Pawprint. Destroy later removes that
 * same grandparent.
 */
using UnityEngine;

public class StartGameTransition : MonoBehaviour
{
    public void Destroy()
    {
        GeneralFunctions.DestroyGameObject(gameObject.transform.parent.transform.parent.gameObject);
    }

    public void Fade()
    {
        GameObject MusicManager = GameObject.Find("MusicPlayer");
        MusicManager.GetComponent<MusicSingleton>().FadingMusic = true;
    }
    public void ChangeScene()
    {
        GameState newGame = new GameState();
        newGame.InitializeGame();
        DontDestroyOnLoad(gameObject.transform.parent.transform.parent.gameObject);
        GameObject starter = Instantiate(Resources.Load("Tools/Dialogue Manager")) as GameObject;
        starter.name = "Dialogue Manager";
        DontDestroyOnLoad(starter);
        CurrentGameState.PairedExit = "TStoFP";
        GeneralManager.changeScene("Fort Pawprint");
    }
}
