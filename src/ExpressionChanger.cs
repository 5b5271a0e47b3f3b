using UnityEngine;

public class ExpressionChanger : MonoBehaviour
{
    public string Trigger = "";
    public int PercentChance;

    public void CheckForChange()
    {
        // The integer Range excludes 100, so PercentChance 25 fires on 0 to 24; 0 never fires and
        // 100 always does.
        if (Random.Range(0, 100) < PercentChance)
        {
            GetComponent<Animator>().SetTrigger(Trigger);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }
}
