/*
 * A button that applies the inventory item named in "Text-ItemName" to one of two menu characters,
 * then refreshes bars, the inventory list and stats. Awake builds the Combatant on this object
 * according to the GameObject's name, points the health and effort bars at it, and saves it. Start
 * hooks Use to the button click. Use builds an ability from the item, then either adds a permanent
 * stat boost or runs UseAttack against this character. It saves, lowers the inventory count, and
 * rebuilds everything through CreateAndSetCombatant.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UseItem : MonoBehaviour
{
    public CharacterStats characterStats;

    public GameObject TargetHealth;
    public GameObject TargetEffort;

    private void Awake()
    {
        CreateAndSetCombatant();
    }

    public void CreateAndSetCombatant()
    {
        // Only an object named exactly "Button-UsePlayer" becomes "Nugget"; any other name becomes
        // "Sausage".
        if (this.gameObject.name == "Button-UsePlayer")
        {
            this.gameObject.GetComponentInChildren<Text>().text = "Nugget";
            this.GetComponent<Combatant>().CreatePlayer("Nugget", 0);
        }
        else
        {
            this.gameObject.GetComponentInChildren<Text>().text = "Sausage";
            this.GetComponent<Combatant>().CreatePlayer("Sausage", 0);
        }
        TargetHealth.GetComponent<BarSizeManager>().Combatant = this.gameObject;
        TargetEffort.GetComponent<BarSizeManager>().Combatant = this.gameObject;

        // Bar sizes are fractions: 30 health of 40 gives 0.75. The double casts avoid integer
        // division, which would give 0. A zero maximum gives NaN or Infinity instead of an
        // exception.
        TargetHealth.GetComponent<BarSizeManager>().ChangeSize(( (double)this.GetComponent<Combatant>().Health / (double)this.GetComponent<Combatant>().MaxHealth));
        TargetEffort.GetComponent<BarSizeManager>().ChangeSize(((double)this.GetComponent<Combatant>().Effort / (double)this.GetComponent<Combatant>().MaxEffort));
        this.gameObject.GetComponent<Combatant>().SaveToCatSave();
    }

    public void Use()
    {
        // An empty item name means nothing is selected, and the click does nothing.
        if(GameObject.Find("Text-ItemName").GetComponent<TextMeshProUGUI>().text != "")
        {
            string userName = this.GetComponent<Combatant>().Name;
            Item.item item = Item.GetItemByName(GameObject.Find("Text-ItemName").GetComponent<TextMeshProUGUI>().text);

            // The component is rebuilt as "Nugget" before ProduceAbility receives it as the user.
            // It is then rebuilt under the name saved above before being added as the target. user
            // and targets[0] are the same component.
            this.GetComponent<Combatant>().CreatePlayer("Nugget", 0);
            Combatant user = this.GetComponent<Combatant>();

            Ability.ability HybridAbilityPrimer = Ability.ability.ProduceAbility(item.Ability, user, item);
            List<Combatant> targets = new List<Combatant>();

            this.GetComponent<Combatant>().CreatePlayer(userName, 0);

            targets.Add(this.GetComponent<Combatant>());
            Debug.Log(HybridAbilityPrimer.getName());
            // MenuUsable items add EffectSize to the StatsPermaBoost entry for StatAffected. For
            // example, Strength with EffectSize 2 adds 2 to index 0 and shows the "Strength Up
            // Menu" pop-up. All other items go through UseAttack with this character as the only
            // target.
            if(item is Item.item.MenuUsable)
            {
                foreach (Combatant aCatSave in targets)
                {
                    string nameForPopUp = "";

                    // If StatAffected matches none of the six stats, no boost is added and
                    // nameForPopUp stays empty, but CreateStatusIconsMenu is still called.
                    if (item.StatAffected == Combatant._stat.Strength)
                    {
                        aCatSave.StatsPermaBoost[0] += item.EffectSize;
                        nameForPopUp = "Strength Up Menu";
                    }
                    if (item.StatAffected == Combatant._stat.Finesse)
                    {
                        aCatSave.StatsPermaBoost[1] += item.EffectSize;
                        nameForPopUp = "Finesse Up Menu";
                    }
                    if (item.StatAffected == Combatant._stat.Speed)
                    {
                        aCatSave.StatsPermaBoost[2] += item.EffectSize;
                        nameForPopUp = "Speed Up Menu";
                    }
                    if (item.StatAffected == Combatant._stat.Defense)
                    {
                        aCatSave.StatsPermaBoost[3] += item.EffectSize;
                        nameForPopUp = "Defense Up Menu";
                    }
                    if (item.StatAffected == Combatant._stat.Charm)
                    {
                        aCatSave.StatsPermaBoost[4] += item.EffectSize;
                        nameForPopUp = "Charm Up Menu";
                    }
                    if (item.StatAffected == Combatant._stat.Courage)
                    {
                        aCatSave.StatsPermaBoost[5] += item.EffectSize;
                        nameForPopUp = "Courage Up Menu";
                    }
                    HybridAbilityPrimer.CreateStatusIconsMenu(this.gameObject, nameForPopUp);
                }
            }
            else
            {
                user.UseAttack(targets, HybridAbilityPrimer);
            }

            // Saved before the inventory update and before CreateAndSetCombatant calls
            // CreatePlayer again on this component.
            this.GetComponent<Combatant>().SaveToCatSave();

            // Each use takes one from the item's count; the usable list is then rebuilt and the
            // item reselected.
            CurrentGameState.inventory[item]--;
            GameObject.Find("InvCanvas").GetComponent<InventoryMenu>().populateItems("Button-Usable");
            GameObject.Find("InvCanvas").GetComponent<InventoryMenu>().SelectItem(item);

            CreateAndSetCombatant();
            // Stats are refreshed for the active explore combatant, which may differ from the
            // character this button used the item on.
            characterStats.PopulateStats(GeneralFunctions.GetActiveExploreCombatant());
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<Button>().onClick.AddListener(Use);
    }

}
