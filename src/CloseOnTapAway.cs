/*
 * Tracks whether a menu is open. Close saves the game, lets the player cat move again and closes a
 * chosen set of transforms. Start collects, from this object and its descendants, each transform
 * whose name appears in transformsToClose. Names must therefore match exactly and be set before
 * Start runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class CloseOnTapAway : MonoBehaviour
{

    public bool TopLevel;
    public bool MenuOut;

    public List<string> transformsToClose = new List<string>();
    List<Transform> TransformsToClose = new List<Transform>();
    List<Transform> TransformsInGroup = new List<Transform>();

    /// <summary>
    /// Paired with Close: opening stops player cat movement and Close allows it again.
    /// </summary>
    public void SetOpen()
    {
        MenuOut = true;
        GeneralFunctions.PlayerCatMove(false);
    }

    public void MinimapReturn()
    {
        GeneralFunctions.TempMiniMapHideStatic(false);
    }

    public void Close()
    {
        // The game is saved before the open flags are cleared and the transforms are closed.
        GameState.SaveGame("");
        MenuOut = false;
        TopLevel = false;
        GeneralFunctions.PlayerCatMove(true);
        GeneralFunctions.CloseAll(TransformsToClose);
    }

    void Start()
    {
        foreach (var child in GetComponentsInChildren<Transform>())
        {
            if(child.gameObject.GetComponent<KeepOpenOnTap>() != null)
            {
                TransformsInGroup.Add(child);
            }
            // Each listed name that matches adds the child once more, so a name listed twice adds
            // the child twice.
            foreach (var item in transformsToClose)
            {
                if(child.name == item)
                {
                    TransformsToClose.Add(child);
                }
            }
        }
    }
}
