/*
 * Runs a jump point between a lower and an upper area, which may be blocked by a boulder that must
 * be pushed from the top first. One second after Start, Initialize reads the boulder flag from
 * CurrentGameState.GeneralChanges and sets the button text and boulder layer. A second later,
 * RemoveDuplicate registers the ID. ButtonPushed either pushes the boulder or calls Jump, which
 * parents the player to a jump parent and starts the Animator. EndJump undoes this.
 */
using UnityEngine;
using FMODUnity;
using UnityEngine.UI;
using TMPro;

public class JumpParent : MonoBehaviour
{

}
public class JumpUp : MonoBehaviour
{
    public GameObject JumpParent;
    public GameObject JumpParentDown;
    public GameObject JumpButtonCollider;
    public GameObject Player;
    public GameObject Button;
    public GameObject ButtonText;

    public GameObject BoulderSprite;

    /// <summary>
    /// Holds the old layer of whichever jump parent Jump changed. There is only one saved value, so
    /// EndJump must follow with the same direction.
    /// </summary>
    public int OriginalJumpParentLayer;

    public bool StartAtTop = false;

    /// <summary>
    /// Key into CurrentGameState.GeneralChanges. The default "jump-" is treated as having no
    /// boulder, even when StartAtTop is set.
    /// </summary>
    public string GeneralChangesID = "jump-";
    public string BottomLayer;
    public string TopLayer;
    public string BottomCollisionLayer;
    public string TopCollisionLayer;
    public string NextWallsCollisionLayer;


    //Audio Manager
    public void ChangeEventPushDown()
    {
        GetComponent<StudioEventEmitter>().Event = "event:/Menu/World Interaction/Push Rock";
    }

    public void ChangeEventRockfall()
    {
        GetComponent<StudioEventEmitter>().Event = "event:/Menu/World Interaction/Rock fall";
    }

    public void ChangeEventJumpDown()
    {
        GetComponent<StudioEventEmitter>().Event = "event:/Menu/World Interaction/Jump Down";
    }

    public void ChangeEventJumpUp()
    {
        GetComponent<StudioEventEmitter>().Event = "event:/Menu/World Interaction/Jump Down";
    }

    /// <summary>
    /// Plays the FMOD event path currently set on the StudioEventEmitter once, so a ChangeEvent
    /// method must be called first to choose the sound.
    /// </summary>
    public void PlayOneShot()
    {
        RuntimeManager.PlayOneShot(GetComponent<StudioEventEmitter>().Event);
    }



    //Sorting Layer
    public void SortingLayerTransition(string Direction)
    {
        // Any string other than "up" selects BottomLayer, which is then applied to every
        // SpriteRenderer under the player.
        bool up = false;
        if (Direction == "up")
            up = true;
        string DesiredLayer = BottomLayer;
        if (up)
        {
            DesiredLayer = TopLayer;
        }
        foreach (SpriteRenderer SR in Player.gameObject.GetComponentsInChildren<SpriteRenderer>())
        {
            SR.sortingLayerName = DesiredLayer;
        }

    }


    //Collider Layer
    public void LayerTransition(bool up)
    {
        // Going down, WallsCollider moves to TopCollisionLayer and the other colliders to
        // BottomCollisionLayer. Going up, WallsCollider moves to NextWallsCollisionLayer and the
        // others to TopCollisionLayer.
        string DesiredLayer = TopCollisionLayer;
        string OtherSpritesLayer = BottomCollisionLayer;
        if (up)
        {
            OtherSpritesLayer = TopCollisionLayer;
            DesiredLayer = NextWallsCollisionLayer;
        }
        foreach (Collider2D col in Player.gameObject.GetComponentsInChildren<Collider2D>())
        {
            if (col.gameObject.name == "WallsCollider")
            {
                col.gameObject.layer = LayerMask.NameToLayer(DesiredLayer);
            }
            else
            {
                col.gameObject.layer = LayerMask.NameToLayer(OtherSpritesLayer);
            }
        }
    }


    //check direction of jump
    public string GetDirection()
    {
        // Also refreshes Player. A root on BottomCollisionLayer means the player is below, so the
        // jump goes up; any other layer, "Jumping" included, gives "down".
        Player = GameManager.instance.player;
        if (Player.layer == LayerMask.NameToLayer(BottomCollisionLayer))
        {
            return "up";
        }
        return "down";
    }


    //jump
    public void Jump()
    {
        string Direction = GetDirection();
        GeneralFunctions.PlayerCatMove(false);
        // Every player child except minimap icons moves to "Jumping". Afterwards, EndJump's
        // LayerTransition resets only the objects that carry a Collider2D.
        foreach (Transform child in Player.GetComponentsInChildren<Transform>())
        {
            if (child.gameObject.layer != LayerMask.NameToLayer("MinimapIcons"))
            {
                child.gameObject.layer = LayerMask.NameToLayer("Jumping");
            }
        }

        if (Direction == "up")
        {
            OriginalJumpParentLayer = JumpParent.layer;
            JumpParent.layer = LayerMask.NameToLayer("Jumping");
        }
        else
        {
            OriginalJumpParentLayer = JumpParentDown.layer;
            JumpParentDown.layer = LayerMask.NameToLayer("Jumping");
        }
        StartJumpProcess(Direction);
    }
    /// <summary>
    /// While parented, the player follows the jump parent's transform as the Animator, triggered
    /// with the direction name, moves it.
    /// </summary>
    public void StartJumpProcess(string Direction)
    {
        if (Direction == "up")
        {
            Player.transform.parent = JumpParent.transform;
        }
        else
        {
            Player.transform.parent = JumpParentDown.transform;
        }
        GetComponent<Animator>().SetTrigger(Direction);
    }

