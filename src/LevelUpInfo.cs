/*
 * Fills a name Text and a level Text. Destroy removes the parent object, taking this one with it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpInfo : MonoBehaviour
{
    public GameObject Name;
    public GameObject Level;

    public void SetInfo(string name, string level)
    {
        Name.GetComponent<Text>().text = name;
        Level.GetComponent<Text>().text = level;
    }

    public void Destroy()
    {
        Destroy(transform.parent.gameObject);
    }
}
