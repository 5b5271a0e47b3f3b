/*
 * Clears fog tiles from a Tilemap on this object around the player and remembers the cleared spots
 * per scene in CurrentGameState.MapFog. Start first re-clears every position already saved for the
 * scene. It then begins CheckTile, which clears nine sample points around the player and
 * reschedules itself every quarter second until OnDestroy cancels it. RemoveTile is the one place
 * that both erases a tile and records its world position, so saved entries appear only for cells
 * that actually held fog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public class FogManager : MonoBehaviour

{
    /// <summary>
    /// This is the key into CurrentGameState.MapFog, and that scene's entry must exist before Start
    /// runs.
    /// </summary>
    public string scene;
    public GridLayout mapGrid;               
    public GameObject player;


    public void CheckTile ()
    {

        RemoveTile(GameManager.instance.player.transform.position);
        // The eight offsets form a ring: 5 units out along the axes, and (±4, ±4) on the
        // diagonals, about 5.66 units out.
        RemoveTile(GameManager.instance.player.transform.position + (new Vector3(0, 5.0f, 0)));
        RemoveTile(GameManager.instance.player.transform.position + (new Vector3(-5.0f, 0, 0)));
        RemoveTile(GameManager.instance.player.transform.position + (new Vector3(5.0f, 0, 0)));
        RemoveTile(GameManager.instance.player.transform.position + (new Vector3(0, -5.0f, 0)));

        RemoveTile(GameManager.instance.player.transform.position + (new Vector3(4.0f, 4.0f, 0)));
        RemoveTile(GameManager.instance.player.transform.position + (new Vector3(-4.0f, 4.0f, 0)));
        RemoveTile(GameManager.instance.player.transform.position + (new Vector3(4.0f, -4.0f, 0)));
        RemoveTile(GameManager.instance.player.transform.position + (new Vector3(-4.0f, -4.0f, 0)));

        Invoke("CheckTile", 0.25f);          


    }

    public void RemoveSavedTiles()
    {
        foreach ( KeyValuePair<SerializableVector3, bool> Pair in CurrentGameState.MapFog[scene])
        {
            
             if (Pair.Value == true && (GetComponent<Tilemap>().GetTile(GetComponent<Tilemap>().WorldToCell(new Vector3(Pair.Key.x, Pair.Key.y, Pair.Key.z))) != null))
                {
                GetComponent<Tilemap>().SetTile(GetComponent<Tilemap>().WorldToCell(new Vector3(Pair.Key.x, Pair.Key.y, Pair.Key.z)), null);
                }

            }
        }

    public void RemoveTile(Vector3 hitPosition)
    {
        
            if(GetComponent<Tilemap>().GetTile(GetComponent<Tilemap>().WorldToCell(hitPosition)) != null)
            {
            GetComponent<Tilemap>().SetTile(GetComponent<Tilemap>().WorldToCell(hitPosition), null);
            // The key is the exact world position, not the cell; RemoveSavedTiles converts it back
            // with WorldToCell.
            CurrentGameState.MapFog[scene].Add(hitPosition, true);
            }

   
    }

   private void OnDestroy()
    {
        CancelInvoke();
    }

    void Start()
    {
        RemoveSavedTiles();
        player = GameManager.instance.player;
        CheckTile();

    }
    

}
