using System.Linq;
using System.Reflection;

// A battle test: the battle's statics as a fresh launch has them, and a battle in The Yard started by the player.
public abstract class Battle : Play
{
    protected Battle()
    {
        CombatManager.ClearBattleVariables();
        // The field is private and static, so reflection resets it: three enemy positions, none
        // occupied.
        typeof(CombatManager).GetField("EnemyPositionOccupied", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new bool[3]);
    }

    protected static Combatant Fighter(string name) { return CombatManager.initiativeOrder.Single(c => c.Name == name); }

    /// <summary>A new game (then what the test needs before the battle), on to The Yard, then a touch on an enemy (or
    /// a conversation's start) and time for the battle to begin.</summary>
    protected static void StartBattle(string start = "touch Lost Dog", float wait = 3.5f, System.Action before = null)
    {
        NewGame();
        before?.Invoke();
        // The invariant culture keeps the wait as "3.5" where a comma-decimal culture would write
        // "3,5".
        Do("touch FPtoTY", "wait 1.5", start, "wait " + wait.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }
}
