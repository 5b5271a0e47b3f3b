/*
 * Moves NewParent to this object's world position and to its current parent's local scale, then
 * reparents the object under it while keeping its world transform.
 */
using UnityEngine;

public class ReattachObject : MonoBehaviour
{
    public GameObject NewParent;

    public void Reattach()
    {
        Vector3 originalPosition = gameObject.transform.position;
        Vector3 originalScale = gameObject.transform.parent.transform.localScale;
        Debug.Log(originalScale);
        NewParent.transform.position = originalPosition;
        NewParent.transform.localScale = originalScale;
        gameObject.transform.SetParent(NewParent.transform, true);
    }
}
