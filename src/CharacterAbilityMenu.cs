/*
 * Keeps the ability menu tied to one chosen cat. On start it redraws CharacterMenu for the current
 * player and ticks only the toggle whose object name matches that player's Name. It then wires
 * each toggle, and the purchase button, back to CharacterMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterAbilityMenu : MonoBehaviour
{
    private GameObject CharacterMenu;
    // Start is called before the first frame update
    void Start()
    {
        CharacterMenu = GameObject.Find("CharacterMenu");
        CharacterMenu.GetComponent<CharacterMenu>().characterChanger(CharacterMenu.GetComponent<CharacterMenu>().currentPlayer.Name);
        Toggle[] toogles = GetComponentsInChildren<Toggle>();
        for (int i = 0; i < toogles.Length; i++)
        {
            Toggle toggle = toogles[i];
            if (toggle.name == CharacterMenu.GetComponent<CharacterMenu>().currentPlayer.Name)
            {
                toggle.GetComponent<Toggle>().isOn = true;
            }
            else
            {
                toggle.GetComponent<Toggle>().isOn = false;
            }
            // The toggle variable is declared inside the loop, so each listener captures its own
            // toggle. Only the toggle that switches on calls characterChanger with its object
            // name, so the one switching off does nothing.
            toggle.GetComponent<Toggle>().onValueChanged.AddListener(delegate
            {
                if (toggle.GetComponent<Toggle>().isOn)
                    CharacterMenu.GetComponent<CharacterMenu>().characterChanger(toggle.gameObject.name);
            });
        }

        GameObject.Find("Button-AbilityPurchase").GetComponent<Button>().onClick.AddListener(CharacterMenu.GetComponent<CharacterMenu>().PurchaseAbility);
    }


}
