/*
 * Makes a copy of this tilemap object beside it to act as solid ground. The copy shares the
 * parent, has its collider shifted 5 units down and made non-trigger, and takes the sorting layer
 * and physics layer named in the two string fields.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class CreateElevationFloor : MonoBehaviour
{
    public bool Done;
    public string GroundLevel = "Ground";
    public string GroundColliderLevel = "Default";

    public void CreateElevationFloorTiles()
    {
        // Set before Instantiate so that the clone, which copies this field, skips making its own
        // copy in Start.
        Done = true;
        GameObject ElevationGround = Instantiate(this.gameObject);
        ElevationGround.transform.parent = this.gameObject.transform.parent;
        ElevationGround.GetComponent<TilemapCollider2D>().offset = new Vector2(0, -5);
        ElevationGround.GetComponent<TilemapRenderer>().sortingLayerName = GroundLevel;
        ElevationGround.GetComponent<TilemapCollider2D>().isTrigger = false;
        ElevationGround.layer = LayerMask.NameToLayer(GroundColliderLevel);
    }
    void Start()
    {

        if (Done == false)
        {

            CreateElevationFloorTiles();


        }

    }

    


    

}
