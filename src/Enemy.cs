/*
 * Holds the experience and currency an enemy awards, set once at construction.
 */
using UnityEngine;

public class Enemy 
{
    public int experienceGiven { get; private set; }
    public int currencyGiven { get; private set; }

    public Enemy(int experience, int currency)
    {
        experienceGiven = experience;
        currencyGiven = currency;
    }
}
