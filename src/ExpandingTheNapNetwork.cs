/*
 * Builds a note whose constructor sets its title, its body text and an image name. The lowercase,
 * clipped spelling in the body is part of the verbatim string and is stored exactly as typed.
 */
using UnityEngine;


[System.Serializable]
public class ExpandingTheNapNetwork : Note
{
    public ExpandingTheNapNetwork()
    {
        Name = "Expanding The Nap Network";
        Body = @"
note to self: these pipes are interestin

i wanna get the nap network out to a whole buncha new places. like the corvid commonwealth, those campgrounds on the other side o the lake. mebbe even the far side of the woods

cool thing is these pipes sometimes lemme take a lil shortcut

buuut this one was blocked at the other end and well i was just a lil too lazy to tunnel on through 

if only some other more go-gettin cat wanted to have a try 

o well. guess ill take a sneaky nap 

- reginald 

";
        Image = "Scrap";
    }
}
