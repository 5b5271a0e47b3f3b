/*
 * Closes UI panels by firing a "down" trigger on animators and then saving the game. The fuller
 * Close also sets player movement, resets the player's expression, and unhides every minimap and
 * game hint. Both Close methods target the animator two levels above this object, while the
 * CloseSpecific methods target the listed objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class CloseParentCanvas : MonoBehaviour{
    /// <summary>
    /// Panels closed by the CloseSpecific methods. Entries without an Animator are skipped.
    /// </summary>
    public List<GameObject> CloseSpecific = new List<GameObject>();
    public void Close(bool enableMove){
        // The animator sits on the grandparent, so this component must sit exactly two levels
        // below an object that has one.
        transform.parent.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("down");
        GeneralFunctions.PlayerCatMove(enableMove);

        ExpressionHandler[] listOfExpressionHandlers = GameManager.instance.player.GetComponentsInChildren<ExpressionHandler>();
        // The loop breaks after one pass, so only the first ExpressionHandler under the player is
        // reset; with none, nothing happens.
        for (int i = 0; i < listOfExpressionHandlers.Length; i++){
            listOfExpressionHandlers[i].ChangeExpression("default");
            break;
        }
        Debug.Log("bringing back the map in close parent canvas");
        MinimapController[] minimaps = GameObject.FindObjectsOfType<MinimapController>();
        foreach(MinimapController map in minimaps){
            map.GetComponent<MinimapController>().TemporaryHide(false);
        }
        GameHintManager[] gamemanagerhint = GameObject.FindObjectsOfType<GameHintManager>();
        foreach(GameHintManager thing in gamemanagerhint){
            thing.GetComponent<GameHintManager>().TemporaryDisable(false);
        }
        // Saves only after the UI state has been restored.
        GameState.SaveGame("");

    }

    public void MinimapReturn() {
        GeneralFunctions.TempMiniMapHideStatic(false);
    }

    /// <summary>
    /// Lighter close that leaves movement, minimaps and hints untouched.
    /// </summary>
    public void Close(){
        transform.parent.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("down");
        
        ExpressionHandler[] listOfExpressionHandlers = GameManager.instance.player.GetComponentsInChildren<ExpressionHandler>();
        for (int i = 0; i < listOfExpressionHandlers.Length; i++){
            listOfExpressionHandlers[i].ChangeExpression("default");
            break;
        }
        GameState.SaveGame("");
    }
    public void CloseSpecificMenu(){
        foreach(GameObject closing in CloseSpecific){
            if(closing.GetComponent<Animator>() != null){
               closing.GetComponent<Animator>().SetTrigger("down"); 
            }
        }
        GameState.SaveGame("");
    }

    public void CloseSpecificMenus(bool enableMove){
        foreach(GameObject closing in CloseSpecific){
            if(closing.GetComponent<Animator>() != null){
               closing.GetComponent<Animator>().SetTrigger("down"); 
            }
        }
        GeneralFunctions.PlayerCatMove(enableMove);
        GameState.SaveGame("");
    }
}
