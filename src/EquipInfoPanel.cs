/*
 * Shows an equipment item's name, description, stat-effect icons, immunity icons and ability
 * names. ManageInfo stores the item and fires the Animator's "switch" trigger, and UpdateItem
 * draws the stored item, so ManageInfo must come first. Each draw clears the direct children of
 * the three containers before adding new entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipInfoPanel : MonoBehaviour
{
    public GameObject Title;
    public GameObject Description;
    public GameObject Stats;
    public GameObject Immunities;
    public GameObject Abilities;

    /// <summary>
    /// Item chosen by ManageInfo; null until then, so UpdateItem reads Equip.Name from a null
    /// reference.
    /// </summary>
    Item.item ItemToDisplay;

    public void UpdateItem()
    {
        PopulateInfo(ItemToDisplay);
    }

    public void ManageInfo(Item.item itemToDisplay)
    {
        ItemToDisplay = itemToDisplay;
        this.GetComponent<Animator>().SetTrigger("switch");
    }

    public void PopulateInfo(Item.item Equip)
    {
        Title.GetComponent<Text>().text = Equip.Name;

        Debug.Log(Equip.Description);

        Description.GetComponent<Text>().text = Equip.Description;

        // The parent check skips the container itself and deeper descendants, which are destroyed
        // together with their parent.
        foreach (Transform child in Stats.GetComponentsInChildren<Transform>())
        {
            if (child.parent == Stats.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        foreach (Transform child in Immunities.GetComponentsInChildren<Transform>())
        {
            if (child.parent == Immunities.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
        }
        foreach (Transform child in Abilities.GetComponentsInChildren<Transform>())
        {
            if (child.parent == Abilities.transform)
            {
                GameObject.Destroy(child.gameObject);
            }
        }

        // Creates one icon per status effect, using the effect's Name as the prefab name under "UI
        // Prefabs/Icons/".
        for (int i = 0; i < Equip.StatusEffects.Count; i++)
        {
            Instantiate((GameObject)Resources.Load("UI Prefabs/Icons/" + Equip.StatusEffects[i].Name)).transform.SetParent(Stats.transform, false);
        }
        for (int i = 0; i < Equip.Immunities.Count; i++)
        {
            Instantiate((GameObject)Resources.Load("UI Prefabs/Icons/" + Equip.Immunities[i].Name)).transform.SetParent(Immunities.transform, false);
        }

        // Adds one text entry per ability granted by the item, showing the ability's name.
        foreach (Ability.ability ability in Equip.Abilities)
        {
            var newText = (GameObject)Instantiate((GameObject)Resources.Load("UI Prefabs/AbilityTextInPanel"));
            newText.transform.SetParent(Abilities.transform, false);
            newText.GetComponent<Text>().text = ability.name;
        }
    }
}
