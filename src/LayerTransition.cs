/*
 * Moves every sprite under the player to another sorting layer when the player leaves this
 * trigger, picking the layer by the side the player left from.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class LayerTransition : MonoBehaviour
{
    public string BottomLayer;
    public string TopLayer;

    private void OnTriggerExit2D(Collider2D other)
    {
        Debug.Log("prefab has exited the trigger");
        if(other.GetComponent<PlayerMobility>() != null){
        string TransitionTo = "Standing";
        // A player y above this object's y gives TopLayer and anything else gives BottomLayer, so
        // the initial Standing value is never used.
        if(gameObject.transform.position.y - other.transform.position.y < 0){
        TransitionTo = TopLayer;
        }
        else{
        TransitionTo = BottomLayer;
        }

        Debug.Log(TransitionTo);
        foreach(SpriteRenderer render in other.gameObject.GetComponentsInChildren<SpriteRenderer>()){
            render.sortingLayerName = TransitionTo;
        }
        }
    }
    
}