    public void StartPlayerAnimation(string trigger)
    {
        foreach (Animator an in Player.GetComponentsInChildren<Animator>())
        {
            if (an.gameObject.name == "cat-full")
            {
                an.SetTrigger(trigger);
            }
        }
    }
    /// <summary>
    /// Reverses Jump: sets collision layers for the new level, re-enables movement, returns the
    /// "cat-full" animator to idle, unparents the player and restores the saved jump parent layer.
    /// </summary>
    public void EndJump(string Direction)
    {
        bool up = false;
        if (Direction == "up")
            up = true;
        LayerTransition(up);
        GeneralFunctions.PlayerCatMove(true);

        foreach (Animator an in Player.GetComponentsInChildren<Animator>())
        {
            if (an.gameObject.name == "cat-full")
            {
                an.SetTrigger("idle");
            }
        }
        Player.transform.parent = null;

        if (up)
        {
            JumpParent.layer = OriginalJumpParentLayer;
        }
        else
        {
            JumpParentDown.layer = OriginalJumpParentLayer;
        }


    }

    //Buttons
    public void SetButtons(bool Top)
    {
        if (Top)
        {
            ButtonText.GetComponent<TextMeshProUGUI>().text = "PUSH";
        }
        else
        {
            ButtonText.GetComponent<TextMeshProUGUI>().text = "JUMP";
        }
    }

    /// <summary>
    /// Marks the boulder as pushed so later SetLayer and ButtonPushed calls treat it as moved. It
    /// then relabels the button JUMP and sets the Animator bools that lower the button and the
    /// boulder.
    /// </summary>
    public void PushBoulder()
    {
        CurrentGameState.GeneralChanges[GeneralChangesID] = true;
        SetButtons(false);
        Button.GetComponent<Animator>().SetBool("TalkDown", true);
        Button.GetComponent<Animator>().SetBool("TalkUp", false);
        GetComponent<Animator>().SetBool("Top", false);
    }

    /// <summary>
    /// The boulder draws on TopLayer only while StartAtTop is set and its flag is still false. Once
    /// pushed, or at a bottom-start point, it uses BottomLayer.
    /// </summary>
    public void SetLayer()
    {
        if (StartAtTop)
        {
            if (CurrentGameState.GeneralChanges[GeneralChangesID] == false)
            {
                BoulderSprite.GetComponent<SpriteRenderer>().sortingLayerName = TopLayer;
            }
            else
            {
                BoulderSprite.GetComponent<SpriteRenderer>().sortingLayerName = BottomLayer;
            }
        }
        else
        {
            BoulderSprite.GetComponent<SpriteRenderer>().sortingLayerName = BottomLayer;
        }
    }

    public void ButtonPushed()
    {
        // The button is disabled before acting, so a repeated press cannot start a second push or
        // jump.
        Button.GetComponent<Button>().interactable = false;

        if (StartAtTop)
        {
            if (CurrentGameState.GeneralChanges[GeneralChangesID] == false)
            {
                PushBoulder();
            }
            else
            {
                Jump();
            }
        }
        else
        {
            Jump();
        }
    }

    public void Initialize()
    {
        Player = GameManager.instance.player;
        // If GeneralChangesID is missing from GeneralChanges, this object is destroyed, since
        // SetLayer, ButtonPushed and RemoveDuplicate all index that key.
        if (CurrentGameState.GeneralChanges.ContainsKey(GeneralChangesID))
        {

            if (StartAtTop && GeneralChangesID != "jump-")
            {
                if (CurrentGameState.GeneralChanges[GeneralChangesID] == false)
                {

                    GetComponent<Animator>().SetBool("Top", true);
                    SetButtons(true);
                    SetLayer();
                }
                else
                {
                    SetButtons(false);
                    SetLayer();
                }
            }
            else
            {
                SetButtons(false);
                SetLayer();
            }

        }
        else
        {
            Debug.Log("INCORRECT ID " + gameObject.name);
            Destroy(gameObject);
        }

        Invoke("RemoveDuplicate", 1f);
    }

    /// <summary>
    /// The first object to register an ID keeps it and copies its current flag into
    /// GeneralChangesScene; any later object with the same ID destroys itself.
    /// </summary>
    public void RemoveDuplicate()
    {
        //Check If It is already in currentState, if it is, it is a duplicate so destroy, if not, save it.
        if (CurrentGameState.GeneralChangesScene.ContainsKey(GeneralChangesID) == false)
        {
            CurrentGameState.GeneralChangesScene.Add(GeneralChangesID, CurrentGameState.GeneralChanges[GeneralChangesID]);
        }
        else
        {
            Debug.Log("REMOVING DUPLICATE " + gameObject.name);
            Destroy(gameObject);
        }

    }
    private void Start()
    {
        Invoke("Initialize", 1f);
    }
}
