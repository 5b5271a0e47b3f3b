/*
 * Switches which of two characters the menu shows and refreshes the panels that depend on it. The
 * button click runs StartAnimation, which drives this object's Animator and fires "switch" on five
 * panels. SwitchCharacter flips CurrentGameState.ActiveCharacter, re-reads the active combatant,
 * and refreshes the name label, equipped names, stats and ability list. Start must run first,
 * because it looks up every panel by its scene name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeCharacter : MonoBehaviour
{
    Animator animator;

    GameObject CharacterPanel; 

    GameObject Headwear;
    GameObject Body;
    GameObject Ability;
    GameObject Collar;
    GameObject EquipMenu;

    public GameObject AbilityPanel;

    public void UpdateMenu(string name)
    {
        this.GetComponentInChildren<Text>().text = name;
        EquipMenu.GetComponent<EquipMenu>().EquipNames(GeneralFunctions.GetActiveExploreCombatant());
        CharacterPanel.GetComponent<CharacterStats>().PopulateStats(GeneralFunctions.GetActiveExploreCombatant());
    }

    public void StartAnimation()
    {
        // "Player" sets the "player" bool to false and fires "r-up"; "Sidekick" sets it to true
        // and fires "r-down". Any other value sets neither, but the five "switch" triggers below
        // still fire.
        if (CurrentGameState.ActiveCharacter == "Player")
        {
            animator.SetBool("player", false);
            animator.SetTrigger("r-up");
        }
        else if (CurrentGameState.ActiveCharacter == "Sidekick")
        {
            animator.SetBool("player", true);
            animator.SetTrigger("r-down");
        }
        CharacterPanel.GetComponent<Animator>().SetTrigger("switch");
        Headwear.GetComponent<Animator>().SetTrigger("switch");
        Ability.GetComponent<Animator>().SetTrigger("switch");
        Collar.GetComponent<Animator>().SetTrigger("switch");
        Body.GetComponent<Animator>().SetTrigger("switch");
    }
    

    public void SwitchCharacter()
    {
        // Any value other than "Player", including an unset one, becomes "Player".
        if (CurrentGameState.ActiveCharacter == "Player")
        {
            CurrentGameState.ActiveCharacter = "Sidekick";
        }
        else
        {
            CurrentGameState.ActiveCharacter = "Player";
        }
        // The combatant is read after the toggle, so the label, equipment, stats and abilities all
        // show the newly active character.
        UpdateMenu(GeneralFunctions.GetActiveExploreCombatant().Name);
        AbilityPanel.GetComponent<AbilityMenu>().PopulateAbilities(GeneralFunctions.GetActiveExploreCombatant());
    }

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns null for a missing or inactive object, and the GetComponent
        // calls that follow would then throw a NullReferenceException.
        CharacterPanel = GameObject.Find("CharacterPanel");

        Headwear = GameObject.Find("Button-Headwear");
        Ability = GameObject.Find("Button-Ability");
        Collar = GameObject.Find("CollarContainer");
        Body = GameObject.Find("Button-Body");
        EquipMenu = GameObject.Find("EquippedPanel");
        animator = this.GetComponent<Animator>();
        EquipMenu.GetComponent<EquipMenu>().EquipNames(GeneralFunctions.GetActiveExploreCombatant());
        this.GetComponentInChildren<Text>().text = GeneralFunctions.GetActiveExploreCombatant().Name;
        this.GetComponent<Button>().onClick.AddListener(StartAnimation);
    }
}
