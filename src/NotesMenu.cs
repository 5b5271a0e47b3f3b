/*
 * Refreshes every active note button under the menu, and fills the body panel's text, title and
 * picture from a chosen note.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class NotesMenu : MonoBehaviour
{
    public GameObject NoteBodyText;
    public GameObject NoteBodyTitle;
    public GameObject NoteBodyImage;
    public GameObject Scrollable;
    public void CheckAllNotes()
    {
        foreach(NoteButton notebutton in GetComponentsInChildren<NoteButton>())
        {
            notebutton.CheckButton();
        }
    }

    public void PopulateNote(INote SelectedNote)
    {
        NoteBodyText.GetComponent<TextMeshProUGUI>().text = SelectedNote.getBody();
        NoteBodyTitle.GetComponent<TextMeshProUGUI>().text = SelectedNote.getName();
        // The picture is loaded from Resources under Sprites/Notes by the note's image name.
        NoteBodyImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/Notes/" + SelectedNote.getImage());

    }
}
