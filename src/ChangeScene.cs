/*
 * Loads the scene named in SceneToLoad when its Button is clicked. For "CatSnap" it first stores
 * the current scene name, the player's position and a "catsnap" mode in CurrentGameState.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ChangeScene : MonoBehaviour
{
    public string SceneToLoad;
    public void NewScene()
    {
        // This state is written before LoadScene, so the scene to return to and the player's
        // position are already stored when CatSnap starts.
        if (SceneToLoad == "CatSnap")
        {
            ToCatSnap();
        }
        SceneManager.LoadScene(SceneToLoad);
    }

    public void ToCatSnap()
    {
        GameObject Player = GameManager.instance.player;
        CurrentGameState.currentScene = SceneManager.GetActiveScene().name;
        CurrentGameState.currentPosition = new float[] { Player.transform.position.x, Player.transform.position.y, Player.transform.position.z };
        CurrentGameState.mode = "catsnap";
    }

    public static float[] currentPosition()
    {
        GameObject Player = GameManager.instance.player;
        return new float[] { Player.transform.position.x, Player.transform.position.y, Player.transform.position.z };
    }
    // Start is called before the first frame update
    void Start()
    {
        gameObject.GetComponent<Button>().onClick.AddListener(NewScene);
    }


}
