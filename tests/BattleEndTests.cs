/*
 * Plays whole battles in The Yard to their ends and checks what each end leaves behind: a run
 * away, a win with its rewards, a loss, an ambush's scripted events, the tutorial's locked
 * buttons, loot rolls and events set off mid-battle. Each case begins from the Battle base, which
 * resets the battle statics. It then scripts touches, clicks and waits through Do and reads
 * CurrentGameState, CombatManager and scene objects. The waits let the battle's animations finish,
 * so the asserts after them see the settled state. One case needs no scene and checks the
 * experience curve on a cat's save record directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleEndTests : Battle
{
    const string DogTarget = "Encounter-LostDog/EnemyHolder-1/CombatEnemy/TargetCanvas/Target";

    static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    static bool Tappable(string path) { return GameObject.Find(path).GetComponent<Button>().IsInteractable(); }

    [Fact]
    public void RunningAwayEndsTheBattleWhereItWasAndMarksTheEncounter()
    {
        StartBattle();
        Combatant dog = Fighter("Lost Dog");
        // Index 2 of the stats is the speed, the same slot the hit-chance case raises to 400. A
        // dog with speed 1 is slower than either cat, so the run below gets away.
        dog.StatsBase[2] = 1;
        dog.StatsRefresh();

        // Run has its target picked like any move, here the player's own marker.
        Do("click Run", "click CombatPlayer/TargetCanvas/Target", "wait 3");

        Assert.Equal("explore", CurrentGameState.mode);
        Assert.Null(GameObject.Find("CombatBits(Clone)"));
        Assert.Null(GameObject.Find("Encounter-LostDog"));
        // The encounter is marked under its combat id, so it stays gone for the rest of the scene.
        Assert.True(CurrentGameState.TempGeneralChangesScene["combat-1"]);
        // The player is back where the touch began the battle, not at an exit.
        Assert.Equal(new Vector3(5, 0, 0), GameManager.instance.player.transform.position);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WinningGivesTheRewardsALevelUpTheQuestAndAnAutosave()
    {
        // The pebble is added before the battle so the Item menu lists it. This encounter needs 7
        // seconds to open.
        StartBattle("touch Encounter-Raccoon/EnemyField/Hungry Raccoon", 7, () => Item.item.AddItem("Pebble", 1));
        Fighter("Hungry Raccoon").Health = 1;

        Do("click Item", "wait 0.5", "click Pebble", "click Encounter-Raccoon/EnemyHolder-1/CombatEnemy/TargetCanvas/Target", "wait 3");
        Assert.True(OnScreen("ContinueButton"));
        Assert.Equal("30 XP", Text("NuggetExperienceNumber"));
        // The 30 XP passes the 29 that level 2 needs on the curve checked below, so both cats rise
        // from 1 to 2.
        Assert.Equal(new[] { 2, 2 }, CurrentGameState.combatants.Select(c => c.Level));
        Assert.Equal(215, CurrentGameState.shinies);
        Assert.Equal("2", Text("Text-LevelUpLevel"));

        Do("click ContinueButton", "wait 1");
        Assert.Equal("explore", CurrentGameState.mode);
        Assert.Null(GameObject.Find("CombatBits(Clone)"));
        Assert.Equal(QuestState.Success, QuestLog.GetQuestState("Raccoon Trouble"));
        Assert.Equal(QuestState.Success, QuestLog.GetQuestEntryState("Raccoon Trouble", 1));
        Assert.True(OnScreen("Text-Stash"));
        Assert.True(File.Exists(Path.Combine(DataDir, "SaveGame.cat")));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LosingHealsThePartyAtTheLastExit()
    {
        NewGame();
        // With every cat at 1 health, the dog's replies knock the party out.
        foreach (CombatantFull.CatSave cat in CurrentGameState.combatants) cat.Health = 1;
        Do("touch FPtoTY", "wait 1.5", "touch Stompy Dog", "wait 7");
        // a cat still up tries to run: the dog is twice as fast, so no try gets away
        for (int i = 0; i < 3; i++) Do("click Run", "click CombatPlayer/TargetCanvas/Target", "wait 5");
        // The battle is over before the scene changes; the 3-second wait that follows covers the
        // move back.
        Assert.False(CombatManager.running);
        Do("wait 3");

        Assert.Equal("The Yard", Scene);
        Assert.Equal("explore", CurrentGameState.mode);
        // Both cats are back at the full 97 and 120 they hold at a battle's start.
        Assert.Equal(new[] { 97, 120 }, CurrentGameState.combatants.Select(c => c.Health));
        // The loss sends the player to the start point of the last exit used, TYtoFP.
        Assert.Equal(GameObject.Find("TYtoFP/ExitRoot/StartPoint").transform.position, GameManager.instance.player.transform.position);
        // No encounter is marked on a loss, so the Stompy Dog is still there below.
        Assert.DoesNotContain(true, CurrentGameState.TempGeneralChangesScene.Values);
        Assert.NotNull(GameObject.Find("Encounter-StompyDog"));
        Assert.True(File.Exists(Path.Combine(DataDir, "SaveGame.cat")));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheAmbushsEventsHideATargetSummonAnEnemyAndEndTheBattle()
    {
        StartBattle("touch Mean Magpie", 3.5f, () => Item.item.AddItem("Pebble", 1));
        // Combat hints are on in a new game, so the ambush shows its hint.
        Assert.True(OnScreen("Text-CombatHint"));
        Do("click Scratch");
        Assert.True(Tappable("Encounter-Ambush/EnemyHolder-1/CombatEnemy/TargetCanvas/Target"));
        // An event has locked the second holder's target while the first stays tappable.
        Assert.False(Tappable("Encounter-Ambush/EnemyHolder-2/CombatEnemy/TargetCanvas/Target"));

        Do("click Encounter-Ambush/EnemyHolder-1/CombatEnemy/TargetCanvas/Target");
        Assert.False(OnScreen("Text-CombatHint"));
        Do("wait 4");
        // Picking the target sets off the next event: a Lost Dog appears in a third holder and
        // joins the initiative order.
        Assert.NotNull(GameObject.Find("Encounter-Ambush/EnemyHolder-3/CombatEnemy/CombatantContainer/Lost Dog"));
        Assert.Equal(new[] { "Nugget", "Sausage", "Hungry Raccoon", "Lost Dog", "Mean Magpie" }, CombatManager.initiativeOrder.Select(c => c.Name));
        Assert.Equal("Sausage", CombatManager.initiativeTracker.Current.Name);

        // the raccoon falls: the magpie and the dog flee with it
        Fighter("Hungry Raccoon").Health = 1;
        Do("click Item", "wait 0.5", "click Pebble", "click Encounter-Ambush/EnemyHolder-1/CombatEnemy/TargetCanvas/Target", "wait 3");
        // Felling the raccoon ends the battle for every enemy: all reach 0 health, and all but the
        // raccoon are renamed "Defeated".
        Assert.All(CombatManager.initiativeOrder.Where(c => !c.player), c => Assert.Equal(0, c.Health));
        Assert.Equal(new[] { "Hungry Raccoon", "Defeated", "Defeated" }, CombatManager.initiativeOrder.Where(c => !c.player).Select(c => c.Name));
        Assert.Equal("15 XP", Text("NuggetExperienceNumber"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheTutorialsStepsFreeOneButtonThenTheTargets()
    {
        // The tutorial encounter opens only after 8.5 seconds.
        StartBattle("touch Noisy Dog", 8.5f);
        string[] moves = new[] { "Scratch", "Bite", "Pounce", "Run", "Mewgic", "Item" }.Select(m => "Battle Menu/" + m).ToArray();

        Assert.NotNull(GameObject.Find("Tutorial1(Clone)"));
        // Tutorial1 leaves only Scratch tappable among the six menu buttons, and no combat hint is
        // shown.
        Assert.Equal(new[] { "Battle Menu/Scratch" }, moves.Where(Tappable));
        Assert.Null(GameObject.Find("Text-CombatHint"));
        Do("click Scratch", "wait 0.3");
        Assert.True(Tappable("CombatSidekick/TargetCanvas/Target"));
        Do("click Encounter-Tutorial/EnemyHolder-1/CombatEnemy/TargetCanvas/Target", "wait 4.5");

        Assert.Null(GameObject.Find("Tutorial1(Clone)"));
        Assert.NotNull(GameObject.Find("Tutorial2(Clone)"));
        // After the first attack Tutorial1 gives way to Tutorial2, which frees only Pounce.
        Assert.Equal(new[] { "Battle Menu/Pounce" }, moves.Where(Tappable));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ExperienceFollowsItsCurveAndALevelRaisesHealthAndEffort()
    {
        CombatantFull.CatSave nugget = new CombatantFull.CatSave("Nugget");
        // The cumulative experience for levels 1 to 6.
        Assert.Equal(new[] { 0, 29, 73, 143, 253, 430 }, Enumerable.Range(1, 6).Select(nugget.LevelExp));
        nugget.Health = 10;
        // 28 is one short of level 2's 29, so the level stays 1.
        nugget.AddExperience(28, nugget);
        Assert.Equal(1, nugget.Level);
        nugget.AddExperience(1, nugget);
        // The 29th point reaches level 2. The level-up fills health to the new maximum, 10
        // becoming 99.
        Assert.Equal(new[] { 2, 99, 99, 20 }, new[] { nugget.Level, nugget.MaxHealth, nugget.Health, nugget.MaxEffort });

        // 300 in all lies between level 5's 253 and level 6's 430, so the level is 5.
        nugget.AddExperience(300 - 29, nugget);
        Assert.Equal(new[] { 5, 139, 28 }, new[] { nugget.Level, nugget.MaxHealth, nugget.MaxEffort });
        Assert.Equal(new[] { 33, 7, 12, 12, 13, 16 }, nugget.StatsCurrent);
        Assert.Equal(new[] { 30, 7, 10, 10, 10, 10 }, nugget.StatsBase);

        // Nugget made a combatant by name has his moves and levels up the same way
        CombatantFull.combatantFull named = CombatantFull.combatantFull.ProduceCombatant("Nugget");
        Assert.Equal(new CombatantFull.CatSave("Nugget").Abilities.Select(a => a.name), named.Abilities.Select(a => a.name));
        named.Level = 5;
        // Setting Level alone does not recompute the stats; StatsCurrentAdjust does.
        named.StatsCurrentAdjust(named);
        Assert.Equal(new[] { 139, 28 }, new[] { named.MaxHealth, named.MaxEffort });
        Assert.Equal(nugget.StatsCurrent, named.StatsCurrent);
        Assert.Equal(new[] { "2", "5" }, Object.FindObjectsOfType<Text>().Where(t => t.name == "Text-LevelUpLevel").Select(t => t.text));
    }

    [Fact]
    public void LootIsRolledByItsChance()
    {
        StartBattle(before: () => Item.item.AddItem("Pebble", 1));
        Combatant dog = Fighter("Lost Dog");
        // The value is each item's chance in percent: the wedge at 100 always drops and the stick
        // at 0 never does.
        dog.Rewards = new Dictionary<string, int> { { "Lemon Wedge", 100 }, { "Stick", 0 } };
        dog.Health = 1;

        Do("click Item", "wait 0.5", "click Pebble", "click " + DogTarget, "wait 3");

        Assert.Equal("\n Lemon Wedge x 1", Text("ItemRewardText"));
        // One wedge is added to what the new game holds, for 4.
        Assert.Equal(4, CurrentGameState.inventory[Item.GetItemByName("Lemon Wedge")]);
        Assert.Equal(210, CurrentGameState.shinies);
        Assert.Equal("10 XP", Text("SausageExperienceNumber"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void EventsFireOnExposureAndOnHealthAtTheTurnsEnd()
    {
        NewGame();
        CurrentGameState.GameStats.ViewCombatHints = false;
        Do("touch FPtoTY", "wait 1.5", "touch Lost Dog", "wait 3.5");
        Assert.False(OnScreen("Text-CombatHint"));
        // Exposed fires once the dog is exposed and holds back the next fighter's turn while its
        // object shows.
        CombatEvent exposed = new CombatEvent { name = "Exposed", OnEnemyExposed = "Lost Dog", HoldNextCombatant = true, InstantiateObject = "Raccoon Dizzy" };
        // Hurt is checked only at a turn's end, once the dog's health is at or under 50 percent,
        // and only once.
        CombatEvent hurt = new CombatEvent { name = "Hurt", OnEndOfTurn = true, OnEnemyHealthPercentName = "Lost Dog",
            OnEnemyHealthPercentNumber = 50, FireOnce = true, InstantiateObject = "Raccoon Rages" };
        CombatManager.CurrentCombatEvents = new CombatEvents { CombatEventsList = new List<ScriptableObject> { exposed, hurt } };
        Combatant dog = Fighter("Lost Dog");
        // Exposure starts at 0.9 so that the single scratch below sets off Exposed, as the asserts
        // after it expect.
        dog.Exposure = 0.9;
        // 100 of the dog's 152 is about 66%. A scratch of at least 31 leaves at most 69, about
        // 45%, under the 50 Hurt waits for.
        dog.Health = 100;

        Do("click Scratch", "click " + DogTarget, "wait 1.2");
        Assert.NotNull(GameObject.Find("Raccoon Dizzy(Clone)"));
        Assert.Null(GameObject.Find("Raccoon Rages(Clone)"));
        // Right after the hit, Hurt is still waiting for the turn's end.
        Assert.True(hurt.CanTrigger);
        Do("wait 1");
        Assert.NotNull(GameObject.Find("Raccoon Rages(Clone)"));
        // Once fired, FireOnce keeps Hurt from firing again.
        Assert.False(hurt.CanTrigger);
        Assert.Equal("Sausage", CombatManager.initiativeTracker.Current.Name);

        // an event with nothing to show still lets the next turn come
        CombatManager.CurrentCombatEvents.CombatEventsList.Add(new CombatEvent { name = "Quiet", OnEndOfTurn = true, FireOnce = true, ManualTriggerActivated = true });
        Do("wait 1", "click Scratch", "click " + DogTarget, "wait 2.5");
        // With Quiet fired, the turn still passes from Sausage to the dog.
        Assert.Equal("Lost Dog", CombatManager.initiativeTracker.Current.Name);
        Assert.Empty(Engine.Errors);
    }
}
