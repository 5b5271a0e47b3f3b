/*
 * Provides the steps for leaving combat: reloading the exploration scene, stopping battle music,
 * removing combat objects and restoring minimaps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CombatEndTransition : MonoBehaviour
{
    public void Destroy()
    {
        MinimapController[] allMinimaps = FindObjectsOfType<MinimapController>();
        foreach (MinimapController minimap in allMinimaps)
        {
            minimap.GetComponent<MinimapController>().TemporaryHide(false);
        }
        // Removes the parent object that EndBattle kept alive across the scene load.
        GeneralFunctions.DestroyGameObject(gameObject.transform.parent.gameObject);
    }

    public void DestroyPanel()
    {
    }

    public void EndBattleMusic()
    {
        if (GameObject.Find("BattleMusic") != null)
        {
            Destroy(GameObject.Find("BattleMusic"));
        }
    }

    public void EndBattle()
    {
        // Keeps the transition's parent through the load; LoadScene finishes next frame, so the
        // Find calls below still search the combat scene.
        DontDestroyOnLoad(gameObject.transform.parent.gameObject);
        SceneManager.LoadScene(CurrentGameState.currentScene);
        CurrentGameState.mode = "explore";
        if (GameObject.Find("ShowButtonHide") != null)
        {
            GameObject.Find("ShowButtonHide").SetActive(false);
        }
        if (GameObject.Find("ShowButtonShow") != null)
        {
            GameObject.Find("ShowButtonShow").SetActive(false);
        }
        if (GameObject.Find("HelpContainer") != null)
        {
            GameObject.Find("HelpContainer").SetActive(false);
        }
        CombatManager.EndBattleRoutine();
    }

    public void RunEnd()
    {
        CombatManager.EndBattle();
    }

    public void RunDestroy()
    {
        // Removes the first active object named CombatBits(Clone).
        Destroy(GameObject.Find("CombatBits(Clone)"));
    }
}
