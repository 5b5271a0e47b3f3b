/*
 * Places the player after a scene load. After nap-network travel or sleep, the player is put 3
 * units above the bed named from CurrentGameState.CurrentBed. Otherwise the code finds the
 * LevelExit whose name equals PairedExit, moves to its StartPoint child and adopts that point's
 * layer. The state flags it uses are cleared so a later call does not repeat them. Start registers
 * the object with GameManager before positioning.
 */
using UnityEngine;

public class PlayerPosition : MonoBehaviour
{

    public GameObject[] Exits;
    Vector3 PositionToAssign;
    public void AssignPosition()
    {
        bool flip = false;
        if (CurrentGameState.NapNetworkTravel || CurrentGameState.Sleeping)
        {
            CurrentGameState.NapNetworkTravel = false;
            CurrentGameState.Sleeping = false;
            Debug.Log("positioning based on travel");
            GameObject bed = GameObject.Find("Bed-" + CurrentGameState.CurrentBed.Item2);

            // Stored in CurrentGameState as a float array as well as applied to the transform.
            CurrentGameState.currentPosition = new float[3] { bed.transform.position.x, bed.transform.position.y + 3, bed.transform.position.z };
            gameObject.transform.position = new Vector3(CurrentGameState.currentPosition[0], CurrentGameState.currentPosition[1], CurrentGameState.currentPosition[2]);
        }
        else if (CurrentGameState.PairedExit != null)
        {
            GameObject PairedLevelExitRoot;
            Exits = GameObject.FindGameObjectsWithTag("LevelExit");
            foreach (var exit in Exits)
            {
                if (CurrentGameState.PairedExit == exit.name)
                {
                    // StartPoint is searched only under the exit's first child. If several match,
                    // the last one found wins.
                    PairedLevelExitRoot = exit.transform.GetChild(0).gameObject;
                    GameObject PairedLevelExit = null;
                    foreach (var exitChild in PairedLevelExitRoot.GetComponentsInChildren<Transform>())
                    {
                        if (exitChild.name == "StartPoint")
                        {
                            PairedLevelExit = exitChild.gameObject;

                            if (LayerMask.LayerToName(exitChild.gameObject.layer) != "LayerTransition")
                            {
                                gameObject.layer = exitChild.gameObject.layer;
                            }
                            else
                            {
                                // A start point on the LayerTransition layer puts the player on
                                // Default instead.
                                gameObject.layer = LayerMask.NameToLayer("Default");
                            }
                        }
                    }
                    PositionToAssign = new Vector3(PairedLevelExit.transform.position.x, PairedLevelExit.transform.position.y, 0f);
                    // A StartPoint at local x of 0 or more, relative to its parent, makes the
                    // player face the other way.
                    if (PairedLevelExit.transform.localPosition.x >= 0)
                    {
                        flip = true;
                    }
                    CurrentGameState.LastExit = CurrentGameState.PairedExit;
                    // Moved to LastExit and cleared, so a repeated call does not reuse the exit.
                    CurrentGameState.PairedExit = null;

                }
            }

            // Also runs when no exit matched, moving the player to the last stored
            // PositionToAssign (zero on the first call).
            gameObject.transform.position = new Vector3(PositionToAssign.x, PositionToAssign.y, PositionToAssign.z);

        }

        if (flip)
        {
            foreach (var child in gameObject.GetComponentsInChildren<Transform>())
            {
                if (child.name == "catContainer")
                {
                    child.gameObject.GetComponent<PlayerSpritePicker>().flipper(0);
                    child.gameObject.GetComponent<PlayerSpritePicker>().flipper(1);
                }
            }
        }

        // Fog is enabled only after the position is settled.
        if (GameObject.Find("Minimap Fog") != null)
        {
            GameObject.Find("Minimap Fog").GetComponent<FogManager>().enabled = true;
        }
    }
    void Start()
    {
        if (GameManager.instance != null)
        {
            GameManager.instance.player = gameObject;
            GameManager.instance.playerPosition = this;
        }
        AssignPosition();
    }
}
