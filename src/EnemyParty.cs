/*
 * Describes an enemy party by name, a frequency value and a list of member name strings. All three
 * can be read and replaced through properties.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyParty
{
    string partyName;
    float partyFrequency;
    List<string> partyMembers = new List<string>();

    public EnemyParty(string PartyName, float PartyFrequency, List<string> PartyMembers)
    {
        this.partyName = PartyName;
        this.partyFrequency = PartyFrequency;
        // The caller's list is stored by reference, not copied. Passing null leaves PartyMembers
        // null instead of the empty initial list.
        this.partyMembers = PartyMembers;
    }


    public string PartyName
    {
        get
        {
            return partyName;
        }
        set
        {
            partyName = value;
        }
    }

    public float PartyFrequency
    {
        get
        {
            return partyFrequency;
        }
        set
        {
            partyFrequency = value;
        }
    }

    public List<string> PartyMembers
    {
        get
        {
            return partyMembers;
        }
        set
        {
            partyMembers = value;
        }
    }
}
