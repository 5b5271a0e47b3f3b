using System;
using System.Linq;

[Serializable]
public class Weakness
{
    private Ability.abilityType type;
    //multipliers for how much damage a combatant takes from a certain weakness
    public double HPResist;
    public double EXResist;
    public double EPResist;

    /// <summary>
    /// Stores the three multipliers as given, with no range check. Type can still change later
    /// through its setter.
    /// </summary>
    public Weakness(Ability.abilityType Type, double HPResist, double EXResist, double EPResist)
    {
        this.type = Type;
        this.HPResist = HPResist;
        this.EXResist = EXResist;
        this.EPResist = EPResist;
    }

    //getter and setter for ability type
    public Ability.abilityType Type
    {
        get
        {
            return type;
        }

        set
        {
            type = value;
        }
    }
}
