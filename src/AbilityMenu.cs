/*
 * Rebuilds the ability list under the scene object named "Content-Abilities", creating one scroll
 * button per ability of the given character. Each button is wired to this panel, the info panel
 * and its ability. Start fills the list for the active explore combatant. ChangeCharacter and
 * EquipButtons call PopulateAbilities again when the character changes or the panel opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityMenu : MonoBehaviour
{
    public bool MenuOut;
    public bool TopLevel;
    public bool PopUpOut;

    public GameObject AbilityInfoPanel;

    public void CloseAbility()
    {

    }

    public void PopulateAbilities(CombatantFull.CatSave currentPlayer)
    {
        // Existing buttons are destroyed first so repeated calls do not pile up. A null player
        // therefore leaves the list empty.
        foreach (Transform child in GameObject.Find("Content-Abilities").transform)
        {
            GameObject.Destroy(child.gameObject);
        }

        int spacing = 0;

        if (currentPlayer != null)
        {
            foreach (var ability in currentPlayer.Abilities)
            {
                var newButton = (GameObject)Instantiate(Resources.Load("UI Prefabs/Button-AbilityInScroll"));
                newButton.transform.SetParent(GameObject.Find("Content-Abilities").transform, false);
                newButton.name = ability.name;
                newButton.GetComponent<AbilityButton>().AbilityPanel = this.gameObject;
                newButton.GetComponent<AbilityButton>().AbilityInfoPanel = AbilityInfoPanel;
                newButton.GetComponent<AbilityButton>().ability = ability;
                // Only direct children named exactly "AbilityName" or "AbilityCost" are filled.
                // The name gets a two-space prefix, and the cost shows effortCost as a number.
                foreach (Transform child in newButton.transform)
                {
                    if (child.name == "AbilityName")
                    {
                        child.GetComponent<Text>().text = "  " + ability.name;
                    }
                    else if (child.name == "AbilityCost")
                    {
                        child.GetComponent<Text>().text = ability.effortCost.ToString();
                    }
                }
                spacing += 40;
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        PopulateAbilities(GeneralFunctions.GetActiveExploreCombatant());
    }
}
