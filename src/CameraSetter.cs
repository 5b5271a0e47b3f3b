using UnityEngine;

public class CameraSetter : MonoBehaviour
{
    // a canvas kept across scenes draws through the camera of the scene just loaded.
    public void SetCamera()
    {
        GameObject mainCamera = GameObject.Find("Main Camera");
        if (mainCamera != null && GetComponent<Canvas>() != null)
        {
            GetComponent<Canvas>().worldCamera = mainCamera.GetComponent<Camera>();
        }
    }
}
