/// <summary>
/// Abstract base whose single method turns a note name into a note object.
/// </summary>
public abstract class NoteFactory
{
    public abstract INote GetNote(string Name);
}
