/*
 * 0.1 s after Start, sets every child Renderer's sorting order from the collider's base height, so
 * lower objects draw in front.
 */
using UnityEngine;

public class standingOrder : MonoBehaviour
{
    public bool moving;
    float newZ;

    public void OrderInLayer()
    {
        // For example, y 1.5 with a collider offset of 0.2 gives -170. A player's extra 0.01 makes
        // -169.99, which the int cast truncates to -169, putting the player ahead.
        newZ = -(this.gameObject.transform.position.y + this.gameObject.GetComponent<BoxCollider2D>().offset.y) * 100;
        if(this.gameObject.GetComponent<Disruptor>() != null && this.gameObject.GetComponent<Disruptor>().IsPlayer)
        {
            newZ += .01f;
        }
        foreach(Transform child in this.GetComponentsInChildren<Transform>())
        {
            if(child.GetComponent<Renderer>() != null)
            {
                child.GetComponent<Renderer>().sortingOrder = (int)newZ;
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Invoke("OrderInLayer", .1f);
    }
}
