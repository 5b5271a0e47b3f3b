/*
 * Drives the menus through scripted steps passed to Do (click, hold, wait, type, touch) and checks
 * the outcome both in CurrentGameState and in the scene's labels and buttons. Every test but the
 * one on cats built outside the player starts from NewGame. Every test ends by asserting that
 * Engine.Errors is empty, so any logged error fails it. The helpers name the two cats by their
 * place in combatants, Nugget at 0 and Sausage at 1, and set inventory counts directly instead of
 * finding items. They also read labels whether these use the legacy Text or TextMeshPro.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The in-game menus: the top menu, the inventory, equipping, the cats' stats, abilities, notes and the debug menu.
public class MenuTests : Play
{
    static CombatantFull.CatSave Nugget { get { return CurrentGameState.combatants[0]; } }

    static CombatantFull.CatSave Sausage { get { return CurrentGameState.combatants[1]; } }

    static int Count(string item) { return CurrentGameState.inventory[Item.GetItemByName(item)]; }

    static void Give(string item, int count) { CurrentGameState.inventory[Item.GetItemByName(item)] = count; }

    /// <summary>
    /// Prefers a legacy Text and falls back to TMP_Text; GameObject.Find sees only active objects,
    /// so a hidden or absent label throws rather than returning a value.
    /// </summary>
    static string Text(string name)
    {
        GameObject go = GameObject.Find(name);
        return go.GetComponent<Text>() != null ? go.GetComponent<Text>().text : go.GetComponent<TMP_Text>().text;
    }

    static bool Interactable(string name) { return GameObject.Find(name).GetComponent<Selectable>().IsInteractable(); }

    /// <summary>
    /// Name of the sprite on the player's worn-hat renderer, or null when it shows none; a worn hat
    /// shows as its item name with a -0 suffix, as in Lime Helmet-0.
    /// </summary>
    static string Hat { get { return GameManager.instance.player.GetComponentInChildren<Headwear>().GetComponent<SpriteRenderer>().sprite?.name; } }

    /// <summary>
    /// Holding the cat raises the top menu; a plain click does not, as the first test checks.
    /// </summary>
    static void Open(string button) { Do("hold cat-full", "click " + button); }

    [Fact]
    public void HoldingTheCatRaisesTheTopMenuItsButtonsOpenMenusAndClosingAutosaves()
    {
        NewGame();
        Do("click cat-full");
        Assert.False(OnScreen("Button-Inventory"));
        Open("Button-Inventory");
        Assert.False(OnScreen("Button-Inventory"));
        Assert.True(OnScreen("InvBackButton"));
        Do("click InvBackButton");
        Assert.False(OnScreen("InvBackButton"));
        // Closing the inventory writes the unnumbered SaveGame.cat, which is separate from the
        // numbered slot files.
        Assert.True(File.Exists(Path.Combine(DataDir, "SaveGame.cat")));

        Do("wait 1");
        Open("Button-Debug");
        Assert.True(OnScreen("Button-Reset"));
        Do("click Button-Cancel", "wait 1");
        // Null here means the debug menu is gone or inactive, since GameObject.Find skips inactive
        // objects.
        Assert.Null(GameObject.Find("DebugMenu"));
        Open("Button-CloseMenu");
        Assert.False(OnScreen("Button-Inventory"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AFishHealsTheCatItIsUsedOnAndATreatRaisesAStatForGood()
    {
        NewGame();
        Sausage.Health = 60;
        Give("Shark Treat", 1);
        Open("Button-Inventory");
        Do("click Tasty Fish");
        // Nugget starts at full health, so a fish has nothing to do for him and using it on him is
        // off.
        Assert.False(Interactable("Button-UsePlayer"));
        Do("click Button-UseSidekick");
        // Health goes from 60 to 110: the fish heals 50, which stays under Sausage's 120 maximum.
        Assert.Equal(110, Sausage.Health);
        Assert.Equal(2, Count("Tasty Fish"));

        Do("click Shark Treat", "click Button-UsePlayer");
        // Index 0 of the boost arrays is strength, the stat the Strength Up icon and
        // Text-StrengthS show.
        Assert.Equal(1, Nugget.StatsPermaBoost[0]);
        Assert.Equal(0, Count("Shark Treat"));
        Assert.True(OnScreen("Icon_Strength Up Menu(Clone)"));
        Do("wait 2");
        // With its count at 0, the treat's entry is gone from the list.
        Assert.Null(GameObject.Find("Shark Treat"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ATappedHatIsWornAHeldOneShownRemoveTakesItOffAndACharmAddsItsStat()
    {
        NewGame();
        Give("Lime Helmet", 1);
        Give("Shark Charm", 1);
        Open("Button-Character");
        // Holding an item opens its detail popup; tapping it, below, equips it.
        Do("click Button-Headwear", "hold Lime Helmet", "wait 0.5");
        Assert.Equal("Lime Helmet", Text("Equip-Title"));
        Do("click Lime Helmet");
        Assert.Equal("Lime Helmet", Nugget.EquippedHeadwear.Name);
        // The helmet leaves the inventory and the beret it replaced goes back in, bringing the
        // beret count to two.
        Assert.Equal(new[] { 0, 2 }, new[] { Count("Lime Helmet"), Count("Nugget's Beret") });
        Assert.Equal("Lime Helmet-0", Hat);

        Do("click Button-Slot1", "click Shark Charm");
        Assert.Equal(5, Nugget.StatsEquipBoost[0]);
        // The + 5 comes from the Shark Charm in collar slot 1 and matches StatsEquipBoost[0].
        Assert.EndsWith(" + 5", Text("Text-StrengthS"));
        Do("click Button-Headwear", "click Button-Remove");
        Assert.Null(Nugget.EquippedHeadwear);
        // Remove puts the helmet back in the inventory and leaves the head bare rather than
        // putting the beret back on.
        Assert.Equal(1, Count("Lime Helmet"));
        Assert.Null(Hat);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheOlderMenuWearsAHatFromItsEquipPageAndItsUnequipKeepsNothing()
    {
        NewGame();
        Give("Lime Helmet", 1);
        Open("Button-Character");
        // Closes the new menu's popup and then that menu, so the older CharacterMenu can be opened
        // from the top menu.
        Do("click Button-Headwear", "click Button-ClosePopUp", "click Cancel");
        Open("Button-CharacterMenu");
        Do("click Button-EquipPage", "wait 0.1", "click Lime Helmet", "wait 1");
        Assert.Equal("Lime Helmet", Nugget.EquippedHeadwear.Name);
        Assert.Equal(2, Count("Nugget's Beret"));
        Assert.Equal("Lime Helmet", Text("Text-HeadwearE"));
        // The equip page closes by itself once the hat is chosen.
        Assert.Null(GameObject.Find("CharacterEquipMenu"));

        // After unequipping, the panel is switched to Sausage, so the label below shows Sausage's
        // hat, the Catmando Beret.
        Do("click Unequip-Headwear", "click Sausage");
        Assert.Null(Nugget.EquippedHeadwear);
        // The unequipped helmet is not returned: its count stays 0 while Nugget wears nothing.
        Assert.Equal(0, Count("Lime Helmet"));
        Assert.Equal("Catmando Beret", Text("Text-HeadwearE"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheOlderEquipPageRemovesTheCollarAndLeavesTheHatOn()
    {
        NewGame();
        Open("Button-Character");
        Do("click Button-Collar", "click Button-ClosePopUp", "click Cancel");
        Open("Button-CharacterMenu");
        Do("click Button-EquipPage", "wait 0.1", "click Button-Remove", "wait 1");
        Assert.Null(Nugget.EquippedCollar);
        Assert.Equal(1, Count("Worn Collar"));
        Assert.Equal("None", Text("Text-CollarE"));
        // The hat sprite is unchanged, so removing the collar touched only the collar.
        Assert.Equal("Nugget's Beret-0", Hat);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SwitchingTheCatShowsTheOtherCatsStatsAndGear()
    {
        NewGame();
        // Gives Sausage a charm worth +5 strength, so the switched page has an equipment boost to
        // show.
        Sausage.EquippedCollar.Slot1 = (Item.item.Charm)Item.GetItemByName("Shark Charm");
        Open("Button-Character");
        // Nugget's page shows first with 97 health; after the switch Sausage's shows 120.
        Assert.Equal("97 / 97", Text("Text-HealthS"));
        Do("click ChangeChar", "wait 0.5");

        // ActiveCharacter takes the values Player and Sidekick, and a second click switches it
        // back.
        Assert.Equal("Sidekick", CurrentGameState.ActiveCharacter);
        Assert.Equal("Sausage", Text("Text-ActiveCat"));
        Assert.Equal("Catmando Beret", Text("HeadwearName"));
        Assert.Equal("Dirty Collar", Text("CollarName"));
        Assert.Equal("120 / 120", Text("Text-HealthS"));
        Assert.EndsWith(" + 5", Text("Text-StrengthS"));
        Do("click ChangeChar", "wait 0.5");
        Assert.Equal("Player", CurrentGameState.ActiveCharacter);
        Assert.Empty(Engine.Errors);
    }

    // Cats built elsewhere than the player: a sidekick made for a conversation (under a position container), the older
    // menu's cat panel, a fat cat.
    [Fact]
    public void WearAndLegsAreSetOnCatsBuiltOutsideThePlayer()
    {
        new GameState().InitializeGame();
        CurrentGameState.catSpecs = new cat();
        Sausage.EquippedBody = (Item.item.Body)Item.GetItemByName("Orange Vest");
        GameObject sidekick = (GameObject)Object.Instantiate(Resources.Load("Sprites/cat prefabs/Characters/Sidekick"));
        sidekick.name = "Sidekick";
        // Run on the conversation sidekick's cat-full, so that its body wear is drawn; it is
        // checked below as Orange Vest.
        Menus.OnCat(sidekick.GetComponentsInChildren<Transform>().First(t => t.name == "cat-full").gameObject);
        GameObject menu = null, fat = null;
        Engine.Build(() =>
        {
            menu = Make.Obj("CharacterMenu");
            PlayerPrefab.Parts(Make.Obj("catContainer", Make.Obj("playerCatPanel", menu)));
            fat = Make.Obj("catContainer", null, typeof(PlayerSpritePicker));
            PlayerPrefab.Parts(fat).AddComponent<Animator>();
            // The chained assignment sets both flags to true.
            fat.Get<PlayerSpritePicker>().isPlayer = fat.Get<PlayerSpritePicker>().FatCat = true;
        });
        // Lets the built objects run before their sprites and leg positions are read.
        Do("wait 0.1");

        Assert.Equal("Orange Vest", sidekick.GetComponentInChildren<Bodywear>().GetComponent<SpriteRenderer>().sprite?.name);
        Assert.Equal("Nugget's Beret-0", menu.GetComponentInChildren<Headwear>().GetComponent<SpriteRenderer>().sprite?.name);
        // The fat cat's legs sit at x -0.15, compared to three decimal places.
        Assert.Equal(-0.15f, fat.GetComponentsInChildren<Transform>().First(t => t.name == "legs1").localPosition.x, 3);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheAbilityListHasTheCatsAbilitiesWithTheirCostAndOnesDetails()
    {
        NewGame();
        Open("Button-Character");
        Do("click Button-Ability");
        Transform list = GameObject.Find("Content-Abilities").transform;
        // The rows are named after the abilities and appear in this order.
        Assert.Equal(new[] { "Scratch", "Bite", "Pounce", "Enslashen", "Sink Teeth" }, list.Cast<Transform>().Select(b => b.name));
        Do("click Sink Teeth", "wait 0.5");

        Ability.ability sinkTeeth = Nugget.Abilities.Single(a => a.name == "Sink Teeth");
        Assert.Equal("Sink Teeth", Text("Ability-Title"));
        Assert.Equal(sinkTeeth.effortCost.ToString(), Text("Ability-Effort"));
        // The same effort cost appears both in the detail panel and on the row's AbilityCost
        // label.
        Assert.Equal(sinkTeeth.effortCost.ToString(), list.Find("Sink Teeth").Find("AbilityCost").GetComponent<Text>().text);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AFoundNoteIsListedByTitleAndReadWithItsBodyAndPicture()
    {
        NewGame();
        // Talking to the Orders makes the Fort Pawprint Orders note readable; the note window is
        // then closed.
        Do("touch Orders", "click TalkButton", "wait 1", "click Button-CloseNotes");
        // A second note is marked found directly, so the list holds two readable entries beside
        // locked ones.
        CurrentGameState.Notes[CurrentGameState.Notes.Keys.First(n => n.getName() == "How To Be A Cat")] = true;
        Open("Button-Notes");
        Do("wait 0.1");
        Assert.Equal("Fort Pawprint Orders", GameObject.Find("Note-FortPawprintOrders").GetComponentInChildren<TMP_Text>().text);
        Assert.Equal("???", GameObject.Find("Note-ShopScript").GetComponentInChildren<TMP_Text>().text);
        // An unfound note shows ??? and cannot be opened.
        Assert.False(Interactable("Note-ShopScript"));

        Do("click How To Be A Cat", "wait 0.5");
        Assert.Equal("How To Be A Cat", Text("Text-NoteTitle"));
        Assert.Equal(new HowToBeACat().getBody(), Text("Text-NoteBody"));
        Assert.Equal("Book", GameObject.Find("Image-Note").GetComponent<Image>().sprite.name);
        Assert.True(OnScreen("Text-NoteTitle"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheDebugMenuChangesHealthExperienceAndCountsThenResets()
    {
        NewGame();
        Open("Button-Debug");
        Do("type HealthToChange -50", "click Button-HealthChange");
        // The -50 leaves Nugget at 49 and Sausage at 60.
        Assert.Equal(new[] { 49, 60 }, new[] { Nugget.Health, Sausage.Health });
        Do("type ExperienceToChange 30", "click Button-ExperienceToChange");
        // 30 experience puts both cats at level 2.
        Assert.Equal(new[] { 2, 2 }, new[] { Nugget.Level, Sausage.Level });
        Do("type AddItemDropdown Catnip", "type ItemCountToAdd 5", "click Button-AddItem");
        Assert.Equal(5, Count("Catnip"));
        // Adds 97 to every item, but counts stop at 99: Tasty Fish at 3 + 97 and Catnip at 5 + 97
        // both end at 99, while Stick ends at 97.
        Do("type ItemsCountToAdd 97", "click Button-AddItems");
        Assert.Equal(new[] { 99, 97, 99 }, new[] { Count("Tasty Fish"), Count("Stick"), Count("Catnip") });

        Do("click Button-Reset", "wait 0.1");
        // Reset leaves the game for the Title Screen scene.
        Assert.Equal("Title Screen", Scene);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ItemsGiveWhatTheirStrengthSaysAndUseIsOffWhereTheyWouldDoNothing()
    {
        NewGame();
        Nugget.Health = 90;
        Nugget.Effort = 5;
        Sausage.Effort = 2;
        Give("Delicious Milk", 1);
        Open("Button-Inventory");
        Do("click Tasty Fish", "click Button-UsePlayer");
        // The fish would heal 50 but stops at Nugget's 97 maximum: 90 becomes 97, not 140.
        Assert.Equal(97, Nugget.Health);
        Do("click Old Milk", "click Button-UsePlayer", "click Delicious Milk", "click Button-UseSidekick");
        // Old Milk raises Nugget's effort from 5 to 15, and Delicious Milk raises Sausage's from 2
        // to 10.
        Assert.Equal(new[] { 15, 10 }, new[] { Nugget.Effort, Sausage.Effort });

        Do("click Tasty Fish");
        // With both cats at full health, a fish can be used on neither.
        Assert.False(Interactable("Button-UsePlayer") || Interactable("Button-UseSidekick"));
        Do("click Lemon Wedge");
        Assert.False(Interactable("Button-UseSidekick"));
        // After Button-Key, the Tasty Fish entry is no longer in the list.
        Do("click Button-Key");
        Assert.Null(GameObject.Find("Tasty Fish"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ANewCollarSendsTheOldOneAndItsCharmsBackAndOpensItsSlots()
    {
        NewGame();
        Give("Shark Charm", 1);
        Give("Bell Collar", 1);
        Open("Button-Character");
        // The charm goes into the old Worn Collar first; then the Bell Collar replaces that
        // collar.
        Do("click Button-Slot1", "click Shark Charm", "click Button-Collar", "click Bell Collar");

        Assert.Equal("Bell Collar", Nugget.EquippedCollar.Name);
        Assert.Equal(new[] { 1, 1, 0 }, new[] { Count("Worn Collar"), Count("Shark Charm"), Count("Bell Collar") });
        // The charm comes back as an item and the Worn Collar's Slot1 is cleared, which drops the
        // strength boost to 0.
        Assert.Null(((Item.item.Collar)Item.GetItemByName("Worn Collar")).Slot1);
        Assert.Equal(0, Nugget.StatsEquipBoost[0]);
        // The Bell Collar opens slot 2 but not slot 3.
        Assert.True(Interactable("Button-Slot2"));
        Assert.False(Interactable("Button-Slot3"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MenusRefuseInAConversationAndRemoveAndBuyWithNothingToDo()
    {
        NewGame();
        // While a conversation runs, the inventory does not open.
        CurrentGameState.InConvo = true;
        Open("Button-Inventory");
        Assert.False(OnScreen("InvBackButton"));
        CurrentGameState.InConvo = false;

        Open("Button-Character");
        Do("click Button-Body");
        Assert.False(Interactable("Button-Remove"));
        Do("click Button-ClosePopUp", "click Cancel");
        // An ability Nugget could learn; it is listed in the older menu's Content-Learn.
        Ability.ability toLearn = new Ability.BodySmash(null);
        Nugget.canLearn.Add(toLearn);
        CharacterMenu older = GameObject.Find("CharacterMenu").GetComponent<CharacterMenu>();
        older.selectedAbility = toLearn;
        Open("Button-CharacterMenu");
        Assert.NotNull(GameObject.Find("Content-Learn").transform.Find(toLearn.name));
        Assert.False(Interactable("Button-AbilityPurchase"));
        // Calling PurchaseAbility directly, past the disabled button, still learns nothing.
        older.PurchaseAbility();
        Assert.Contains(toLearn, Nugget.canLearn);
        Assert.DoesNotContain(toLearn, Nugget.Abilities);
        Assert.Empty(Engine.Errors);
    }
}
