/*
 * Builds a note whose constructor sets its title, a week-by-week body and an image name. Because
 * the body is a verbatim string, each blank line between entries is a real line break in the
 * value, and the text keeps its leading and trailing line breaks.
 */
using UnityEngine;


[System.Serializable]
public class JackHammersLog : Note
{
    public JackHammersLog()
    {
        Name = "Jack Hammer's Log";
        Body = @"
Week 1:

Arrived in The Yard with Bull Dozer and got her set up. Gained access to The Tall House and set up my HQ.

Week 2:

Did a little scouting. Cats have a fort set up further down the lake, in the woods. Don't think they can get in here, but I'll keep an eye on them. 

Week 3:

Almost got busted by Alpha when I visited the army and got a little too close to Collieflower. Will need a better approach next time 

Week 4:

Some dumb dog turned rogue from The Farm showed up. Calls himself Barkplug. I tried to get him to sign up, but says he ain't working with Alpha. I dunno. Let him be, for now. Seems crazy. 

Week 5:

Some of these buildings would be good spots for a clandestine meeting, if you catch my drift. 

Week 6:

Cats took out Barkplug, so that's that I guess. Some other dog from The Farm showed up, though. I'll have to watch him. 

Week 7:

That other Farm Dog showed up at The Yard — as well as some cats. Alpha's gonna need to move soon if he wants to keep the element of surprise. I'd better report in soon. 

";
        Image = "Scrap";
    }
}
