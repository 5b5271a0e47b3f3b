/*
 * Fills an ability detail panel's text fields and icon rows from an ability record. It picks one
 * of three sources: fixed "Run" text, the data of the item the ability is tied to, or the
 * ability's own data. ManageInfo stores the ability and fires the Animator's "switch" trigger. The
 * parameterless UpdateAbility then redraws from that stored field, which is the state shared
 * between the animation call and the draw. The one-argument UpdateAbility stores and draws at
 * once. Each draw clears the Applies and Uses icon rows, then creates icon prefabs loaded from
 * Resources by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilityInfoPanel : MonoBehaviour
{
    public GameObject Title;
    public GameObject Description;
    public GameObject Targets;
    public GameObject Uses;
    public GameObject Power;
    public GameObject Effort;
    public GameObject Applies;

    /// <summary>
    /// Last ability passed to ManageInfo or the one-argument UpdateAbility. The parameterless
    /// UpdateAbility redraws from it, so calling that first passes the field's default value to
    /// PopulateInfo.
    /// </summary>
    private Ability.ability AbilityToDisplay;

    public void UpdateAbility()
    {
        PopulateInfo(AbilityToDisplay);
    }

    public void UpdateAbility(Ability.ability abilityToDisplay)
    {
        AbilityToDisplay = abilityToDisplay;
        PopulateInfo(AbilityToDisplay);
    }

    public void ManageInfo(Ability.ability abilityToDisplay)
    {
        AbilityToDisplay = abilityToDisplay;
        // Only stores the ability and starts the "switch" transition; nothing is drawn until the
        // parameterless UpdateAbility is called.
        this.GetComponent<Animator>().SetTrigger("switch");
    }

    public void PopulateInfo(Ability.ability Ability)
    {
        // GetComponentsInChildren also returns Applies itself and deeper descendants, so the
        // parent check limits destruction to direct children; destroying those removes their
        // descendants too. Destroy is deferred to the end of the frame, so the old icons still
        // exist while this method runs.
        foreach (var t in Applies.GetComponentsInChildren<Transform>())
        {
            if (t.parent.transform == Applies.transform)
            {
                Destroy(t.gameObject);
            }
        }

        foreach (var t in Uses.GetComponentsInChildren<Transform>())
        {
            if (t.parent.transform == Uses.transform)
            {
                Destroy(t.gameObject);
            }
        }

        // A name of exactly "Run" takes priority over item and ability data. It shows fixed texts
        // and one speed icon in Uses, and Applies stays empty because it was cleared above.
        if (Ability.name == "Run")
        {
            Title.GetComponent<Text>().text = "Run Away!";
            Targets.GetComponent<Text>().text = "All Allies";
            Description.GetComponent<Text>().text = "Just skedaddle and leave these enemies in the dust!";
            Power.GetComponent<Text>().text = "N/A";
            Effort.GetComponent<Text>().text = "N/A";
            Instantiate((GameObject)Resources.Load("UI Prefabs/Icon_Speed")).transform.SetParent(Uses.transform, false);
        }
        else
        {
            // A non-empty item name switches the panel to the item found by Item.GetItemByName.
            // The title, description, added effects and targets then come from that item and its
            // own ability, not from the ability passed in.
            if (Ability.item != "")
            {
                var item = Item.GetItemByName(Ability.item);

                Title.GetComponent<Text>().text = item.Name;
                Description.GetComponent<Text>().text = item.Description;

                foreach (var t in item.Ability.AddedEffects)
                {
                    // The effect's Name selects the prefab. For example, an effect named X loads
                    // "UI Prefabs/Icons/X". SetParent with false keeps the prefab's local layout
                    // instead of its world position.
                    Instantiate((GameObject)Resources.Load("UI Prefabs/Icons/" + t.Name)).transform.SetParent(Applies.transform, false);
                }
                string targetString = "";

                // Maps the targets enum to a display label by comparing its ToString name. Any
                // name not listed leaves targetString empty, so the Targets text shows blank.
                if (item.Ability.targets.ToString() == "OneEnemy")
                {
                    targetString = "One Enemy";
                }
                else if (item.Ability.targets.ToString() == "OneAlly")
                {
                    targetString = "One Ally";
                }
                else if (item.Ability.targets.ToString() == "AllEnemy")
                {
                    targetString = "All Enemies";
                }
                else if (item.Ability.targets.ToString() == "AllAlly")
                {
                    targetString = "All Allies";
                }
                else if (item.Ability.targets.ToString() == "Self")
                {
                    targetString = "Self";
                }
                else if (item.Ability.targets.ToString() == "None")
                {
                    targetString = "None";
                }
                else if (item.Ability.targets.ToString() == "Any")
                {
                    targetString = "Any";
                }

                Targets.GetComponent<Text>().text = targetString;

                Power.GetComponent<Text>().text = "N/A";

                if (Item.item.EffectStrength.None.Equals(item.HP) || Item.item.EffectStrength.None.Equals(item.EP) ||
                    Item.item.EffectStrength.None.Equals(item.EX))
                {
                    Power.GetComponent<Text>().text = "N/A";
                }

                // This chain checks HP, EP and EX together, and the first strength found in the
                // order Poor, Good, High, Extreme wins. For example, HP Good and EP Extreme shows
                // "Good". If nothing matches, the "N/A" set earlier stays.
                if (Item.item.EffectStrength.Poor.Equals(item.HP) || Item.item.EffectStrength.Poor.Equals(item.EP) ||
                    Item.item.EffectStrength.Poor.Equals(item.EX))
                {
                    Power.GetComponent<Text>().text = "Poor";
                }
                else if (Item.item.EffectStrength.Good.Equals(item.HP) || Item.item.EffectStrength.Good.Equals(item.EP) ||
                         Item.item.EffectStrength.Good.Equals(item.EX))
                {
                    Power.GetComponent<Text>().text = "Good";
                }
                else if (Item.item.EffectStrength.High.Equals(item.HP) || Item.item.EffectStrength.High.Equals(item.EP) ||
                         Item.item.EffectStrength.High.Equals(item.EX))
                {
                    Power.GetComponent<Text>().text = "High";
                }
                else if (Item.item.EffectStrength.Extreme.Equals(item.HP) || Item.item.EffectStrength.Extreme.Equals(item.EP) ||
                         Item.item.EffectStrength.Extreme.Equals(item.EX))
                {
                    Power.GetComponent<Text>().text = "Extreme";
                }

                // Item-based entries have no effort cost to show, so Effort is "N/A".
                Effort.GetComponent<Text>().text = "N/A";
            }
            else
            {
                // Plain ability path: every field comes from the ability record itself.
                Title.GetComponent<Text>().text = Ability.name;
                Description.GetComponent<Text>().text = Ability.description;

                foreach (var t in Ability.AddedEffects)
                {
                    Instantiate((GameObject)Resources.Load("UI Prefabs/Icons/" + t.Name)).transform.SetParent(Applies.transform, false);
                }
                string targetString = "";

                if (Ability.targets.ToString() == "OneEnemy")
                {
                    targetString = "One Enemy";
                }
                else if (Ability.targets.ToString() == "OneAlly")
                {
                    targetString = "One Ally";
                }
                else if (Ability.targets.ToString() == "AllEnemy")
                {
                    targetString = "All Enemies";
                }
                else if (Ability.targets.ToString() == "AllAlly")
                {
                    targetString = "All Allies";
                }
                else if (Ability.targets.ToString() == "Self")
                {
                    targetString = "Self";
                }
                else if (Ability.targets.ToString() == "None")
                {
                    targetString = "None";
                }
                else if (Ability.targets.ToString() == "Any")
                {
                    targetString = "Any";
                }

                Targets.GetComponent<Text>().text = targetString;

                if (Ability.stat.ToString() != null)
                {
                    // Adds one Uses icon whose prefab name is "UI Prefabs/Icon_" plus the stat
                    // enum's name.
                    Instantiate((GameObject)Resources.Load("UI Prefabs/Icon_" + Ability.stat.ToString())).transform.SetParent(Uses.transform, false);
                }

                // Power here comes only from HPStrength, unlike the item path, which also checks
                // EP and EX. Unmatched values fall through to "N/A".
                if (Item.item.EffectStrength.None.Equals(Ability.HPStrength))
                {
                    Power.GetComponent<Text>().text = "N/A";
                }
                else if (Item.item.EffectStrength.Poor.Equals(Ability.HPStrength))
                {
                    Power.GetComponent<Text>().text = "Poor";
                }
                else if (Item.item.EffectStrength.Good.Equals(Ability.HPStrength))
                {
                    Power.GetComponent<Text>().text = "Good";
                }
                else if (Item.item.EffectStrength.High.Equals(Ability.HPStrength))
                {
                    Power.GetComponent<Text>().text = "High";
                }
                else if (Item.item.EffectStrength.Extreme.Equals(Ability.HPStrength))
                {
                    Power.GetComponent<Text>().text = "Extreme";
                }
                else
                {
                    Power.GetComponent<Text>().text = "N/A";
                }

                // A cost of 0 is shown as "N/A" instead of "0"; a cost of 5 shows "5".
                if (Ability.effortCost != 0)
                {
                    Effort.GetComponent<Text>().text = Ability.effortCost.ToString();
                }
                else
                {
                    Effort.GetComponent<Text>().text = "N/A";
                }
            }
        }
    }
}
