/*
 * Stores the player's settings and shop restock timing as one serializable object. The constructor
 * sets every default. ResetStats restores most of them, but leaves GameHintsOrderCount and
 * SkipTutorial as they are. UpdateRestockTime moves the restock timestamp forward by a whole
 * number of restock periods.
 */
using System;
using UnityEngine;

[Serializable]
public class GameStats
{
    public string lastShopOpened;
    /// <summary>
    /// Each capitalised property reads and writes the public field of the same name, so both paths
    /// change one value.
    /// </summary>
    public string MusicEvent { get { return musicEvent; } set { musicEvent = value; } }
    public DateTime shopsLastRestocked;
    public int restockMinutes;
    public string musicEvent;

    public DateTime ShopsLastRestocked { get { return shopsLastRestocked; } set { shopsLastRestocked = value; } }
    public string LastShopOpened { get { return lastShopOpened; } set { lastShopOpened = value; } }
    public int RestockMinutes { get { return restockMinutes; } set { restockMinutes = value; } }
    public int CombatHintsViewed;
    public bool ViewCombatHints;
    public bool MinimapEnabled;
    public bool MinimapHidden;
    public bool MinimapLarge;
    public bool MinimapSmall;
    public float MasterVolume;
    public bool CombatHintsEnabled; // Turn on hints in the UI
    public bool QuestHintsEnabled; // Quest Pointer on/off
    public string Difficulty;
    public int GameHintsOrderCount;
    public bool SkipTutorial;


    public GameStats() 
    {
        lastShopOpened = "";
        // Fixed starting timestamp that restocks are measured from until UpdateRestockTime moves
        // it.
        shopsLastRestocked = new DateTime(2017, 1, 1, 0, 0, 1);
        restockMinutes = 1;
        CombatHintsViewed = 0;
        ViewCombatHints = true;
        MinimapLarge = true;
        MinimapSmall = false;
        MinimapHidden = false;
        MinimapEnabled = true;
        MasterVolume = 1.0f; // volume is at full by default
        CombatHintsEnabled = true;
        QuestHintsEnabled = true;
        Difficulty = "Classic";
        GameHintsOrderCount = 1;
        SkipTutorial = false;
    }
    /// <summary>
    /// Same values as the constructor, except GameHintsOrderCount and SkipTutorial, which keep
    /// their current values.
    /// </summary>
    public void ResetStats()
    {
        lastShopOpened = "";
        shopsLastRestocked = new DateTime(2017, 1, 1, 0, 0, 1);
        restockMinutes = 1;
        CombatHintsViewed = 0;
        ViewCombatHints = true;
        MinimapLarge = true;
        MinimapSmall = false;
        MinimapHidden = false;
        MinimapEnabled = true;
        MasterVolume = 1.0f; // volume is at full by default
        CombatHintsEnabled = true;
        QuestHintsEnabled = true;
        Difficulty = "Classic";
    }
    /// <summary>
    /// Adds restockMinutes times intervals to the timestamp held by CurrentGameState.GameStats, not
    /// necessarily to this instance. Example: restockMinutes 30 and intervals 2.5 add 75 minutes.
    /// </summary>
    public void UpdateRestockTime(double intervals)
    {
        TimeSpan intervalTime = TimeSpan.FromMinutes(restockMinutes);
        CurrentGameState.GameStats.ShopsLastRestocked += TimeSpan.FromMinutes(intervalTime.TotalMinutes * intervals);
    }
}
