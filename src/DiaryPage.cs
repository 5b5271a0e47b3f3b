/*
 * Builds a note whose constructor sets its title, its body as a verbatim string and its image
 * name. Doubled quotes inside the body stand for one quote character, and the literal keeps its
 * leading and trailing line breaks.
 */
using UnityEngine;


[System.Serializable]
public class DiaryPage : Note
{
    public DiaryPage()
    {
        Name = "Diary Page";
        Body = @"
I can't believe this. Just when I was about to get a promotion, too. I was going to buy a house. A new car — a good one, this time. And what happens?

Well, we all know the answer to that. SEBAR this. SEBAR that. ""Hey Mike, we're shutting the project down because of SEBAR. Round up all the vests and close the site.""

Unbelievable. Wasting my time playing trash collector too. I came here to help build the best lake resort this side of the Rockies. Not pick up used clothing.

We just needed another couple of months. That's all. This would've been my first full project and the whole world just had to take it away from me.  

";
        Image = "Scrap";
    }
}
