/*
 * Switches the music between sections as the player enters and leaves a trigger area. Each
 * crossing cancels pending switches and selects section C at once. Entering then moves to section
 * A after 3.25 seconds, and leaving moves to section B after 11.5 seconds. Each switch sets one
 * transition parameter to 1 and the other two to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;

public class FetchMusicYard : MonoBehaviour
{
    public MusicSingleton Music;

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject == GameManager.instance.player)
        {
            // Cancelling first stops a delayed switch from an earlier crossing firing after a
            // quick in-and-out.
            CancelInvoke();
            ChangeParameterC();
            Invoke("ChangeParameterA", 3.25f);
        }
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject == GameManager.instance.player)
        {
            CancelInvoke();
            ChangeParameterC();
            Invoke("ChangeParameterB", 4f * 2.875f);
        }
    }

    private void ChangeParameterA()
    {
        Music.ChangeParameter("Section A Transition", 1f);
        Music.ChangeParameter("Section B Transition", 0f);
        Music.ChangeParameter("Section C Transition", 0f);
    }

    private void ChangeParameterB()
    {
        Music.ChangeParameter("Section A Transition", 0f);
        Music.ChangeParameter("Section B Transition", 1f);
        Music.ChangeParameter("Section C Transition", 0f);
    }

    private void ChangeParameterC()
    {
        Music.ChangeParameter("Section A Transition", 0f);
        Music.ChangeParameter("Section B Transition", 0f);
        Music.ChangeParameter("Section C Transition", 1f);
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

}
