/*
 * Sends a HoldButton release to either the equipment panel or the ability panel, depending on the
 * menu string. Start subscribes EvaluateHold to onUp, so the choice between hold and tap is made
 * on release. A tap with "Ability" repopulates the ability list for the active combatant; a tap
 * with "Equip" fills the equipment list for equipType. Both paths then fire "up" on the opened
 * panel and on TargetCloser.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipButtons : MonoBehaviour
{
    GameObject EquipMenu;
    GameObject AbilityMenu;

    public GameObject TargetOpen;
    public GameObject TargetCloser;
    public GameObject EquipInfoPanel;

    public string equipType;
    public string menu;

    public void InteractionTap()
    {
        // menu values other than exactly "Equip" or "Ability" do nothing.
        if (menu == "Equip")
        {
            OpenEquip();
        }
        else if (menu == "Ability")
        {
            OpenAbility();
        }
    }

    public void InteractionHold()
    {

    }

    public void OpenAbility()
    {
        // Both panels are looked up again on every open instead of relying on the references found
        // in Start.
        EquipMenu = GameObject.Find("EquippedPanel");
        AbilityMenu = GameObject.Find("AbilityPanel");
        AbilityMenu.GetComponent<AbilityMenu>().PopulateAbilities(GeneralFunctions.GetActiveExploreCombatant());
        AbilityMenu.GetComponent<Animator>().SetTrigger("up");
        TargetCloser.GetComponent<Animator>().SetTrigger("up");
    }

    public void OpenEquip()
    {
        EquipMenu = GameObject.Find("EquippedPanel");
        AbilityMenu = GameObject.Find("AbilityPanel");
        EquipMenu.GetComponent<EquipMenu>().PopulateEquipment(equipType);
        EquipMenu.GetComponent<Animator>().SetTrigger("up");
        TargetCloser.GetComponent<Animator>().SetTrigger("up");
    }


    public void EvaluateHold()
    {

        // _Hold is read when the button is released; a true value runs InteractionHold instead of
        // opening a panel.
        if (this.GetComponent<HoldButton>()._Hold)
        {
            InteractionHold();
        }
        else
        {
            InteractionTap();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        EquipMenu = GameObject.Find("EquippedPanel");
        AbilityMenu = GameObject.Find("AbilityPanel");

        this.GetComponent<HoldButton>().onUp.AddListener(EvaluateHold);
    }
}
