/// <summary>
/// A note read as three strings: its name, body and image.
/// </summary>
public interface INote
{
    string getName();
    string getBody();
    string getImage();
}
