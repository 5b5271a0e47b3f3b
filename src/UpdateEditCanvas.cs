/*
 * Public entry points for the cat customization screen. They forward to the CatSpriteCustomizer on
 * the player held by GameManager and on the Cat preview object. Switching parts updates the player
 * first and then has the preview recheck its part. startEditing fires "down" on GreetingsCanvas's
 * Animator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UpdateEditCanvas : MonoBehaviour
{
    public GameObject Cat;
    public void partSelectorSwitchPart()
    {
        GameManager.instance.player.GetComponent<CatSpriteCustomizer>().partSelectorSwitchPart();
        Cat.GetComponent<CatSpriteCustomizer>().CheckPart();
    }

    public void colouringUpdate()
    {
        GameManager.instance.player.GetComponent<CatSpriteCustomizer>().coloringDisplay();
    }

    public void CheckShapeButton()
    {
        Cat.GetComponent<CatSpriteCustomizer>().CheckPart();
    }

    public void startEditing()
    {
        GameObject title = GameObject.Find("GreetingsCanvas");
        title.GetComponent<Animator>().SetTrigger("down");
    }


}
