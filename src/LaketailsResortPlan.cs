/*
 * Builds a note whose constructor sets its title, its body text and an image name. As a verbatim
 * string, the body is stored exactly as typed, including the blank lines between paragraphs and
 * the line breaks at its start and end.
 */
using UnityEngine;


[System.Serializable]
public class LaketailsResortPlan : Note
{
    public LaketailsResortPlan()
    {
        Name = "Laketails Resort Plan";
        Body = @"
Laketails Resort will be a state-of-the-art, modern getaway for today's busy urban professional.

Guests will be able to check in at the hotel, enjoying five-star service right on the luscious shores of Trout Lake.

They can enjoy a lazy day on the beach — or check out the amenities nearby. Nestled within the picturesque Whisker Woods will be stylish restaurants, desirable spas, and recreational facilities — as well as a slew of other outdoor activities.

With the grand opening scheduled for March 2021, the pressure's on — but we trust in our team to bring this dream to reality despite the challenging timeeline! 

";
        Image = "Scrap";
    }
}
