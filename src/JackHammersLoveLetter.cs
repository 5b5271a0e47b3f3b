/*
 * Builds a note whose constructor sets its title, its body text and an image name, and does
 * nothing else. The body is a verbatim string, so no escape sequences are processed and the
 * apostrophes and dashes are stored literally.
 */
using UnityEngine;


[System.Serializable]
public class JackHammersLoveLetter : Note
{
    public JackHammersLoveLetter()
    {
        Name = "Jack Hammer's Love Letter";
        Body = @"
Listen, Collieflower, baby, we can make this work.

Don't worry your pretty little face about Alpha, babe. Yeah, he's a big dog. Yeah, he could beat me to a pulp. But he ain't never gonna know about us. 

I'm out here spyin' on the cats, right? But I'm also scouting out neat little spots we can meet up — risk free, get it?

Baby, you know you can trust me. All you gotta do is keep Alpha thinkin' you're his sweetheart until he's ready to move on to the next in line.

And c'mon, you know Bull Dozer's nothing to me. Just a love-struck young pup lookin' for a hero. You know the type. She'll be loyal to me no matter what, but I ain't interested.

It's always been you, baby. Always.

- Jack (with the hammer) 

";
        Image = "Scrap";
    }
}
