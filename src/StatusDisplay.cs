/*
 * Cycles a panel through icons for the status effects on the parent Combatant, showing one icon
 * for two seconds at a time. ResetStatuses must run first to copy the effects and create the
 * enumerator. Update then counts the timer down, and NextStatus replaces the panel's children with
 * the next icon prefab, wrapping back to the start at the end. A "Down" status empties the list
 * and hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StatusDisplay : MonoBehaviour
{
    public List<StatusEffect.statusEffect> statusEffects = new List<StatusEffect.statusEffect>();
    float timer;
    IEnumerator<StatusEffect.statusEffect> statusTracker;
    /// <summary>
    /// Stage last read from the Amped effect; it is passed to the icon of any effect whose
    /// ChangeIcon is set.
    /// </summary>
    int AmpedStage;

    public GameObject Panel;

    public void ResetStatuses()
    {
        statusEffects.Clear();
        bool ObservedDown = false;
        // The loop stops at Down, and the Clear also discards any effects added before it.
        foreach (KeyValuePair<StatusEffect.statusEffect, int> status in this.GetComponentInParent<Combatant>().StatusEffects)
        {
            if (status.Key.Name == "Down")
            {
                ObservedDown = true;
                statusEffects.Clear();
                break;
            }

            statusEffects.Add(status.Key);
            if (status.Key.Name == "Amped")
            {
                AmpedStage = status.Value;
            }
        }

        if (statusEffects.Count == 0 | ObservedDown == true)
        {
            Panel.SetActive(false);
        }
        else
        {
            if (!Panel.activeSelf)
            {
                Panel.SetActive(true);
            }
            statusTracker = statusEffects.GetEnumerator();
            // A 0.1 second delay makes the first icon appear almost at once after a reset.
            timer = .1f;
        }
    }
    void NextStatus()
    {
        // At the end of the list the enumerator is reset and the call repeats, so the cycle wraps.
        // Update calls this only while the list is non-empty, so the repeat finds an entry.
        if (!statusTracker.MoveNext())
        {
            statusTracker.Reset();
            NextStatus();
            return;
        }

        // GetComponentsInChildren also returns the panel itself and deeper descendants, so only
        // direct children are destroyed.
        foreach (Transform child in Panel.GetComponentsInChildren<Transform>())
        {
            if (child.parent == Panel.transform)
            {
                Destroy(child.gameObject);
            }
        }

        if (statusTracker.Current.Name != "Down")
        {
            GameObject currentStatus = Instantiate(Resources.Load("UI Prefabs/Icons/" + statusTracker.Current.Name)) as GameObject;
            if (statusTracker.Current.ChangeIcon)
            {
                // AmpedStage changes only when an Amped effect is present, so other ChangeIcon
                // effects reuse the last Amped stage.
                currentStatus.GetComponent<Animator>().SetInteger("Stage", AmpedStage);
            }
            currentStatus.transform.SetParent(Panel.transform, false);
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (statusEffects.Count != 0)
        {
            if (timer > 0)
            {
                timer -= Time.deltaTime;
            }
            if (timer <= 0)
            {
                // Each icon stays up for two seconds before the next one is shown.
                timer = 2;
                NextStatus();
            }
        }
    }
}
