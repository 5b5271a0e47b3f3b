/*
 * Holds the note chosen in the list and shows it when ChangeNote runs with Changing set, then
 * resets the flag so it runs once per selection.
 */
using UnityEngine;

public class NotesBody : MonoBehaviour
{
    public INote ThisNote;
    public bool Changing;
    public GameObject Scrollbar;
    public GameObject Scrollable;

    public void ChangeNote()
    {
        if (Changing)
        {
            GetComponentInParent<NotesMenu>().PopulateNote(ThisNote);
            GetComponent<Animator>().SetTrigger("up");
            Changing = false;
        }
    }
    public void Start()
    {
        Scrollable.GetComponent<RectTransform>().pivot = new Vector2(0,1);
    }
}
