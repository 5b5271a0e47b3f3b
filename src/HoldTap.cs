/*
 * Base class for clickable objects that tell a tap from a hold. OnMouseDown records Time.time, and
 * OnMouseUp compares the elapsed time against 0.2 seconds.
 */
using UnityEngine;

public abstract class HoldTap : MonoBehaviour
{

    float time = .2f;
    float downTime;
    // Start is called before the first frame update
    protected virtual void Start()
    {


    }

    private void OnMouseDown()
    {

        Debug.Log(this.gameObject.name);
        downTime = Time.time;
     
    }

    private void OnMouseUp()
    {

        // A release 0.3 s after the press runs InteractionHold; 0.2 s or less counts as a tap.
        if(Time.time - downTime > time)
        {
            InteractionHold();
        }
        else
        {
            InteractionTap();
        }
    }

    public abstract void InteractionHold();
    public abstract void InteractionTap();
}
