using UnityEngine;
using static Make;

// The first level: the cats' fort.
public static class FortPawprint
{
    public static void Build()
    {
        Level.Common("fp");
        // where a new game starts: no way back through it
        Level.Exit("TStoFP", "Title Screen", "", -10, 0).GetComponentInChildren<CircleCollider2D>().enabled = false;
        Level.Exit("FPtoTY", "The Yard", "TYtoFP", 10, 0, "right");
        Shopkeeper.Build(3, 2);
        Beds.Build("Nugget's Bed", -4, 6, "TStoFP");
        Traversal.FortPawprint();
        Music.Player("MusicPlayer", "event:/Music/Fort Pawprint");
    }
}
