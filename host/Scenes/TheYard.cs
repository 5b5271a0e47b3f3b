using UnityEngine;
using static Make;

// The second level, reached from Fort Pawprint through its exit.
public static class TheYard
{
    public static void Build()
    {
        Level.Common("ww");
        Level.Exit("TYtoFP", "Fort Pawprint", "FPtoTY", -10, 0);
        Traversal.TheYard();
        Beds.Build("Pipe Dreams", 4, 6, "TYtoFP");
        Conversation.Yard();
    }
}
