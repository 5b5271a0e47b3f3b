// Stand-in for Steamworks.NET (SteamUserStats) and the SteamManager sample script that its projects copy:
// no Steam client, the achievements set is kept in memory.
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    public static class SteamUserStats
    {
        public static bool SetAchievement(string pchName)
        {
            SteamAchievements.Set.Add(pchName);
            return true;
        }

        public static bool StoreStats() { return true; }
    }

    // Only the host and the tests call this.
    public static class SteamAchievements
    {
        public static readonly HashSet<string> Set = new HashSet<string>();
    }
}

// As the sample: one per game, kept across scenes; Initialized once it has awoken, until it is destroyed.
public class SteamManager : MonoBehaviour
{
    static SteamManager instance;

    public static bool Initialized { get { return instance != null; } }

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (instance == this) instance = null;
    }
}
