/*
 * Rebuilds the ability list. It clears every child of Content-Abilities, then adds one
 * Button-AbilityInScroll prefab per ability, named after that ability.
 */
using UnityEngine;
using UnityEngine.UI;
public class MewgicCanvas : MonoBehaviour
{
     

    public void PopulateAbilities(Combatant currentPlayer)
    {
        foreach (Transform ButtonChild in GameObject.Find("Content-Abilities").transform)
        {
            Destroy(ButtonChild.gameObject);
        }

        foreach (Ability.ability ability in currentPlayer.abilities)
        {
            GameObject temp = Instantiate(Resources.Load("UI Prefabs/Button-AbilityInScroll")) as GameObject;

            // Passing false keeps the prefab's local layout instead of its world position.
            temp.transform.SetParent(GameObject.Find("Content-Abilities").transform, false);

            temp.name = ability.name;
        }
    }
}
