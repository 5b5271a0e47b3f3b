/*
 * Animates a bar's fill toward a target fraction by stepping the mask's X scale. ChangeSize sets
 * the target and a direction flag. Update calls Adjust only while a flag is set, and Adjust moves
 * CurrentSize by Interval, clamps at the target and clears both flags on arrival. Start hides the
 * fill and calls Initiate a second later, which targets Health or Effort over its maximum for Type
 * HP or EP.
 */
using UnityEngine;

public class BarSizeManager : MonoBehaviour
{
    public GameObject Mask;
    public GameObject Background;
    public GameObject Bar;
    public GameObject Combatant;
    public double CurrentSize;
    public double NewSize;
    public float Interval = 0.01f;
    public bool ChangingUp;
    public bool ChangingDown;
    public TMPro.TextMeshProUGUI BarText;
    public string Type;

    public void ChangeSize(double newSize)
    {
        NewSize = newSize;

        // An equal target takes the else branch; Adjust then finds the sizes equal on its next
        // call and clears the flags.
        if (newSize > CurrentSize)
        {
            ChangingUp = true;
            ChangingDown = false;
        }

        else
        {
            ChangingDown = true;
            ChangingUp = false;
        }
    }

    public void ChangeANumber()
    {
        int maxStat = 1;
        if(Type == "HP")
        {
            maxStat = Combatant.GetComponent<Combatant>().MaxHealth;
        }
        if(Type == "EP")
        {
            maxStat = Combatant.GetComponent<Combatant>().MaxEffort;
        }

        // This truncates: 0.755 of a maximum of 40 gives 30.2, shown as 30. For any other Type the
        // maximum stays 1.
        int currenStat = (int)(CurrentSize * maxStat);

        BarText.text = currenStat.ToString();
    }

    public void Adjust()
    {
        if (ChangingUp)
        {
            CurrentSize += Interval;

            // Clamping lets the equality check below succeed exactly: 0.495 plus 0.01 would
            // overshoot 0.5, so it becomes 0.5.
            if (CurrentSize > NewSize)
            {
                CurrentSize = NewSize;
            }
        }

        else if (ChangingDown)
        {
            CurrentSize -= Interval;

            if (CurrentSize < NewSize)
            {
                CurrentSize = NewSize;
            }
        }

        if (NewSize == CurrentSize)
        {
            ChangingUp = false;
            ChangingDown = false;
        }

        Mask.transform.localScale = new Vector3((float)CurrentSize, Mask.transform.localScale.y, Mask.transform.localScale.z);

        if(BarText != null)
        {
            ChangeANumber();
        }
    }

    public void Initiate()
    {
        if(Type == "HP")
        {
            ChangeSize(((double)Combatant.GetComponent<Combatant>().Health / Combatant.GetComponent<Combatant>().MaxHealth));
        }
        else if(Type == "EP")
        {
            ChangeSize(((double)Combatant.GetComponent<Combatant>().Effort / Combatant.GetComponent<Combatant>().MaxEffort));
        }

        return;
    }

    // Start is called before the first frame update
    void Start()
    {
        Mask.transform.localScale = new Vector3(0f, Mask.transform.localScale.y, Mask.transform.localScale.z);

        // Bars not under CombatPlayer, CombatSidekick or PanelContent are scaled to zero, which
        // hides them even though they keep updating.
        if (transform.parent.transform.parent.transform.name != "CombatPlayer" && transform.parent.transform.parent.transform.name != "CombatSidekick" && transform.parent.name != "PanelContent")
        {
            transform.localScale = new Vector3(0f, 0f, 0f);
        }

        Invoke("Initiate", 1f);
    }

    // Update is called once per frame
    void Update()
    {
        if (ChangingUp == true || ChangingDown == true)
        {
            Adjust();
        }
    }
}
