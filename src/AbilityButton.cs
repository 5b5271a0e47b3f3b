/*
 * Clicking this button hands its stored ability to the linked info panel's ManageInfo for display.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityButton : MonoBehaviour
{
    public Ability.ability ability;
    public GameObject AbilityInfoPanel;
    public GameObject AbilityPanel;
    public void PopUp()
    {
        AbilityInfoPanel.GetComponent<AbilityInfoPanel>().ManageInfo(ability);
    }
}
