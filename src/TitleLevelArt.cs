/*
 * Shows one randomly chosen object from LevelArt and hides the rest, avoiding repeats until every
 * entry has been shown once.
 */
using System.Collections.Generic;
using UnityEngine;

public class TitleLevelArt : MonoBehaviour
{
    public List<GameObject> LevelArt = new List<GameObject>();
    public List<GameObject> usedLevelArt = new List<GameObject>();

    public void ChangeArt()
    {
        // Once every entry has been shown, the history clears and the cycle starts over.
        if (usedLevelArt.Count == LevelArt.Count)
        {
            usedLevelArt.Clear();
        }
        foreach (GameObject art in LevelArt)
        {
            art.SetActive(false);
        }
        GameObject randomLevel = LevelArt[Random.Range(0, LevelArt.Count)];
        SetArt(randomLevel);
    }

    /// <summary>
    /// Retries by recursion with a fresh random pick until an unused entry comes up; with 4 entries
    /// and 3 used, each try has a one-in-four chance.
    /// </summary>
    public void SetArt(GameObject randomLevel)
    {
        if (!usedLevelArt.Contains(randomLevel))
        {
            randomLevel.SetActive(true);
            usedLevelArt.Add(randomLevel);
        }
        else
        {
            randomLevel = LevelArt[Random.Range(0, LevelArt.Count)];
            SetArt(randomLevel);
        }
    }
}
