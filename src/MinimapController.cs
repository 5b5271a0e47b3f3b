/*
 * Drives a minimap panel through animator flags that mirror the persistent game stats, and renders
 * its camera on a slow timer. Start waits half a second before SetUpMap, which copies the stored
 * large, small, hidden and enabled states into the animator and collects every object tagged Icon.
 * Zoom then steps the camera's orthographic size between 20 and 60 and rescales those icons. Size,
 * Hide and TemporaryHide change the flags, and MapSlowDown reschedules itself to redraw the map.
 */
using System.Collections.Generic;
using UnityEngine;

public class MinimapController : MonoBehaviour
{
    public GameObject ButtonZoomIn;
    public GameObject ButtonZoomOut;
    public GameObject ButtonHide;
    public GameObject ButtonSize;
    public Camera MapCamera;
    private int MapUpdateInterval = 30;
    private int MapCounter;
    private int MapCullingMask;
    /// <summary>
    /// Filled once in SetUpMap, so icons created later are not rescaled by Zoom, which reads only
    /// the GameObject of each pair.
    /// </summary>
    private List<KeyValuePair<float, GameObject>> Icons = new List<KeyValuePair<float, GameObject>>();
    public void Zoom(bool In)
    {
        if(In)
        {
            // Zooming in shrinks the view by 20 units and scales each icon's x and y by the new
            // size over the old, which keeps icons the same size on screen. At 60 the size becomes
            // 40 and icons scale by 40/60, about 0.67. At 20 or below it only clamps to 20.
            if(MapCamera.orthographicSize > 20)
            {
                float mapcamera = MapCamera.orthographicSize;
                MapCamera.orthographicSize -= 20;
                float factor = MapCamera.orthographicSize / mapcamera;
                foreach (KeyValuePair<float, GameObject> entry in Icons)
                {
                    if (entry.Value != null)
                    {
                        entry.Value.transform.localScale = new Vector3(entry.Value.transform.localScale.x * factor, entry.Value.transform.localScale.y * factor, entry.Value.transform.localScale.z);
                    }
                }
            }
            else
            {
                MapCamera.orthographicSize = 20;
            }
            
        }
        else
        {
            // Zooming out mirrors this: 40 becomes 60 and icons scale by 1.5, while 60 or above is
            // clamped to 60.
            if(MapCamera.orthographicSize < 60)
            {
                float mapcamera = MapCamera.orthographicSize;
                MapCamera.orthographicSize += 20;
                float factor = MapCamera.orthographicSize / mapcamera;
                foreach (KeyValuePair<float, GameObject> entry in Icons)
                {
                    if (entry.Value != null)
                    {
                        entry.Value.transform.localScale = new Vector3(entry.Value.transform.localScale.x * factor, entry.Value.transform.localScale.y * factor, entry.Value.transform.localScale.z);
                    }
                }
            }
            else
            {
                MapCamera.orthographicSize = 60;
            }
            
        }
    }
    public void Size()
    {
        // Toggles between the two layouts; any state where Small is not set, including neither
        // flag set, switches to Small.
        if(CurrentGameState.GameStats.MinimapSmall)
        {
            GetComponent<Animator>().SetBool("Large", true);
            GetComponent<Animator>().SetBool("Small", false);
            CurrentGameState.GameStats.MinimapLarge = true;
            CurrentGameState.GameStats.MinimapSmall = false;
        }
        else
        {
            GetComponent<Animator>().SetBool("Small", true);
            GetComponent<Animator>().SetBool("Large", false);
            CurrentGameState.GameStats.MinimapLarge = false;
            CurrentGameState.GameStats.MinimapSmall = true;
        }
    }
    public void Hide()
    {
        CurrentGameState.GameStats.MinimapHidden = !CurrentGameState.GameStats.MinimapHidden;
        GetComponent<Animator>().SetBool("Hidden", CurrentGameState.GameStats.MinimapHidden);
    }
    public void TemporaryHide(bool Start)
    {
        // Acts only while the minimap is enabled. Starting a temporary hide always hides the map
        // and its hide button. Ending it shows the button again but restores the map only if the
        // player had not hidden it through Hide.
        if (!CurrentGameState.GameStats.MinimapHidden)
        {
            if (CurrentGameState.GameStats.MinimapEnabled)
            {
                if (Start)
                {
                    GetComponent<Animator>().SetBool("Hidden", true);
                    ButtonHide.SetActive(false);
                }
                else
                {
                    GetComponent<Animator>().SetBool("Hidden", false);
                    ButtonHide.SetActive(true);
                }
            }
        }else
        {
            if (CurrentGameState.GameStats.MinimapEnabled)
            {
                if (Start)
                {
                    GetComponent<Animator>().SetBool("Hidden", true);
                    ButtonHide.SetActive(false);
                }
                else
                {
                    GetComponent<Animator>().SetBool("Hidden", true);
                    ButtonHide.SetActive(true);
                }
            }
        }
        
    }

    public void MapSlowDown()
    {
        if (MapCamera != null)
        {
            // Renders only when at least one tick has passed and the map is not hidden, so with
            // the 0.2-second timer the camera draws at most every 0.4 seconds: counter 0 goes to
            // 1, and the next tick renders and resets it. While hidden, the counter keeps growing
            // and the first visible tick renders.
            if (MapCounter >= 1 && !GetComponent<Animator>().GetBool("Hidden"))
            {
                MapCamera.Render();
                MapCounter = 0;
            }
            else
            {
                MapCounter += 1;
            }
            // Rescheduling sits inside the null check, so the loop ends once MapCamera is gone.
            Invoke("MapSlowDown", 0.2f);
        }
    }
    public void SetUpMap()
    {
        MapCullingMask = MapCamera.cullingMask;
        GetComponent<Animator>().SetBool("Large", CurrentGameState.GameStats.MinimapLarge);
        GetComponent<Animator>().SetBool("Small", CurrentGameState.GameStats.MinimapSmall);
        GetComponent<Animator>().SetBool("Hidden", CurrentGameState.GameStats.MinimapHidden);
        GetComponent<Animator>().SetBool("Enabled", CurrentGameState.GameStats.MinimapEnabled);
        if(CurrentGameState.GameStats.MinimapEnabled == false)
        {
            GetComponent<Animator>().SetTrigger("Disable");
        }
        foreach (Transform loc in GameManager.instance.player.GetComponentsInChildren<Transform>())
        {
            if (loc.gameObject.name == "Minimap Icon")
            {
                loc.localScale = new Vector3(1, 1, 1);
            }
        }
        foreach(GameObject icon in GameObject.FindGameObjectsWithTag("Icon"))
        {
            Icons.Add(new KeyValuePair<float, GameObject>(Screen.width * icon.GetComponent<RectTransform>().rect.width / 100, icon));
        }
    }
    void Start()
    {
        Invoke("SetUpMap", 0.5f);
    }
}
