/*
 * Maps a note name to a newly built note object, filling in the abstract method declared by
 * NoteFactory. Every call constructs a fresh instance, so callers never share a note object
 * between lookups. Matching is exact and case-sensitive. An unknown name, an empty string or null
 * falls through to the default branch.
 */
using UnityEngine;

public class ConcreteNote : NoteFactory
{
    /// <summary>
    /// Each case returns a new instance of the class whose identifier equals the case label, so
    /// adding a note needs both the class and a matching case here. The key is the class name, not
    /// the display Name set in the note's constructor; for example, "DiaryPage" matches but "Diary
    /// Page" does not.
    /// </summary>
    public override INote GetNote(string Name)
    {
        switch (Name)
        {
            case "Placeholder":
                return new Placeholder();
            //fort notes
            case "FortPawprintOrders":
                return new FortPawprintOrders();
            case "HowToBeACat":
                return new HowToBeACat();
            case "CoriandersBlend":
                return new CoriandersBlend();
            case "ShopScript":
                return new ShopScript();
            case "ReginaldsDreamDiary":
                return new ReginaldsDreamDiary();
            //story notes
            case "FetchNotesPage1":
                return new FetchNotesPage1();
            case "FetchNotesPage2":
                return new FetchNotesPage2();
            case "FetchNotesPage3":
                return new FetchNotesPage3();
            case "FetchNotesPage4":
                return new FetchNotesPage4();
            case "FetchNotesPage5":
                return new FetchNotesPage5();
            case "BarkplugsPlans":
                return new BarkplugsPlans();
            case "TheCorvidCommonwealth":
                return new TheCorvidCommonwealth();
            case "ExistenceOfTheCaticorn":
                return new ExistenceOfTheCaticorn();
            case "TheOrderOfTheCaticorn":
                return new TheOrderOfTheCaticorn();
            case "CaticornAndTheWoods":
                return new CaticornAndTheWoods();
            case "TroubleAtTheTallHouse":
                return new TroubleAtTheTallHouse();
            //raccoon fort notes
            case "AnExtraVest":
                return new AnExtraVest();
            case "BullDozersLoveNote":
                return new BullDozersLoveNote();
            case "ExpandingTheNapNetwork":
                return new ExpandingTheNapNetwork();
            case "EngineTroubles":
                return new EngineTroubles();
            case "DiaryPage":
                return new DiaryPage();
            case "JackHammersLoveLetter":
                return new JackHammersLoveLetter();
            case "LaketailsResortPlan":
                return new LaketailsResortPlan();
            case "JackHammersLog":
                return new JackHammersLog();
            // A key that matches no case yields a FortPawprintOrders note instead of null, so
            // callers always get an object back.
            default:
                return new FortPawprintOrders();
        }
    }
}
