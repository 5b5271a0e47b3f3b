/*
 * Turns a hold button into two actions. Pressing shows a surprised face and calls
 * PlayerCatMove(false). On release, EvaluateHold checks whether the button was held: a tap
 * restores the face and calls PlayerCatMove(true), while a hold opens the top menu, hides minimaps
 * and hints and plays the menu sound.
 */
using UnityEngine;

public class OpenCharMenu : MonoBehaviour
{
    public GameObject TopMenu;
    public void EvaluateHold()
    {
        if(GetComponent<HoldButton>()._Hold)
        {
            InteractionHold();
        }
        else
        {
            InteractionTap();
        }
    }

    public bool InConvo()
    {
        bool Conversing = false;
        // Reads inConvo from the first child animator on an object named cat-full; returns false
        // if none is found.
        foreach(Animator anim in GameManager.instance.player.GetComponentsInChildren<Animator>())
        {
            if(anim.gameObject.name == "cat-full")
            {
                Conversing = anim.GetBool("inConvo");
                break;
            }
        }
        
        return Conversing;
    }
    public void ButtonDown()
    {
        // Only the first ExpressionHandler is changed, because the loop breaks after one.
        foreach (ExpressionHandler EH in GameManager.instance.player.GetComponentsInChildren<ExpressionHandler>())
        {
            EH.ChangeExpression("omg");
            break;
        }
        GeneralFunctions.PlayerCatMove(false);
    }

    /// <summary>
    /// The hold path never calls PlayerCatMove again, so the state that ButtonDown set stays in
    /// effect while the menu is open.
    /// </summary>
    public void InteractionHold()
    {
        foreach (ExpressionHandler EH in GameManager.instance.player.GetComponentsInChildren<ExpressionHandler>())
        {
            EH.ChangeExpression("default");
            break;
        }
        GameObject player = null;
        // Without a break, the last child named cat-full wins.
        foreach (Transform child in GameManager.instance.player.GetComponentsInChildren<Transform>())
        {
            if (child.name == "cat-full")
            {
                player = child.gameObject;
            }
        }
        player.GetComponent<PlayerAnimationBody>().ActivateBat();
        TopMenu.GetComponent<Animator>().SetTrigger("up");
        foreach(MinimapController MC in GameObject.FindObjectsOfType<MinimapController>())
        {
            MC.GetComponent<MinimapController>().TemporaryHide(true);
        }
        foreach (GameHintManager MC in GameObject.FindObjectsOfType<GameHintManager>())
        {
            MC.GetComponent<GameHintManager>().TemporaryDisable(true);
        }
        // A new instance is created from the event path on CharCanvas's emitter instead of playing
        // that emitter.
        FMOD.Studio.EventInstance StudioEvent;
        StudioEvent = FMODUnity.RuntimeManager.CreateInstance(GameObject.Find("CharCanvas").GetComponent<FMODUnity.StudioEventEmitter>().Event);
        StudioEvent.start();

    }

    public void InteractionTap()
    {
        foreach (ExpressionHandler EH in GameManager.instance.player.GetComponentsInChildren<ExpressionHandler>())
        {
            EH.ChangeExpression("default");
            Debug.Log("tap");
            break;
        }
        GeneralFunctions.PlayerCatMove(true);
    }
    public void Start()
    {
        GetComponent<HoldButton>().onDown.AddListener(ButtonDown);
        GetComponent<HoldButton>().onUp.AddListener(EvaluateHold);
        // Falls back to a scene-wide search by name when no menu is assigned.
        if (TopMenu == null)
        {
            TopMenu = GameObject.Find("TopMenu");
        }
    }
}
