/*
 * Sends a part behind (local Z 3) or to the front (local Z 0), and mirrors that in the Reverse
 * flag of its Animator when one is present.
 */
using UnityEngine;

public class BodywearReverse : MonoBehaviour
{
    public void ToBack()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 3);

        if(GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().SetBool("Reverse", true);
        }
    }

    public void ToFront()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);

        if (GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().SetBool("Reverse", false);
        }
    }
}
