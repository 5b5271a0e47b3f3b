/*
 * Animates a UI Text counting up from zero to Experience, labelled with Type. Each Update adds a
 * fixed step while the count is below the target. StillCounting reports whether the count advanced
 * that frame. When the count reaches the target for type "XP", or when EndCount is called, the
 * exact total is shown and, for "XP", awarded to player.
 */
using UnityEngine;
using UnityEngine.UI;
public class ExperienceCounter : MonoBehaviour
{
    public bool StillCounting = true;
    private float CounterTime = 50;
    private bool AddExperience = true;
    public int Experience;
    private float CurrentCount;
    public string Type;
    private float CounterVelocity;
    public CombatantFull.combatantFull player;
    public bool EndCounter;

    public void EndCount()
    {
        // Setting EndCounter stops Update from doing anything more.
        EndCounter = true;

        StillCounting = false;
        AddExperience = false;
        GetComponent<Text>().text = Experience + " " + Type;

        if (Type == "XP")
        {
            player.AddExperience(Experience, player);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Text>().text = CurrentCount + " " + Type;    
    }

    // Update is called once per frame
    void Update()
    {
        if(EndCounter == false)
        {
            if (Experience != 0 && CounterVelocity == 0)
            {
                // The step is fixed on the first frame that Experience is nonzero. For example,
                // 120 XP gives 2.4 per frame and reaches 120 in 50 frames.
                CounterVelocity = Experience / CounterTime;
            }

            StillCounting = false;

            if (CurrentCount < Experience)
            {
                StillCounting = true;
                CurrentCount += CounterVelocity;
                // The running float is truncated for display.
                GetComponent<Text>().text = (int)CurrentCount + " " + Type;
            }

            if ((Type == "XP") && (Experience != 0) && (CurrentCount >= Experience) && AddExperience == true)
            {
                EndCount();
            }
        }
        
    }
}
