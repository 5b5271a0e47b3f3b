using UnityEngine;

// On the "CombatAnimation-Status" pop-up: shows the icon ("UI Prefabs/Icon_<name>") of a status or stat, then plays its "up"/"down"/"up-menu" trigger.
public class StatusAnimationController : MonoBehaviour
{
    public string TriggerType;
    public float Timer;

    public void SetIcons(string name)
    {
        Object icon = Resources.Load("UI Prefabs/Icon_" + name);
        if (icon != null)
        {
            GameObject statusIcon = Instantiate(icon) as GameObject;
            statusIcon.transform.SetParent(transform, false);
        }
        else
        {
            Debug.Log("No icon for " + name);
        }
        Invoke("PlayAnimation", Timer);
    }

    void PlayAnimation()
    {
        GetComponent<Animator>().SetTrigger(TriggerType);
    }
}
