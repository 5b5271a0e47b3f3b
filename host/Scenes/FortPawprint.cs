using UnityEngine;
using static Make;

// The first level: the cats' fort.
public static class FortPawprint
{
    public static void Build()
    {
        Level.Common("fp");
        // where a new game starts: no way back through it
        Level.Exit("TStoFP", "Title Screen", "", -10, 0, "right").GetComponentInChildren<CircleCollider2D>().enabled = false;
        Level.Exit("FPtoTY", "The Yard", "TYtoFP", 10, 0);
        Music.Player("MusicPlayer", "event:/Music/Fort Pawprint");
    }
}
