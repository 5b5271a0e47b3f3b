/*
 * Moves this object as a wind gust. After MinimumTimeBetweenGust seconds it rolls once a second
 * until a gust pushes it right. Past x = 75 it returns to x = -75 and waits again.
 */
using UnityEngine;

public class GustOfWind : MonoBehaviour
{
    public float ChanceOfGust;
    public int MinimumTimeBetweenGust;
    private float GustCountDown;
    private bool Blowing;

    // Use this for initialization
    void Start()
    {
        GustCountDown = MinimumTimeBetweenGust;
        Blowing = false;
    }

    // Update is called once per frame
    void Update()
    {
        GustCountDown -= Time.deltaTime;
        if (GustCountDown < 0 && !Blowing)
        {
            // Random.Range with integers returns 0–99, so ChanceOfGust 25 gives a 25% chance per
            // roll. A failed roll retries after one second.
            if (Random.Range(0, 100) < ChanceOfGust)
            {
                Blowing = true;
                GetComponent<Rigidbody2D>().AddForce(gameObject.transform.right * 2000);
            }
            else
            {
                GustCountDown = 1f;
            }
        }
        // Resets the position, the timer and the velocity so that the next gust starts from rest.
        if (transform.position.x > 75)
        {
            transform.position = new Vector3(-75, 0, 0);
            Blowing = false;
            GustCountDown = MinimumTimeBetweenGust;
            GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0, 0);
        }
    }
}
