/*
 * Detaches the object from its parent at start and destroys it after DestroyIn seconds.
 */
using UnityEngine;

public class CombatAnimationDestroyExemption : MonoBehaviour
{
    public float DestroyIn;

    public void DestroyOn()
    {
        Destroy(gameObject);
    }

    void Start()
    {
        transform.parent = null;
        Invoke("DestroyOn", DestroyIn);
    }
}
