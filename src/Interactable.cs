/*
 * Base for world objects the player uses by standing next to them. Trigger callbacks mark the
 * object clickable while the player overlaps it. When it is clickable, Converse calls ActivateBat
 * on the player's child named cat-full and then runs the subclass's Interaction.
 */
using UnityEngine;

public abstract class Interactable : MonoBehaviour
{
    GameObject player;
    GameObject playerBody;
    bool Clickable = false;

    public abstract void Interaction();

    protected virtual void Start()
    {
        player = GameManager.instance.player;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == GameManager.instance.player)
        {
            Clickable = true;
        }

    }
     private void OnTriggerExit2D(Collider2D other)
    {
        // Exit matches on the collider's root object but enter matches on the collider's own
        // object, so only a collider on the player object itself sets the flag.
        if (other.transform.root.gameObject != null && other.transform.root.gameObject == GameManager.instance.player)
        {
            Clickable = false;
        }

    }
    public void Converse()
    {
        if (Clickable)
        {
        player = GameManager.instance.player;
        foreach (Transform child in player.GetComponentsInChildren<Transform>()) {
           if(child.name == "cat-full"){
            playerBody = child.gameObject;
           }

        }

        playerBody.GetComponent<PlayerAnimationBody>().ActivateBat();
        Interaction();
        }
    }
}
