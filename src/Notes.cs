/*
 * Defines readable in-game notes as serializable classes. An abstract base holds a name, body text
 * and image key behind three getters, and each concrete subclass fills those three fields in its
 * parameterless constructor. No subclass adds behaviour, so a note is defined entirely by its
 * class and the strings it assigns. Bodies are verbatim strings, so line breaks, blank lines and
 * trailing spaces are kept exactly as written, and each body begins with a newline because its
 * text starts on the line after the opening quote.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The Serializable attribute is not inherited, which is why each subclass carries it again.
/// </summary>
[System.Serializable]
public abstract class Note : INote
{

    /// <summary>
    /// Each subclass assigns a different title here, so notes can be told apart by Name as well as
    /// by class.
    /// </summary>
    public string Name;

    public string Body;

    /// <summary>
    /// Only three keys appear across the subclasses: Page for two notes, Book for one and Scrap for
    /// the other seventeen.
    /// </summary>
    public string Image;

    /// <summary>
    /// The getters return the public fields as they currently stand, so a field changed after
    /// construction is what they report.
    /// </summary>
    public string getName(){
        return this.Name;
    }
    public string getBody(){
        return this.Body;
    }
    public string getImage(){
        return this.Image;
    }

}


 /// <summary>
 /// Fallback note whose text tells the reader they should not be holding it.
 /// </summary>
 [System.Serializable]
public class Placeholder : Note{
    /// <summary>
    /// base() runs the abstract base's implicit constructor, which sets nothing, so every field
    /// stays null until the assignments below.
    /// </summary>
    public Placeholder() : base()
    {
        Name = "Placeholder";
        // The text sits between two line breaks, so the stored body is a newline, the sentence,
        // and another newline.
        Body = @"
Whoa, you shouldn't have this.
";
        // None of the three assignments reads another, so their order makes no difference.
        Image = "Page";

    }
}


 [System.Serializable]
public class FortPawprintOrders : Note{
    public FortPawprintOrders() : base()
    {
        Name = "Fort Pawprint Orders";
        // Several lines that look blank here hold a single space, and many lines end in a space;
        // the verbatim string keeps both in the stored body.
        Body = @"
From the Pen of the Irresistable Queen Clawdia, 
 
You Brave Catmandos are hereby entrusted to a cause most paramount to the safety and security of the Cat Kingdom we all love. 
 
There are harrowing reports of dogs in the vicinity of Trout Lake, a fish source most dear to the Kingdom, and indeed my own self. Were the fish supply to be interrupted, the very foundations upon which we have built our society risk catastrophic collapse. Your friends, your family, yourself, would surely all suffer dearly. 
 
Thus, you are charged to, under the command of the seasoned and trustworthy Sergeant Fluffles, investigate this dog insurgency, and use all means necessary to put it down. 
 
Failure to put this matter to rest means excommunication! 
 
AND official confiscation of your toy hordes. 
 
For my Honour and Glory, 
Yours faithfully, 
Queen Clawdia, Cat Queen
";
        // Shares the Page key with the fallback note, while most later notes use Scrap.
        Image = "Page";

    }
}


 [System.Serializable]
public class HowToBeACat : Note{
    public HowToBeACat() : base()
    {
        Name = "How To Be A Cat";
        // Unlike many bodies, this one stops right after its last sentence with no closing
        // newline, because the quote follows the text on the same line.
        Body = @"
Here are the basics all cats should know. 

Press where you wanna go and you'll move toward it.

Press and hold down on yourself and you'll open a bunch of menus. From here, you can check on your stats, your items, your quests, and your equipment.

Find new things to wear to boost stats, unlock new attacks, and more! Equip them through the Char menu!

And oh yeah, when you see the Fort Pawprint official banner in the top right corner? We're autosaving!";
        // The only note that uses the Book image key.
        Image = "Book";

    }
}

[System.Serializable]
public class CoriandersBlend : Note{
    public CoriandersBlend() : base()
    {
        Name = "Coriander's Blend";
        // Paragraphs are separated by blank lines and most lines carry a trailing space, all
        // stored exactly as written.
        Body = @"
Hello hello these are my TEA SECRETS DO NOT SHARE 

Alright the best tea is made, first of all, with water yes yes

Then pick a certain blend of herbs from the woods 

Just um, just pick the colourful ones of course 

Purple is tasty and mild, yellow is bitter like my soul 

Red is spicy but red with black makes me feel funny it's good yes 

Sergeant just likes green, boring! Oh well. 

Make water hot, put herbs in, take out 

Maybe milk 

Note to self: find milk
";
        Image = "Scrap";

    }
}

[System.Serializable]
public class ShopScript : Note{
    public ShopScript() : base()
    {
        Name = "Shop Script";
        // A doubled quote is how a verbatim string writes a single quote character, so the stored
        // body shows an ordinary quoted line.
        Body = @"
Has this ever happened to you?

You're out with your favourite cat pal and they say ""Boy, wish I had some ice cream about now."" 

BUT YOU DON'T HAVE ANY ICE CREAM 

AND YOU DON'T KNOW HOW TO MAKE ICE CREAM 

And yet, you've got all these useless shiny things you've been collecting. Hi, I'm Promo, and I've developed a revolutionary way of converting those shinies into things you really want, like ice cream. 

Want to know more? PRESENTING: THE SHOP 
";
        Image = "Scrap";

    }
}


[System.Serializable]
public class ReginaldsDreamDiary : Note{
    public ReginaldsDreamDiary() : base()
    {
        Name = "Reginald's Dream Diary";
        // A blank line comes before the closing quote, so the body ends with a trailing space
        // followed by two newlines.
        Body = @"
Fishday

i was a moose. dunno what a moose is, but i know i was one. intrigued. further research required 

Twelveday 

dreamt coriander made me tea, then when i woke up, coriander was there with tea. hypothesis: dreaming things makes them happen 

Reginalday 

i was me, but also not me. there were seven of me. i was the universe 

Smoresday 

ate so much i dreamt of enormous amounts of fur. do recommend 

";
        Image = "Scrap";

    }
}


/// <summary>
/// First of five notes linked only by the shared name prefix and the page number in Name and class
/// name; no code orders them.
/// </summary>
[System.Serializable]
public class FetchNotesPage1 : Note{
    public FetchNotesPage1() : base()
    {
        Name = "Fetch's Notes: Page 1";
        // Uses doubled quotes around a quoted name and ends without a trailing newline.
        Body = @"
Just arrived in what they call the ""Whisker Woods"". I ain't seen this many cats since The Good Boys tried makin' contact with that group up in Neverwalk.

Anywho, I did track Lowpaw to this here region, and I reckon he'll be given those poor cats grief sooner or later. Hope I can make contact and bring him back to the Farm 'fore that happens. 

After all, I do got some mighty sensitive news for ol' Lowpaw, and sooner he knows, the sooner my conscience can rest.";
        Image = "Scrap";

    }
}


[System.Serializable]
public class FetchNotesPage2 : Note{
    public FetchNotesPage2() : base()
    {
        Name = "Fetch's Notes: Page 2";
        // Three paragraphs split by blank lines, with the text running up to the closing quote and
        // no final newline, as on the other pages of this series.
        Body = @"
Got a glimpse of Lowpaw yesterday, but I don't reckon this ol' pardner will have more'n a pizzle of a chance of gettin' through to him.

Seems it's too late for 'im, all things considered. Boy's gone lost it. Hooked hisself up to a dang battery and shootin' lightnin' through the trees.

Ain't no one more sorry than me that things turned out this way, but this ain't Lowpaw no longer. This is Barkplug, he says, and he's strayed from the path of The Good Boys. Sure as a frisbee's caught, he's a Stray.";
        Image = "Scrap";

    }
}


[System.Serializable]
public class FetchNotesPage3 : Note{
    public FetchNotesPage3() : base()
    {
        Name = "Fetch's Notes: Page 3";
        // The apostrophes for dropped letters need no escaping in a verbatim string; only double
        // quotes would.
        Body = @"
Well, must as I may personally feel Barkplug's too far gone, The Ancient Code is clear on one thing: a Good Boy don't go leavin' a pardner behind. I at least gotta try.

He ain't gonna hear what I got to say, I tell you what. But if a Good Boy's gonna become a Stray, I owe it to the Farm to give it my best shot.

I been studying Barkplug's movements. He's started settin' up electric fences that operate durin' the day, knocked out the bridges the cats put up across the creeks, and prowls around the woods at night. I ain't fully sure what his plan is, but he's teamed up with a couple a' outlaw labradors. 

Maybe I oughtta watch those two. Might be I can reach out to 'em without alerting my old pardner to my here presence.";
        Image = "Scrap";

    }
}

[System.Serializable]
public class FetchNotesPage4 : Note{
    public FetchNotesPage4() : base()
    {
        Name = "Fetch's Notes: Page 4";
        // Two quoted words use doubled quotes, the only escaping a verbatim string needs.
        Body = @"
I just got outta a scrape with those two there labradors. Labradolt and Fabrador are their names, and boy, y'all know that didn't go well.

Labradolt's dumber than a pigeon crossed with a fish. Fabrador claims to be the smart one, but I gotta question the intelligence of a fella who'd pal around with his there pardner. 

Anyhow, I approached the two of 'em near that lake the cats have set up camp at, and cordially introduced myself as any gentleman Good Boy would: ""Howdy"". 

Now, they darn near jumped outta their fur when they heard me. Demanded to know who I was. If I was working with some other dog they call ""Alpha"". I don't know nothin' 'bout that, and so I told 'em.

One thing led to another, and alls of a sudden y'all's favourite Good Boy ends up in a lil' scuffle. I roughed 'em up without much of a heckin', and went on my way. This ain't no way to get through to Barkplug, and to make matters worse, Barkplug most certainly knows I'm here now.

This ain't gonna make sharin' the news from the Farm any easier.";
        Image = "Scrap";

    }
}


[System.Serializable]
public class FetchNotesPage5 : Note{
    public FetchNotesPage5() : base()
    {
        Name = "Fetch's Notes: Page 5";
        // Last page of the series, written as three paragraphs split by blank lines.
        Body = @"
Just as I thought, Barkplug knows I'm here. Last three nights, he's been a galavantin' through the Whisker Woods, yellin' my good name all a'tauntin'-like. Shootin' them lightnin' bolts meant to scare me somethin' good.

Thing is, Barkplug's a Stray, and I'm a Good Boy. I got my duty, and sure as a cat's got claws, I'ma gon' fulfil it. 

Tonight, I'll be waitin' for him. Near that there burned out vehicle. Can't say whether I'll succeed, but y'all best believe the Ancient Code will be honoured this day.";
        Image = "Scrap";

    }
}


[System.Serializable]
public class BarkplugsPlans : Note{
    public BarkplugsPlans() : base()
    {
        Name = "Barkplug's Plans";
        // Opens with a one-line paragraph and ends without a closing newline, like the page series
        // rather than the signed scraps.
        Body = @"
The battery is the key.

Ever since I left the Farm, I've been looking for a way to grow my strength. But there's always someone stronger. As I've learned more about the world and the dogs within it, I've heard stories of an enormously powerful leader called Alpha. Even had a couple of run-ins with his thugs. 

One thing was made clear to me. If I wanted to be an independent, domineering force all of my own, I'd need something that set me apart beyond brute strength. 

And that's when the gods chose me. Gave me a higher calling. No honouring misremembered ancient codes. No selfish empire-building. Instead, a holy subjugation to the will of the gods. 

My first target will be the cats on the lake, and through the intelligence we gather there, the Cat Kingdom itself.";
        Image = "Scrap";

    }
}

[System.Serializable]
public class TheCorvidCommonwealth : Note{
    public TheCorvidCommonwealth() : base()
    {
        Name = "The Corvid Commonwealth";
        // The capitalised words are stored as written; this class applies no formatting to its
        // text.
        Body = @"
Get away!

By order of King Jetfeather, the land route to the Corvid Commonwealth is hereby CLOSED 

Why? NONE OF YOUR BUSINESS. STAY OUT. 

";
        Image = "Scrap";

    }
}


[System.Serializable]
public class ExistenceOfTheCaticorn : Note{
    public ExistenceOfTheCaticorn() : base()
    {
        Name = "Existence of the Caticorn";
        // Ends with a signature, a trailing space and two newlines, the same ending the next two
        // notes use.
        Body = @"
For as long as there have been cats, we have passed down the Legend of the Caticorn. 

No one knows if the Caticorn truly existed, but with isolated pockets of cats all sharing similar tales, many feline scholars argue that it must have. 

It was distinguished by a single, glorious horn upon its forehead. The horn was said to give it fantastic powers. 

Whether the Caticorn itself ever did exist, it did inspire a group of cats to follow its teachings. Called The Order of the Caticorn, these cats fashioned their own horns and wore them as a reminder of their vows. 

- Cornelius Fudgeworthy 

";
        Image = "Scrap";

    }
}


[System.Serializable]
public class TheOrderOfTheCaticorn : Note{
    public TheOrderOfTheCaticorn() : base()
    {
        Name = "The Order of the Caticorn";
        // Contains an em dash, a non-ASCII character, so the source file has to be saved in an
        // encoding that keeps it for the string to load unchanged.
        Body = @"
What became of the Order of the Caticorn? Well, founded shortly after the Disappearance, they travelled the land spreading good cheer and glitter.

However, The Order of the Caticorn no longer exists. Though they constructed their horns to hold wondrous powers, these very horns became their downfall. 

Sadly, they became sought-after prizes for the more power-hungry cats. The Wars of the Caticorn saw most of the horns stolen — many destroyed. 

It is said that few still remain in the world. Retrieving them has been the subject of many expeditions. I myself have failed many times. 

- Cornelius Fudgeworthy 

";
        Image = "Scrap";

    }
}


/// <summary>
/// Third note with the same signature format; apart from the base class they all share, no code
/// groups these three.
/// </summary>
[System.Serializable]
public class CaticornAndTheWoods : Note{
    public CaticornAndTheWoods() : base()
    {
        Name = "Caticorn and the Woods";
        Body = @"
Despite my failures, I can say for certain that one of the Order of the Caticorn's horns rests in Whisker Woods.

It is my fervent hope that whosoever claims it uses its powers for good. 

If you are reading my notes, know that you inherit perhaps the final remnant of a noble order. Do not take this responsibility lightly. 

Go, in glitter and good cheer. 

- Cornelius Fudgeworthy, Last Keeper of The Order of the Caticorn 

";
        Image = "Scrap";

    }
}


[System.Serializable]
public class TroubleAtTheTallHouse : Note{
    public TroubleAtTheTallHouse() : base()
    {
        Name = "Trouble At The Tall House";
        // Ends with a signed line, a trailing space and two newlines, so the stored string
        // finishes with a blank line.
        Body = @"
Howdy, my fellow denizens of these old Whisker Woods.

Now, before I set about goin' back to the Farm, I just had to look around one more time for my trusty hat. But while sniffin' 'round that fence up on the northern edge of the lakeside?

I thought it might interest y'all to know that I got the sense there's a whole lot of trouble up at The Tall House. Sounds like even more strays have taken up residence in a big ol' structure further in.

I've opened the way through the fence, so y'all come on up and join me if it please ya. 

- Fetch 

";
        Image = "Scrap";

    }
}


[System.Serializable]
public class AnExtraVest : Note{
    public AnExtraVest() : base()
    {
        Name = "An Extra Vest";
        // Also contains an em dash, so it has the same encoding requirement as the earlier note
        // that uses one.
        Body = @"
Mike, I almost rounded up all the personal equipment, but there's one Orange Vest stuck behind some girders.

Do you think we can just leave this one? I can't reach the thing — some dog dragged it back there or something.

Honestly, I think we've all got bigger things to worry about than one vest, yeah?

Lemme know. 

- Janet 

";
        Image = "Scrap";

    }
}


[System.Serializable]
public class BullDozersLoveNote : Note{
    public BullDozersLoveNote() : base()
    {
        Name = "Bull Dozer's Love Note";
        // Made of many short paragraphs split by blank lines, ending with a parenthesised
        // signature and two newlines.
        Body = @"
Oh, Jack. I spend every waking moment atop my rumbling machine thinking of you.

Your floppy ears. That playful glint in your eye. Your formidible jackhammer. I picture you next to me, and I picture us driving all around this beautiful world together.

When you granted me my thunderous throne, you did so much more than strengthen Alpha's army. You gave me new reason to live. You showed me that I was worth something after all, and for that, I am incredibly grateful.

And incredibly besotted.

When Alpha's war is over, I see us setting off on our own adventures. Me, your adoring sweetiepie. You, my one and only.

Oh, Jack. You are my everything. And if anyone were to hurt you, I would drive my bulldozer to the ends of the earth and back to chase them down and make them flat. 

I love you, Jack. Please tell me you feel the same? 

Yours always,

Bull Dozer (your lil' poopsiekins)

";
        Image = "Scrap";

    }
}
