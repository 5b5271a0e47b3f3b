using UnityEngine;


//This script is only for the items that are standing, not central map tiles
public class ElevationArtSetter : MonoBehaviour
{

    /// <summary>
    /// Maps the physics layer to a matching sorting layer. Objects on any other layer keep their
    /// sorting layer.
    /// </summary>
    void Start()
    {
        string name = LayerMask.LayerToName(this.gameObject.layer);
        if (name == "Default")
        {
            this.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Standing";
        }
        else if (name == "Walls")
        {
            this.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Standing1";
        }
        else if (name == "Walls1")
        {
            this.gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Standing2";
        }

        

    }
    void Update()
    {

    }
}
