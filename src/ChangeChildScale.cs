using UnityEngine;

public class ChangeChildScale : MonoBehaviour
{
    // the children wait at scale zero until a conversation brings them up to full size.
    public void ScaleUp()
    {
        foreach (Transform child in transform)
        {
            child.localScale = new Vector3(1, 1, 1);
        }
    }
}
