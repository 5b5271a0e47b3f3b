/*
 * Calls SetOpen on the nearest CloseOnTapAway in the parent or grandparent, and does nothing if
 * neither has one.
 */
using UnityEngine;

public class SetOpenInParent : MonoBehaviour
{
    public void Open()
    {
        Transform setopentransform = null;
        if (transform.parent.GetComponent<CloseOnTapAway>() != null)
        {
            setopentransform = transform.parent;
        }
        else if(transform.parent.transform.parent.GetComponent<CloseOnTapAway>() != null)
        {
            setopentransform = transform.parent.transform.parent;
        }
        if(setopentransform != null)
        {
            setopentransform.gameObject.GetComponent<CloseOnTapAway>().SetOpen();
        }
    }
}
