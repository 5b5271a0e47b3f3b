/*
 * Picks a click sound for each dialogue response button from the title of the entry that the
 * response leads to: Yes, No or a default.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class ResponseSetSound : MonoBehaviour
{
    public GameObject[] ResponseButtons = new GameObject[4];
    private void OnConversationResponseMenu(Response[] responses)
    {
        // Responses map to buttons by index, so the array needs at least as many buttons as there
        // are responses shown.
        for(int i = 0; i < responses.Length; i++)
        {
            if(responses[i].destinationEntry.Title == "Yes")
            {
                ResponseButtons[i].GetComponent<FMODUnity.StudioEventEmitter>().Event = "event:/Menu/Player Interaction Menu/Yes Answer";
            }
            else if(responses[i].destinationEntry.Title == "No")
            {
                ResponseButtons[i].GetComponent<FMODUnity.StudioEventEmitter>().Event = "event:/Menu/Player Interaction Menu/No Answer";
            }
            else
            {
                ResponseButtons[i].GetComponent<FMODUnity.StudioEventEmitter>().Event = "event:/Menu/Player Interaction Menu/Cycle Dialouge";
            }
        }
    }
}
