using UnityEngine;

// Fetch's hideout, reached by the nap network: its bed, Cozy Nook, is claimed from the start.
public static class FetchsHideout
{
    public static void Build()
    {
        Level.Common("wwf");
        Beds.Build("Cozy Nook", 0, 0, null);
        Music.Player("MusicPlayer", "event:/Music/Fetch's Hideout");
    }
}
