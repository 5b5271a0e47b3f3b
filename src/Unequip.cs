/*
 * Button on an equipment label that clears the matching slot on the character the menu shows,
 * choosing the slot by the name of the button's parent. It then recomputes equipment boosts and
 * redraws the menu. Start finds the menu by name and wires the click.
 */
using UnityEngine;
using UnityEngine.UI;

public class Unequip : MonoBehaviour
{
    private GameObject CharacterMenu;
    public void UnequipItem()
    {
        // Works on the menu's currentPlayer, so the menu must already be showing a character.
        CombatantFull.CatSave character = CharacterMenu.GetComponent<CharacterMenu>().currentPlayer;
        if(transform.parent.name == "Text-CurrentCollarE"){
            character.EquippedCollar = null;
        }
        else if(transform.parent.name == "Text-HeadwearE"){
            character.SetHeadwear = null;
        }
        else if(transform.parent.name == "Text-Slot1E"){
            character.EquippedCollar.Slot1 = null;
        }
        else if(transform.parent.name == "Text-Slot2E"){
            character.EquippedCollar.Slot2 = null;
        }
        else if(transform.parent.name == "Text-Slot3E"){
            character.EquippedCollar.Slot3 = null;
        }
        // Boosts are recomputed before characterChanger, because characterChanger only prints
        // StatsEquipBoost.
        CharacterMenu.GetComponent<CharacterMenu>().EquipStatsBoost(character);
        CharacterMenu.GetComponent<CharacterMenu>().characterChanger(character.Name);
    }

    private void Start() {
        CharacterMenu = GameObject.Find("CharacterMenu");
        gameObject.GetComponent<Button>().onClick.AddListener(UnequipItem);
    }
}
