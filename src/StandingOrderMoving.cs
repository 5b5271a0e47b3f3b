/*
 * Sorts an object's renderers for a top-down view by giving them a sorting order taken from world
 * Y plus the box collider's Y offset, so objects lower on screen draw in front. Start caches the
 * collider, an optional Disruptor and each renderer in the hierarchy, then OrderInLayer runs once
 * and again every frame while the object is visible. Renderers whose object also carries a
 * StatusIconDisplay are skipped. Each sorted renderer's sorting layer is chosen from this object's
 * physics layer, which is first copied from its parent.
 */
using System.Collections.Generic;
using UnityEngine;

public class StandingOrderMoving : MonoBehaviour
{
    public bool isVisible;
    /// <summary>
    /// Maps each renderer to the StatusIconDisplay on the same object, or to null when there is
    /// none; only null entries get sorted.
    /// </summary>
    Dictionary<Renderer, StatusIconDisplay> children = new Dictionary<Renderer, StatusIconDisplay>();
    float newZ;
    BoxCollider2D boxCollider;
    Disruptor ourDisruptor;



    /// <summary>
    /// This is a failsafe to catch any children objects that don't have an elevation layer.
    /// </summary>
    public void ElevationLayerFailsafe(Renderer renderer)
    {
        string thisLayer = LayerMask.LayerToName(gameObject.layer);
        string rendererSortString = renderer.sortingLayerName;
        // Any layer other than Default, Walls and Walls1 leaves the renderer's sorting layer as it
        // is.
        if (thisLayer == "Default")
        {
            renderer.sortingLayerName = "Standing";
        }
        else if (thisLayer == "Walls")
        {
            renderer.sortingLayerName = "Standing1";
        }
        else if (thisLayer == "Walls1")
        {
            renderer.sortingLayerName = "Standing2";
        }
    }

    public void SetElevationLayerAsParent()
    {
        if (transform.parent != null)
        {
            gameObject.layer = transform.parent.gameObject.layer;
        }
    }

    public void OrderInLayer()
    {
        SetElevationLayerAsParent();
        // Example: y 2.5 with offset -0.5 gives -(2.0)*100 = -200, while y 1.0 with the same
        // offset gives -50, which is higher and draws in front.
        newZ = -(gameObject.transform.position.y + boxCollider.offset.y)*100;
        if (ourDisruptor != null && ourDisruptor.IsPlayer)
        {
            newZ += 0.01f;
        }
        foreach (Renderer ren in children.Keys)
        {
            if (ren != null && children[ren] == null)
            {
                ElevationLayerFailsafe(ren);
                // The int cast truncates toward zero, so -50.7 becomes -50.
                ren.sortingOrder = (int)newZ;
            }
        }
    }


    // Start is called before the first frame update
    void Start()
    {
        boxCollider = gameObject.GetComponent<BoxCollider2D>();
        ourDisruptor = gameObject.GetComponent<Disruptor>();
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            if (child.GetComponent<Renderer>() != null)
            {
                children.Add(child.GetComponent<Renderer>(), child.GetComponent<StatusIconDisplay>());
            }
        }
        OrderInLayer();
    }

    // Update is called once per frame
    void Update()
    {
        if (isVisible)
        {
            OrderInLayer();
        }
    }
    /// <summary>
    /// Unity sends these callbacks for a Renderer on this same GameObject, so sorting pauses while
    /// that renderer is seen by no camera.
    /// </summary>
    private void OnBecameInvisible()
    {
        isVisible = false;
    }
    private void OnBecameVisible()
    {
        isVisible = true;
    }
}
