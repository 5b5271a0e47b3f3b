/*
 * When interacted with, heals every combatant in CurrentGameState by a fiftieth of their
 * MaxHealth, shows a "+NHP" notification for each, then destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class strawberry : Interactable
{
    protected override void Start()
    {
        base.Start();
    }

    public override void Interaction()
    {
        foreach (CombatantFull.CatSave save in CurrentGameState.combatants)
        {
            // The int cast truncates: MaxHealth 120 gives 2.4, so 2 HP, and any MaxHealth below 50
            // heals 0.
            int healingAmount = (int)(save.MaxHealth / 50f);
            save.Health += healingAmount;
            GameObject go = Instantiate((GameObject)Resources.Load("Tools/NotificationText"));
            go.GetComponent<TMPro.TextMeshProUGUI>().text = "+" + healingAmount + "HP";
            go.transform.SetParent(GameObject.Find("NotificationCanvas").transform, false);
        }
        Destroy(gameObject);
    }
}
