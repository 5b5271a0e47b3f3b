/*
 * Checks single battles from the inside: how a touch opens one, whose turn comes when, what moves,
 * items and statuses do, and how the enemy picks. Most cases start the Lost Dog battle through
 * StartBattle and script clicks with Do. Others call combat pieces directly: a CombatAnimation for
 * the damage and heal formulas, a bare Combatant for status ticks, a selectAttack for the enemy's
 * choices. The difficulty and speed cases instead change the save or the encounter before the
 * touch, because both are read when the battle begins.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : Battle
{
    const string DogTarget = "Encounter-LostDog/EnemyHolder-1/CombatEnemy/TargetCanvas/Target";

    [Fact]
    public void TouchingAnEnemyStartsTheBattleWithBothSidesPlacedAndTurnsBySpeed()
    {
        StartBattle();

        Assert.Equal("combat", CurrentGameState.mode);
        Assert.NotNull(GameObject.Find("EnemyHolder-1/CombatEnemy/CombatantContainer/Lost Dog"));
        Assert.NotNull(GameObject.Find("PlayerPosition/CombatPlayer"));
        Combatant dog = Fighter("Lost Dog");
        // The dog's level 2, health 152 and the party's 97 and 120 health are the numbers later
        // cases count down from.
        Assert.Equal(2, dog.level);
        Assert.Equal(152, dog.Health);
        Assert.Equal(new[] { 97, 120 }, CombatManager.party.Select(c => c.Health));
        Assert.Equal(new[] { 20, 10 }, CombatManager.party.Select(c => c.Effort));
        // Turns go by speed, fastest first, so Nugget acts first and his menu shows.
        Assert.Equal(new[] { "Nugget", "Sausage", "Lost Dog" }, CombatManager.initiativeOrder.Select(c => c.Name));
        Assert.Equal("Nugget", CombatManager.initiativeTracker.Current.Name);
        Assert.True(OnScreen("Scratch"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ACatAttacksTheOtherCastsMewgicAndTheEnemyReplies()
    {
        StartBattle();
        Combatant dog = Fighter("Lost Dog"), sausage = Fighter("Sausage");

        Do("click Scratch", "click " + DogTarget, "wait 2.5");
        Assert.True(dog.Health < 152);
        // A hit raises the target's exposure above 0.
        Assert.True(dog.Exposure > 0);
        Assert.Equal("Sausage", CombatManager.initiativeTracker.Current.Name);

        int before = dog.Health;
        Do("click Mewgic", "wait 0.5", "click Body Smash", "click " + DogTarget, "wait 6.5");
        // Body Smash costs 5 of Sausage's 10 effort.
        Assert.Equal(5, sausage.Effort);
        Assert.True(dog.Health < before);
        // After both cats act, the dog replies with a move of its own before the turn comes back
        // to Nugget.
        Assert.Contains(CombatManager.lastAttack.name, dog.abilities.Select(a => a.name));
        Assert.Equal("Nugget", CombatManager.initiativeTracker.Current.Name);
        Assert.True(OnScreen("Scratch"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnItemWorksOnACatOrAnEnemyAndIsUsedUp()
    {
        StartBattle();
        Combatant dog = Fighter("Lost Dog"), sausage = Fighter("Sausage");
        sausage.Health = 40;

        Item.item.AddItem("Pebble", 1);
        // Tasty Fish heals Sausage by 50, from 40 to 90, and uses one of the three the new game
        // holds.
        Do("click Item", "wait 0.5", "click Tasty Fish", "click CombatSidekick/TargetCanvas/Target", "wait 3");
        Assert.Equal(90, sausage.Health);
        Assert.Equal(2, CurrentGameState.inventory[Item.GetItemByName("Tasty Fish")]);

        Do("click Item", "wait 0.5", "click Pebble", "click " + DogTarget, "wait 2.5");
        // A pebble does a flat 25 damage, so 152 becomes 127.
        Assert.Equal(152 - 25, dog.Health);
        Assert.Equal(0, CurrentGameState.inventory[Item.GetItemByName("Pebble")]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DamageHealAndHitFollowTheirFormulas()
    {
        StartBattle();
        Combatant nugget = Fighter("Nugget"), sausage = Fighter("Sausage"), dog = Fighter("Lost Dog");
        // A bare CombatAnimation lets the formulas run without playing a battle turn.
        CombatAnimation animation = new GameObject("Animation").AddComponent<CombatAnimation>();

        // 1.5 × strength / defense × √power × (1 − resistance), ±10%; a critical hit adds finesse⁴ / 4000 of it
        List<int> scratches = new List<int>();
        for (int i = 0; i < 40; i++)
        {
            animation.me = nugget; animation.target = dog; animation.action = new Ability.Scratch(nugget);
            animation.FindDamage(1);
            scratches.Add(animation.damage);
        }
        // 31 to 38 is the ±10% band of a plain scratch and 50 to 61 that of a critical one. Forty
        // draws are taken because each hit is random.
        Assert.All(scratches, d => Assert.True(d >= 31 && d <= 38 || d >= 50 && d <= 61, "damage " + d));
        // The dog's exposure is cleared so it plays no part in the guarded bite below.
        dog.Exposure = 0;

        // a guard takes the cat's share: 40% for Nugget
        BattleMenu.pendingDefense = "Guard";
        animation.me = dog; animation.target = nugget; animation.action = new Ability.ToothyNip(dog);
        animation.FindDamage(1);
        Assert.InRange(animation.damage, 3, 7);
        // pendingDefense is static, so it is set back before anything else reads it.
        BattleMenu.pendingDefense = "None";

        // a heal: √power × charm² × √level / 15
        sausage.Health = 50;
        animation.me = nugget; animation.target = sausage; animation.action = new Ability.HealingLick(nugget);
        animation.DisplayDamage();
        // The heal comes to 11, so 50 becomes 61.
        Assert.Equal(61, sausage.Health);

        // the chance to hit goes with the speeds: 10 against 400 is the least chance, 5%
        dog.StatsBase[2] = 400;
        for (int i = 0; i < 40; i++) new Ability.Scratch(nugget).execute(new List<Combatant> { dog });
        // Each hit leaves a CombatAnimation whose action is a Scratch. Forty tries at 5% average 2
        // hits, so 8 is a loose cap. The earlier animation no longer counts, since its action
        // became HealingLick.
        Assert.InRange(Object.FindObjectsOfType<CombatAnimation>().Count(a => a.action is Ability.Scratch), 0, 8);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StatusesTickOnTheirOwnersTurnsAndEnd()
    {
        Combatant cat = new GameObject("Cat").AddComponent<Combatant>();
        // Strength, the first slot, starts at 30.
        cat.StatsBase = new[] { 30, 7, 10, 10, 10, 10 };
        cat.AddStatusEffect(new StatusEffect.StrengthUp(50));
        cat.AddStatusEffect(new StatusEffect.Amped());
        cat.StatsRefresh();
        // StrengthUp and Amped together raise strength to 52.
        Assert.Equal(52, cat.StatsCurrent[0]);
        for (int turn = 1; turn <= 3; turn++) cat.StatusTicker();
        Assert.Equal(2, cat.StatusEffects.Count);
        // The fourth tick ends StrengthUp; the refresh then recomputes the stats with Amped alone,
        // 37.
        cat.StatusTicker();
        cat.StatsRefresh();
        Assert.Equal(new[] { "Amped" }, cat.StatusEffects.Keys.Select(s => s.Name));
        Assert.Equal(37, cat.StatsCurrent[0]);
        cat.StatusTicker();
        // Amped runs out one tick later and leaves Decharged in its place.
        Assert.Equal(new[] { "Decharged" }, cat.StatusEffects.Keys.Select(s => s.Name));

        // in battle: on Sausage's turn poison takes 5% of her health, and sleep skips her turn
        StartBattle();
        Combatant sausage = Fighter("Sausage");
        sausage.AddStatusEffect(new StatusEffect.Poison());
        sausage.AddStatusEffect(new StatusEffect.Sleep());
        Do("click Scratch", "click " + DogTarget, "wait 4.2");
        // Poison takes 5% of 120, which is 6.
        Assert.Equal(120 - 6, sausage.Health);
        Assert.Equal(new[] { 1, 1 }, sausage.StatusEffects.Values);
        // Sleep made Sausage skip her turn, so it is the dog's.
        Assert.Equal("Lost Dog", CombatManager.initiativeTracker.Current.Name);

        // knocked out while poisoned: the status icons are put away
        sausage.AddStatusEffect(new StatusEffect.Down());
        // Passing true refreshes Sausage as knocked out. The wait lets the icons be put away, and
        // no error may be logged.
        CombatManager.RefreshSingle(sausage, true);
        Do("wait 2.5");
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheEnemyKeepsToItsMovesAndTargets()
    {
        StartBattle();
        Combatant nugget = Fighter("Nugget"), dog = Fighter("Lost Dog");

        // a dog afraid of Nugget never goes for him; out of effort, it keeps to the moves it is given
        dog.AddStatusEffect(new StatusEffect.Afraid(nugget));
        // With no effort left the dog has only effort-free choices.
        dog.Effort = 0;
        for (int i = 0; i < 20; i++)
        {
            // A new choice each pass, since target and move are drawn at random; twenty draws all
            // avoid Nugget and all pick Scratch.
            selectAttack choice = new selectAttack(CombatManager.party, new List<Combatant> { dog }, dog);
            Assert.DoesNotContain(nugget, choice.AllTargets);
            Assert.Equal("Scratch", choice.RandomAttackOf(dog, new List<Ability.ability> { new Ability.Enslashen(dog), new Ability.Scratch(dog) }).name);
        }

        // Barkplug, amped and down to a third of its health, recharges itself once
        Combatant barkplug = new GameObject("Barkplug").AddComponent<Combatant>();
        barkplug.CreateEnemy("Barkplug");
        barkplug.AddStatusEffect(new StatusEffect.Amped());
        barkplug.Health = barkplug.MaxHealth / 3;
        // Full effort makes the choice of Recharge rest on Amped and the low health, not on a lack
        // of effort.
        barkplug.Effort = barkplug.MaxEffort;
        selectAttack recharge = new selectAttack(CombatManager.party, new List<Combatant> { barkplug }, barkplug);
        Assert.Equal("Recharge", recharge.Attack.name);
        // Recharge targets Barkplug alone.
        Assert.Equal(new[] { barkplug }, recharge.AllTargets);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Classic keeps the authored level. Adaptive, with Nugget at 5, turns an authored 2 into 3 and
    /// an authored 9 into 5.
    /// </summary>
    [Theory]
    [InlineData("Classic", 2, 2)]
    [InlineData("Adaptive", 2, 3)]
    [InlineData("Adaptive", 9, 5)]
    public void TheDifficultySetsTheEnemysLevel(string difficulty, int authored, int level)
    {
        NewGame();
        CurrentGameState.GameStats.Difficulty = difficulty;
        CurrentGameState.combatants[0].Level = 5;
        Do("touch FPtoTY", "wait 1.5");
        // The encounter exists only once The Yard is loaded, so its level is set after the move
        // there. StartCombat is then sent directly rather than touching the dog.
        GameObject.Find("Encounter-LostDog").GetComponent<CombatStarter>().LevelAdjust[0] = authored;
        Do("send ConversationEvents StartCombat Encounter-LostDog", "wait 3.5");

        Assert.Equal(level, Fighter("Lost Dog").level);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheFastestGoesFirst()
    {
        NewGame();
        // Speed slot 2 gets a permanent +1 for Sausage, putting her ahead of Nugget.
        CurrentGameState.combatants[1].StatsPermaBoost[2] = 1;
        Do("touch FPtoTY", "wait 1.5");
        // At level 20 the dog outruns both cats, so the enemy goes first and the player's menu
        // stays hidden.
        GameObject.Find("Encounter-LostDog").GetComponent<CombatStarter>().LevelAdjust[0] = 20;
        Do("touch Lost Dog", "wait 3.5");

        Assert.Equal(new[] { "Lost Dog", "Sausage", "Nugget" }, CombatManager.initiativeOrder.Select(c => c.Name));
        Assert.Equal("Lost Dog", CombatManager.initiativeTracker.Current.Name);
        Assert.False(OnScreen("Scratch"));
        Assert.Empty(Engine.Errors);
    }
}
