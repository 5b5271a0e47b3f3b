/*
 * Starts the bat's animation after a random delay of up to ten seconds. GetDirection picks a left
 * or right facing at random.
 */
using UnityEngine;

public class BatController : MonoBehaviour
{
    private float batStartTimer;
    private float batDirection;

    void Start()
    {
        batStartTimer = Random.Range(0f, 10f);
    }

    public void GetDirection()
    {
        batDirection = Random.Range(-1f, 1f);

        // Range(-1, 1) picks each side about half the time, and exactly zero counts as right.
        if(batDirection < 0f)
        {
            GetComponent<Animator>().SetBool("left", true);
            GetComponent<Animator>().SetBool("right", false);
        }

        else
        {
            GetComponent<Animator>().SetBool("right", true);
            GetComponent<Animator>().SetBool("left", false);
        }    
    }

    void Update()
    {
        if(batStartTimer >= 0f)
        {
            batStartTimer -= Time.deltaTime;

            if(batStartTimer < 0f)
            {
                GetComponent<Animator>().SetTrigger("start");
            }
        }
    }
}
