/*
 * Builds a note whose constructor sets its title, its body text and its image name. The verbatim
 * body keeps its line breaks and trailing spaces exactly as written, so they are part of the
 * stored Body value.
 */
using UnityEngine;


[System.Serializable]
public class EngineTroubles : Note
{
    public EngineTroubles()
    {
        Name = "Engine Troubles";
        Body = @"
My Dearest Jack,

I just wanted to make sure you're aware of one thing about the bulldozer. I love it, I truly, truly, do, but I noticed that if the thing gets hit a few times, it just stops working for a while.

Before you get mad: don't worry. I figured out a way to fix it. I just wanted to make sure you knew. In case maybe you had any ideas? You're the smartest dog I know, so... Please, if you have any ideas.

Yours forever and ever and ever, 

- Bull Dozer (please reply!)  

";
        Image = "Scrap";
    }
}
