/*
 * Clamps an integer to an inclusive range: Clamp(12, 0, 10) returns 10 and Clamp(-3, 0, 10)
 * returns 0.
 */
using UnityEngine;

[System.Serializable]
class Utils
{
    public static int Clamp(int value, int min, int max)
    {
        if (value < min)
        {
            return min;
        }
        else if (value > max)
        {
            return max;
        }
        else
        {
            return value;
        }
    }
}
