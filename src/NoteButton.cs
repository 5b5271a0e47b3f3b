/*
 * Shows one collectible note as a button in the notes list and hands that note to the note body
 * panel. CheckButton looks up the note by Name and finds its discovered flag in
 * CurrentGameState.Notes, matching by name. SelectNote passes the note to NotesBody through its
 * down animation, and LaunchNote passes it directly through ChangeNote.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class NoteButton : MonoBehaviour
{
    public string Name;
    public INote ThisNote;
    public GameObject NotesBodyPanel;
    public GameObject NoteScrollable;
    public void CheckButton()
    {

        ThisNote = new ConcreteNote().GetNote(Name);
        // A note missing from the collection leaves the button unchanged.
        foreach(KeyValuePair<INote, bool> entry in CurrentGameState.Notes)
        {
            if(ThisNote.getName() == entry.Key.getName())
            {
                if (entry.Value)
                {
                    foreach(Image image in GetComponentsInChildren<Image>())
                    {
                        // GetComponentsInChildren includes the button's own Image, which is
                        // skipped so only the child picture changes.
                        if (image.transform != this.gameObject.transform)
                        {
                            image.sprite = Resources.Load<Sprite>("Sprites/Notes/" + ThisNote.getImage());
                            image.enabled = true;
                        }
                    }
                    GetComponent<Button>().interactable = true;
                    GetComponentInChildren<TextMeshProUGUI>().text = entry.Key.getName();
                }
                else
                {
                    GetComponent<Button>().interactable = false;
                    GetComponentInChildren<TextMeshProUGUI>().text = "???";
                    foreach (Image image in GetComponentsInChildren<Image>())
                    {
                        if (image.transform != this.gameObject.transform)
                        {
                            image.enabled = false;
                        }
                    }
                }
            }
        }
        
    }
    public void SelectNote()
    {
        NotesBodyPanel.GetComponent<NotesBody>().Changing = true;
        NotesBodyPanel.GetComponent<NotesBody>().ThisNote = ThisNote;
        NotesBodyPanel.GetComponent<Animator>().SetTrigger("down");
    }
    public void LaunchNote()
    {
        // Changing must be set first, or ChangeNote does nothing.
        NotesBodyPanel.GetComponent<NotesBody>().Changing = true;
        NotesBodyPanel.GetComponent<NotesBody>().ThisNote = ThisNote;
        NotesBodyPanel.GetComponent<NotesBody>().ChangeNote();
    }
    void Start()
    {
        CheckButton();
    }
}
