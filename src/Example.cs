using UnityEngine;

/// <summary>
/// Empty behaviour whose Start and Update do nothing.
/// </summary>
public class Example : MonoBehaviour
{
    // Start is called once at the beginning.
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
