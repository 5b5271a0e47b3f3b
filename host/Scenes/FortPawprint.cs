using UnityEngine;
using static Make;

// The first level: the cats' fort.
public static class FortPawprint
{
    public static void Build()
    {
        Level.Common("fp");
        Level.Exit("TStoFP", "Title Screen", "", -10, 0, "right");
    }
}
