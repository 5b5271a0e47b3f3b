/*
 * Raises and lowers a talk button's animation while the player stands in this trigger. Start takes
 * the Animator of an object named TalkButton under this object's parent. While the player overlaps
 * and is not in a conversation, the button goes up if RequiresItem is empty or that item's
 * inventory count is above zero. Leaving the trigger, or a conversation starting while the button
 * is up, puts it down again.
 */
using UnityEngine;
using UnityEngine.Animations;
using UnityEngine.EventSystems;

public class NameDisplay : MonoBehaviour
{
    public string TextToDisplay;
    public string RequiresItem = "";

    bool IsUp = false;
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        foreach(Animator anim in transform.parent.GetComponentsInChildren<Animator>()){
            if(anim.gameObject.name == "TalkButton"){
                this.anim = anim;
                break;
            }
        }
    }

    /// <summary>
    /// Reads the inConvo bool from the Animator on the player's child named cat-full, and returns
    /// false when no such child exists.
    /// </summary>
    public bool InConvo(){
         bool inConvo = false;
          foreach(Animator anim in GameManager.instance.player.GetComponentsInChildren<Animator>()){
              if(anim.gameObject.name == "cat-full"){
              inConvo = anim.GetBool("inConvo");
              break;
              }
          }
          return inConvo;
    }

    public void ButtonDown(){
        anim.SetBool("TalkDown",true);
        anim.SetBool("TalkUp",false);
        IsUp = false;
    }

    void OnTriggerStay2D(Collider2D other) {
       
        // Checking TalkUp first stops this stay callback from setting the bools again on every
        // physics step once the button is up.
        if(anim != null && other.gameObject == GameManager.instance.player && !InConvo() && !anim.GetBool("TalkUp") ) {
            bool hasItem = false;
            if(RequiresItem != "" && CurrentGameState.inventory[Item.GetItemByName(RequiresItem)] > 0){
               hasItem = true;
            }
            else if (RequiresItem == ""){
                hasItem = true;
            }
            if(hasItem){
            anim.SetBool("TalkUp",true);
            anim.SetBool("TalkDown",false);
            IsUp = true;
        }
        }
    }

    void OnTriggerExit2D(Collider2D other) {
        if(anim != null && other.gameObject == GameManager.instance.player) {
            anim.SetBool("TalkDown",true);
            anim.SetBool("TalkUp",false);
        }
    } 

    // Update is called once per frame
    void Update()
    {
        if(InConvo() && IsUp){
            ButtonDown();
        }
    }
}
