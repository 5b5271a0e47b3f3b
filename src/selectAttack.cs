/*
 * Picks an enemy combatant's action and its targets for one turn, and does all of this inside the
 * constructor. The constructor first reads the enemy's status effects into per-turn restrictions.
 * It then rolls a random ability that respects them and fills the target list from that ability's
 * targeting kind. For enemies matched by name, scripted rules then replace the roll and retarget.
 * Callers read the result through the Attack and AllTargets properties. Several scripted enemies
 * advance counters in the combatant's TurnCount and SpecialAttackCount on every construction, so
 * one object should be built per enemy turn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using TMPro;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Holds the choice state for a single enemy turn. ChosenAbility and allTargets are overwritten by
/// each targeting call, so whichever call runs last decides what callers see.
/// </summary>
public class selectAttack{
    //variables

    private Ability.ability ChosenAbility;
    /// <summary>
    /// Combatants named by NoTarget status effects on the acting enemy; RandomTarget leaves them
    /// out of its pool.
    /// </summary>
    private List<Combatant> ForbiddenTargets = new List<Combatant>();
    /// <summary>
    /// The output target list. TargetBasedOnAbility and TargetSpecific clear it before filling it,
    /// and AllTargets hands out this same list object.
    /// </summary>
    private List<Combatant> allTargets = new List<Combatant>();

    /// <summary>
    /// Set to false by any status effect with CanMewgic false; a mewgic ability picked while it is
    /// false gets re-rolled.
    /// </summary>
    private bool canMewgic = true;
    /// <summary>
    /// Set to false by any status effect with CanMelee false; a melee pick while it is false is
    /// re-rolled, or becomes Nothing when the enemy has no Effort.
    /// </summary>
    private bool canMelee = true;

    /// <summary>
    /// When set, RandomTarget returns it directly and skips the party, the health check and the
    /// forbidden list, even when picking among allies.
    /// </summary>
    private Combatant MustTarget;
    //reset target lists every turn

    private Combatant Me;

    /// <summary>
    /// Resets every restriction and rebuilds it from the enemy's current status effects. It must
    /// run before RandomAttack or RandomTarget, because both read the flags and lists it fills.
    /// </summary>
    public void InitTurn(Combatant enemy)
    {
        MustTarget = null;
        AllTargets.Clear();
        ForbiddenTargets.Clear();
        canMewgic = true;
        canMelee = true;
        // Each effect can add one forbidden target or clear either flag. If several effects carry
        // MustTarget, the last one enumerated wins.
        foreach (var effect in enemy.StatusEffects)
        {
            if (effect.Key.NoTarget != null)
            {
                ForbiddenTargets.Add(effect.Key.NoTarget);
            }
            if (effect.Key.CanMewgic == false)
            {
                canMewgic = false;
            }
            if (effect.Key.CanMelee == false)
            {
                canMelee = false;
            }
            if(effect.Key.MustTarget != null)
            {
                MustTarget = effect.Key.MustTarget;
            }
        }
    }

    //use random number between 0 and the number of attack buttons to select a random attack

    public Ability.ability RandomAttack(Combatant Enemy)
    {
        // Nothing is the fallback result when the list is empty (the loop never matches) or when
        // melee and mewgic are both blocked.
        Ability.ability attack = new Ability.Nothing(Enemy);
        //這裡生成一個隨機整數，我傾向在0和2之間，但保留這種靈活性以防萬一我說服自己需要額外的攻擊選項。
        //Generate a random integer between 0 and the total number of available options for a given enemy.
        int chosenEnemyAttack = UnityEngine.Random.Range(0, Enemy.abilities.Count);
        // Counts positions until the loop reaches the rolled index; Random.Range with int
        // arguments excludes the upper bound, so for three abilities the roll is 0, 1 or 2.
        int n = 0;

        //loop through the available attack options and select the attack at the randomly generated index.
        foreach (Ability.ability ability in Enemy.abilities)
        {
            if(n == chosenEnemyAttack)
            {
                // With both kinds blocked the method stops at once and returns Nothing instead of
                // re-rolling.
                if (canMelee == false & canMewgic == false)
                {
                    break;
                }
                // A blocked mewgic pick is re-rolled by a recursive call that draws a fresh index
                // over the whole list; its result becomes this call's result.
                if (ability is Ability.mewgic && canMewgic == false)
                {
                    attack = RandomAttack(Enemy);
                    break;
                }
                else if (ability is Ability.mewgic && Enemy.Effort < 1)
                {
                    // Mewgic also needs at least 1 Effort, so at Effort 0 a mewgic pick is
                    // re-rolled in the same way.
                    attack = RandomAttack(Enemy);
                    break;
                }
                else if (ability is Ability.meleeAttack && canMelee == false)
                {
                    // A blocked melee pick is re-rolled only while Effort is above 0, because
                    // mewgic is still possible then. At Effort 0 nothing else could be used, so
                    // the turn becomes Nothing.
                    if (Enemy.Effort > 0)
                    {
                        attack = RandomAttack(Enemy);
                        break;
                    }
                    attack = new Ability.Nothing(Enemy);
                    break;
                }
                // Any ability that is neither mewgic nor melee passes the checks unchanged.
                attack = ability;
                break;
            }
            n++;
        }
        return attack;
    }

    /// <summary>
    /// Uses the same rules as RandomAttack but draws from a list the caller supplies, and re-rolls
    /// only within that list. Scripted enemies use it to limit their pool to a few freshly built
    /// abilities.
    /// </summary>
    public Ability.ability RandomAttackOf(Combatant Enemy, List<Ability.ability> Abilities)
    {
        Ability.ability attack = new Ability.Nothing(Enemy);
        //這裡生成一個隨機整數，我傾向在0和2之間，但保留這種靈活性以防萬一我說服自己需要額外的攻擊選項。
        //Generate a random integer between 0 and the total number of available options for a given enemy.
        int chosenEnemyAttack = UnityEngine.Random.Range(0, Abilities.Count);
        int n = 0;

        //loop through the available attack options and select the attack at the randomly generated index.
        foreach (Ability.ability ability in Abilities)
        {
            if (n == chosenEnemyAttack)
            {
                if (canMelee == false && canMewgic == false)
                {
                    break;
                }
                if (ability is Ability.mewgic && canMewgic == false)
                {
                    attack = RandomAttackOf(Enemy, Abilities);
                    break;
                }
                else if (ability is Ability.mewgic && Enemy.Effort < 1)
                {
                    attack = RandomAttackOf(Enemy, Abilities);
                    break;
                }
                else if (ability is Ability.meleeAttack && canMelee == false)
                {
                    if (Enemy.Effort > 0)
                    {
                        attack = RandomAttackOf(Enemy, Abilities);
                        break;
                    }
                    attack = new Ability.Nothing(Enemy);
                    break;
                }
                attack = ability;
                break;
            }
            n++;
        }
        return attack;
    }

    //find a random target based on the size of the target pool
    public Combatant RandomTarget(List<Combatant> party)
    {
        // A forced target overrides everything else, including the party argument, so an
        // ally-targeting ability also lands on MustTarget.
        if (MustTarget != null)
        {
            return MustTarget;
        }
        //find out how many enemies exist and create a list based on that number
        List<Combatant> targetPool = new List<Combatant>();
        Combatant targetPlayer = null;
        foreach (Combatant player in party)
        {
            // Only living members (Health above 0) that no NoTarget effect forbids can be chosen.
            if (player.Health > 0 && !ForbiddenTargets.Contains(player))
            {
                targetPool.Add(player);
            }
        }

        //select a random target from the list using a randomly choosen index number
        int enemyTarget = UnityEngine.Random.Range(0, targetPool.Count);
        // If the pool is empty, no index matches and the method returns null, which then goes into
        // the target list.
        int n = 0;
        foreach (Combatant target in targetPool)
        {
            if (n == enemyTarget)
            {
                targetPlayer = target;
                break;
            }
            n++;
        }
        // Null when no eligible member exists.
        return targetPlayer;
    }

    /// <summary>
    /// Returns the first ability in the enemy's own list whose name equals the given text, or null
    /// if none does. Because it returns the instance stored in the list, it works as a stable
    /// dictionary key for SpecialAttackCount and lets later edits such as power stick to that
    /// instance.
    /// </summary>
    private Ability.ability GetAbilityByName(string AbilityName, Combatant CurrentEnemy)
    {
        Ability.ability selectedAbility = null;
        foreach (Ability.ability a in CurrentEnemy.abilities)
        {
            if(a.name == AbilityName)
            {
                selectedAbility = a;
                break;
            }
        }
        return selectedAbility;
    }

    /// <summary>
    /// Same lookup, with the name taken from another ability. Callers pass a throwaway instance
    /// built with a null owner just to supply the name, and get back the enemy's own instance.
    /// </summary>
    private Ability.ability GetAbilityByAbility(Ability.ability Ability, Combatant CurrentEnemy)
    {
        Ability.ability selectedAbility = null;
        foreach (Ability.ability a in CurrentEnemy.abilities)
        {
            if (a.name == Ability.name)
            {
                selectedAbility = a;
                break;
            }
        }
        return selectedAbility;
    }

    /// <summary>
    /// Rebuilds allTargets from a targeting kind. Only the first test also looks at the Attack
    /// argument; every other branch reads the stored ChosenAbility, so callers assign ChosenAbility
    /// before calling. A kind that matches no branch leaves the list empty.
    /// </summary>
    public void TargetBasedOnAbility(Ability.ability Attack, List<Combatant> PlayerParty, List<Combatant> EnemyParty)
    {
        allTargets.Clear();
        //yes, I know this is a long, dumb way of doing this
        if (Attack.targets == Ability.targets.OneEnemy || ChosenAbility.targets == Ability.targets.OneEnemy)
        {
            // One opposing player is chosen at random from PlayerParty, subject to MustTarget and
            // the forbidden list.
            allTargets.Add(RandomTarget(PlayerParty));
        }
        else if (ChosenAbility.targets == Ability.targets.OneAlly)
        {
            // For a single ally, the same random picker is run over the enemy's own party.
            allTargets.Add(RandomTarget(EnemyParty));
        }
        else if (ChosenAbility.targets == Ability.targets.Self)
        {
            // Me is the enemy this object was built for.
            allTargets.Add(Me);
        }
        else if (ChosenAbility.targets == Ability.targets.AllAlly)
        {
            foreach (Combatant enemy in EnemyParty)
            {
                // SingleOrDefault gives a default pair with a null Key when the ally has no Down
                // effect, so only allies without Down are added. It also assumes no combatant
                // carries two Down effects at once.
                StatusEffect.statusEffect debuff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down).Key;
                if (debuff == null)
                {
                    allTargets.Add(enemy);
                }
            }
        }
        else if (ChosenAbility.targets == Ability.targets.AllEnemy)
        {
            // Every player is added, whatever their health.
            foreach (Combatant player in PlayerParty)
            {
                allTargets.Add(player);
            }
        }
    }

    /// <summary>
    /// Replaces the target list with exactly one combatant, for scripted cases where a random pick
    /// won't do.
    /// </summary>
    public void TargetSpecific(Combatant combatant)
    {
        allTargets.Clear();
        allTargets.Add(combatant);
    }

    /// <summary>
    /// Runs the whole choice. Me, the restrictions and a random pick with its targets come first.
    /// The name-based rules then optionally replace both the pick and the targets. An enemy with no
    /// matching rule keeps its random pick.
    /// </summary>
    public selectAttack(List<Combatant> PlayerParty, List<Combatant> EnemyParty, Combatant CurrentEnemy)
    {
        Me = CurrentEnemy;
        // Must precede RandomAttack so the flags and forced target reflect this turn's effects.
        InitTurn(CurrentEnemy);
        //generate a random enemy attack
        ChosenAbility = RandomAttack(CurrentEnemy);
        //reset target lists
        allTargets = new List<Combatant>();
        // Targets the random pick straight away, so enemies without a script and scripted branches
        // that keep the roll already have targets.
        TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);

        // These three names, read through name rather than Name, skip every scripted rule below.
        if (CurrentEnemy.name != "Lost Dog" && CurrentEnemy.name != "Mean Magpie" && CurrentEnemy.name != "Hungry Raccoon")
        {
            if (CurrentEnemy.Name == "Intrepid Raccoon")
            {
                // The counter is created on the first turn only, starting at 3 so the heal is
                // available at once; later turns add 1 as a cooldown.
                if (CurrentEnemy.TurnCount == 0)
                {
                    CurrentEnemy.SpecialAttackCount.Add(GetAbilityByName("Eat Garbage", CurrentEnemy), 3);
                    Debug.Log("first round");
                }
                else
                {
                    // The key must already exist from the first turn, so this branch depends on
                    // TurnCount having been 0 exactly once before.
                    CurrentEnemy.SpecialAttackCount[GetAbilityByName("Eat Garbage", CurrentEnemy)] ++;
                    Debug.Log("adding cooldown");
                }
                CurrentEnemy.TurnCount ++;
                // Eat Garbage needs health below half of MaxHealth and a counter above 2. After a
                // use resets it to 0, later turns raise it to 1, then 2, then 3, so it can be used
                // again on the third turn after the last use.
                if (CurrentEnemy.Health < CurrentEnemy.MaxHealth / 2 && CurrentEnemy.SpecialAttackCount[GetAbilityByName("Eat Garbage", CurrentEnemy)] > 2)
                {
                    ChosenAbility = GetAbilityByName("Eat Garbage", CurrentEnemy);
                    CurrentEnemy.SpecialAttackCount[ChosenAbility] = 0;
                    Debug.Log("should be using eat garbage");
                }else if(Random.Range(0, 2) == 0)
                {
                    // Otherwise the attack is a 50/50 roll between Roadkiller and Get Trashed;
                    // Random.Range(0, 2) yields 0 or 1.
                    ChosenAbility = GetAbilityByName("Roadkiller", CurrentEnemy);
                    Debug.Log("should be using roadkiller");
                }
                else
                {
                    ChosenAbility = GetAbilityByName("Get Trashed", CurrentEnemy);
                    Debug.Log("should be using get trashed");
                }
                TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
            }else if(CurrentEnemy.Name == "Labradolt")
            {
                // Chew Toy is swapped out while Labradolt already has StrengthUp, for WALK or BALL
                // at even odds.
                if(ChosenAbility is Ability.ChewToy)
                {
                    StatusEffect.statusEffect buff = CurrentEnemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.StrengthUp).Key;
                    if(buff != null)
                    {
                        // Clearing here is harmless, since TargetBasedOnAbility below clears the
                        // list again before refilling it.
                        allTargets.Clear();
                        if(Random.Range(0, 2) == 0)
                        {
                            ChosenAbility = GetAbilityByName("WALK", CurrentEnemy);
                        }
                        else
                        {
                            ChosenAbility = GetAbilityByName("BALL", CurrentEnemy);
                        }
                    }
                    TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                }
                // The howl can target only allies that lack both CourageUp and Down. If none
                // qualify, the turn falls back to WALK. If more than one qualifies, Labradolt
                // targets only itself. If exactly one qualifies, that ally remains the sole
                // target.
                if (ChosenAbility is Ability.HowlCourage)
                {
                    allTargets.Clear();
                    foreach(Combatant enemy in EnemyParty)
                    {
                        StatusEffect.statusEffect buff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.CourageUp).Key;
                        StatusEffect.statusEffect debuff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down).Key;
                        if(buff == null && debuff == null)
                        {
                            allTargets.Add(enemy);
                        }
                    }
                    if(allTargets.Count == 0)
                    {
                        ChosenAbility = GetAbilityByName("WALK", CurrentEnemy);
                        TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                        return;
                    }
                    else if(allTargets.Count > 1)
                    {
                        allTargets.Clear();
                        allTargets.Add(CurrentEnemy);
                        return;
                    }
                }
                else if(ChosenAbility is Ability.HowlDefense)
                {
                    // The defence howl uses the same three-way rule with DefenseUp, falling back
                    // to BALL when no ally qualifies.
                    allTargets.Clear();
                    foreach (Combatant enemy in EnemyParty)
                    {
                        StatusEffect.statusEffect buff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.DefenseUp).Key;
                        StatusEffect.statusEffect debuff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down).Key;
                        if (buff == null && debuff == null)
                        {
                            allTargets.Add(enemy);
                        }
                    }
                    if (allTargets.Count == 0)
                    {
                        ChosenAbility = GetAbilityByName("BALL", CurrentEnemy);
                        TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                        return;
                    }
                    else if (allTargets.Count > 1)
                    {
                        allTargets.Clear();
                        allTargets.Add(CurrentEnemy);
                        return;
                    }
                }
            }else if(CurrentEnemy.Name == "LabradoltV2")
            {
                Debug.Log("labradolt");
                Debug.Log("second encounter");
                // Only the defence howl is scripted for this variant; every other roll keeps its
                // random targets.
                if (ChosenAbility is Ability.HowlDefense)
                {
                    allTargets.Clear();
                    foreach (Combatant enemy in EnemyParty)
                    {
                        Debug.Log("Checking for defense on " + enemy.Name);
                        // The whole pairs are kept here so they can be logged. A pair with a null
                        // Key means the effect is absent.
                        KeyValuePair<StatusEffect.statusEffect, int> buff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.DefenseUp);
                        KeyValuePair<StatusEffect.statusEffect, int> debuff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down);
                        Debug.Log(buff);
                        Debug.Log(debuff);
                        if (buff.Key == null && debuff.Key == null)
                        {
                            allTargets.Add(enemy);
                        }
                    }
                    if (allTargets.Count == 0)
                    {
                        // The fallback is the enemy's own Crunch, looked up by the name of a
                        // temporary Crunch instance.
                        ChosenAbility = GetAbilityByAbility(new Ability.Crunch(null), CurrentEnemy);
                        TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                        return;
                    }
                    else if (allTargets.Count > 1)
                    {
                        allTargets.Clear();
                        allTargets.Add(CurrentEnemy);
                        return;
                    }
                }
            }else if (CurrentEnemy.Name == "Fabrador")
            {
                // Give Paw is replaced while Fabrador already has CharmUp, by Razor Scarf or
                // Glamourous Pose at even odds. Neither replacement is a howl, so the howl checks
                // below leave it alone.
                if (ChosenAbility is Ability.GivePaw)
                {
                    StatusEffect.statusEffect buff = CurrentEnemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.CharmUp).Key;
                    if (buff != null)
                    {
                        if (Random.Range(0, 2) == 0)
                        {
                            ChosenAbility = GetAbilityByAbility(new Ability.RazorScarf(null), CurrentEnemy);
                        }
                        else
                        {
                            ChosenAbility = GetAbilityByAbility(new Ability.GlamourousPose(null), CurrentEnemy);
                        }
                        TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                    }
                }
                // The howl rules match Labradolt's, except that the fallbacks are Glamourous Pose
                // for the courage howl and Razor Scarf for the defence howl. These branches do not
                // return, so the pose check below still runs.
                if (ChosenAbility is Ability.HowlCourage)
                {
                    allTargets.Clear();
                    foreach (Combatant enemy in EnemyParty)
                    {
                        StatusEffect.statusEffect buff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.CourageUp).Key;
                        StatusEffect.statusEffect debuff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down).Key;
                        if (buff == null && debuff == null)
                        {
                            allTargets.Add(enemy);
                        }
                    }
                    if (allTargets.Count == 0)
                    {
                        ChosenAbility = GetAbilityByAbility(new Ability.GlamourousPose(null), CurrentEnemy);
                        TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                        
                    }
                    else if (allTargets.Count > 1)
                    {
                        allTargets.Clear();
                        allTargets.Add(CurrentEnemy);
                        
                    }
                }
                else if (ChosenAbility is Ability.HowlDefense)
                {
                    allTargets.Clear();
                    foreach (Combatant enemy in EnemyParty)
                    {
                        StatusEffect.statusEffect buff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.DefenseUp).Key;
                        StatusEffect.statusEffect debuff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down).Key;
                        if (buff == null && debuff == null)
                        {
                            allTargets.Add(enemy);
                        }
                    }
                    if (allTargets.Count == 0)
                    {
                        ChosenAbility = GetAbilityByAbility(new Ability.RazorScarf(null), CurrentEnemy);
                        TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                        
                    }
                    else if (allTargets.Count > 1)
                    {
                        allTargets.Clear();
                        allTargets.Add(CurrentEnemy);
                        
                    }
                }
                // This check runs last, so a Glamourous Pose reached by a roll, by the Give Paw
                // swap or by a howl fallback is screened in every case. If any current target
                // already has Distracted, the turn becomes Razor Scarf.
                if (ChosenAbility is Ability.GlamourousPose)
                {
                    foreach (Combatant ally in allTargets)
                    {
                        StatusEffect.statusEffect debuff = ally.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Distracted).Key;
                        if(debuff != null)
                        {
                            ChosenAbility = GetAbilityByAbility(new Ability.RazorScarf(null), CurrentEnemy);
                            TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                            return;
                        }
                    }
                }
            }
            else if(CurrentEnemy.Name == "FabradorV2")
            {
                // In this variant, Give Paw under CharmUp always becomes The Red Dot instead of a
                // random choice.
                if (ChosenAbility is Ability.GivePaw)
                {
                    StatusEffect.statusEffect buff = CurrentEnemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.CharmUp).Key;
                    if (buff != null)
                    {
                        ChosenAbility = GetAbilityByAbility(new Ability.TheRedDot(null), CurrentEnemy);
                        TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                    }
                }
                if (ChosenAbility is Ability.HowlCourage)
                {
                    allTargets.Clear();
                    foreach (Combatant enemy in EnemyParty)
                    {
                        StatusEffect.statusEffect buff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.CourageUp).Key;
                        StatusEffect.statusEffect debuff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down).Key;
                        if (buff == null && debuff == null)
                        {
                            allTargets.Add(enemy);
                        }
                    }
                    if (allTargets.Count == 0)
                    {
                        ChosenAbility = GetAbilityByAbility(new Ability.GlamourousPose(null), CurrentEnemy);
                        TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);

                    }
                    else if (allTargets.Count > 1)
                    {
                        allTargets.Clear();
                        allTargets.Add(CurrentEnemy);

                    }
                }
                else if (ChosenAbility is Ability.HowlDefense)
                {
                    allTargets.Clear();
                    foreach (Combatant enemy in EnemyParty)
                    {
                        StatusEffect.statusEffect buff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.DefenseUp).Key;
                        StatusEffect.statusEffect debuff = enemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down).Key;
                        if (buff == null && debuff == null)
                        {
                            allTargets.Add(enemy);
                        }
                    }
                    if (allTargets.Count == 0)
                    {
                        ChosenAbility = GetAbilityByAbility(new Ability.RazorScarf(null), CurrentEnemy);
                        TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);

                    }
                    else if (allTargets.Count > 1)
                    {
                        allTargets.Clear();
                        allTargets.Add(CurrentEnemy);

                    }
                }
                if (ChosenAbility is Ability.GlamourousPose)
                {
                    foreach (Combatant ally in allTargets)
                    {
                        StatusEffect.statusEffect debuff = ally.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Distracted).Key;
                        if (debuff != null)
                        {
                            ChosenAbility = GetAbilityByAbility(new Ability.RazorScarf(null), CurrentEnemy);
                            TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                            return;
                        }
                    }
                }
            }
            else if(CurrentEnemy.Name == "Barkplug")
            {
                // Each branch below sets its own targets, so the list starts empty.
                AllTargets.Clear();
                if (CurrentEnemy.TurnCount == 0)
                {
                    // The Recharge counter starts at 0 on the first turn and counts how many
                    // recharges have happened.
                    CurrentEnemy.SpecialAttackCount.Add(GetAbilityByName("Recharge", CurrentEnemy), 0);
                }
                CurrentEnemy.TurnCount ++;
                StatusEffect.statusEffect buff = CurrentEnemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Amped).Key;
                StatusEffect.statusEffect debuff = CurrentEnemy.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Decharged).Key;
                // The default is Amped Up on itself, and it stays when Barkplug has neither Amped
                // nor Decharged.
                ChosenAbility = GetAbilityByName("Amped Up", CurrentEnemy);
                AllTargets.Add(CurrentEnemy);
                if (buff != null)
                {
                    float originalBasepower = 0.125f;
                    float rechargeAt = 0.2f;
                    //基本功率进度：0.5、0.25、0.125
                    float currentHealAt = 1f / (CurrentEnemy.SpecialAttackCount[GetAbilityByName("Recharge", CurrentEnemy)] + 2);
                    if(currentHealAt < rechargeAt)
                    {
                        currentHealAt = rechargeAt;
                    }
                    Debug.Log("CurrentHealAt = " + currentHealAt);
                    // Example: with MaxHealth 100 and one recharge so far, the threshold is 1/3,
                    // so Health 33 or less triggers Recharge.
                    if(CurrentEnemy.Health <= CurrentEnemy.MaxHealth * currentHealAt)
                    {
                        ChosenAbility = GetAbilityByName("Recharge", CurrentEnemy);
                        // The count is raised before the power is worked out, so the first
                        // recharge uses the multiplier 1/2^0 = 1, the second 1/2, and the third
                        // 1/4.
                        CurrentEnemy.SpecialAttackCount[ChosenAbility] ++;
                        Debug.Log("Basepower mod pre-cap = 1/" + (Mathf.Pow(2, CurrentEnemy.SpecialAttackCount[ChosenAbility] - 1)));
                        // The fourth recharge gives 1/8, which is not above the 0.125 cap, so the
                        // else branch sets the same 0.125. Every later recharge stays at 0.125.
                        if (1 / Mathf.Pow(2, CurrentEnemy.SpecialAttackCount[ChosenAbility] - 1) > originalBasepower)
                        {
                            // The power is written onto the instance stored in the enemy's ability
                            // list and truncated to an int, so BasePower 40 on the second recharge
                            // gives 20.
                            ChosenAbility.power = (int)(ChosenAbility.BasePower * (1 / (Mathf.Pow(2, CurrentEnemy.SpecialAttackCount[ChosenAbility] - 1))));
                        }
                        else
                        {
                            ChosenAbility.power = (int)(ChosenAbility.BasePower * originalBasepower);
                            Debug.Log("Basepower capped");
                        }
                        TargetSpecific(CurrentEnemy);
                    }
                    else
                    {
                        // Random.Range(0, 100) yields 0 to 99: 0–39 picks Spark (40%), 40–79 picks
                        // Lightning Wave (40%), and 80–99 picks Scorched Earth (20%).
                        int tei = Random.Range(0, 100);
                        if(tei >= 0 && tei < 40)
                        {
                            ChosenAbility = GetAbilityByName("Spark", CurrentEnemy);
                        }
                        else if(tei >= 40 && tei < 80)
                        {
                            ChosenAbility = GetAbilityByName("Lightning Wave", CurrentEnemy);
                        }
                        else
                        {
                            ChosenAbility = GetAbilityByName("Scorched Earth", CurrentEnemy);
                        }
                        TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                    }
                }
                // This runs after the Amped block, so if both effects are present, the Decharged
                // pick replaces whatever the Amped block chose.
                if (debuff != null)
                {
                    if(Random.Range(0, 2) == 0)
                    {
                        ChosenAbility = GetAbilityByName("Battery Swing", CurrentEnemy);
                    }
                    else
                    {
                        ChosenAbility = GetAbilityByName("Spike Missile", CurrentEnemy);
                    }
                    TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                }
            }
            else if(CurrentEnemy.Name == "Bulldozer")
            {
                // The Roll Forward counter tracks how far the machine has advanced; at 3 or more
                // it starts scraping.
                if(CurrentEnemy.TurnCount == 0)
                {
                    CurrentEnemy.SpecialAttackCount.Add(GetAbilityByName("Roll Forward", CurrentEnemy), 0);
                }
                CurrentEnemy.TurnCount ++;
                // At Exposure exactly 1, the turn is Nothing aimed at itself.
                if (CurrentEnemy.Exposure != 1)
                {
                    if (CurrentEnemy.SpecialAttackCount[GetAbilityByName("Roll Forward", CurrentEnemy)] < 3)
                    {
                        foreach (Combatant enemy in EnemyParty)
                        {
                            // The advance depends on the party member named "Bull Dozer". Without
                            // one, the random pick from the start of the constructor is kept.
                            if (enemy.Name == "Bull Dozer")
                            {
                                if (enemy.Health < enemy.MaxHealth / 2) //if slightly past halfway due to big hit, immediately skip ahead to charge
                                {
                                    ChosenAbility = GetAbilityByName("Roll Forward", CurrentEnemy);
                                    CurrentEnemy.SpecialAttackCount[GetAbilityByName("Roll Forward", CurrentEnemy)] = 3;
                                    // The Animator is looked up two transform parents above the
                                    // combatant's GameObject, so this relies on that hierarchy.
                                    CurrentEnemy.gameObject.transform.parent.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("SuperForward");
                                }
                                else //if the bulldozer isn't at its charge threshold or is only SMOL boi past it, continue to move forward at walk speed, push exposure back up
                                {
                                    ChosenAbility = GetAbilityByName("Roll Forward", CurrentEnemy);
                                    // A normal step adds 1, so starting from 0 the machine scrapes
                                    // after three advances.
                                    CurrentEnemy.SpecialAttackCount[GetAbilityByName("Roll Forward", CurrentEnemy)] ++;
                                    CurrentEnemy.gameObject.transform.parent.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("Forward");
                                }
                            }
                        }
                    }
                    else
                    {
                        // Once the counter reaches 3, every further turn uses Scrape.
                        ChosenAbility = GetAbilityByName("Scrape", CurrentEnemy);
                    }
                    TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                }
                else
                {
                    ChosenAbility = GetAbilityByName("Nothing", CurrentEnemy);
                    TargetSpecific(CurrentEnemy);
                }
            }
            else if(CurrentEnemy.Name == "Bull Dozer")
            {
                // The pool depends on whether a party member named "Bulldozer" has Exposure above
                // 0.7.
                bool isBulldozerEncounter = false;
                Combatant bulldozer = null;
                foreach(Combatant enemy in EnemyParty)
                {
                    Debug.Log("checking " + enemy.Name);
                    if(enemy.Name == "Bulldozer")
                    {
                        Debug.Log("Found bulldozer");
                        bulldozer = enemy;
                        if(enemy.Exposure > 0.7)
                        {
                            Debug.Log("Bulldozer's exposure too high");

                            isBulldozerEncounter = true;
                            break;
                        }
                    }
                }
                if (isBulldozerEncounter)
                {
                    // Touch Up appears only in this pool, which is used only after bulldozer has
                    // been found, so the TargetSpecific call below always gets that combatant.
                    ChosenAbility = RandomAttackOf(CurrentEnemy, new List<Ability.ability> { new Ability.TouchUp(CurrentEnemy), new Ability.Toolbox(CurrentEnemy), new Ability.ExhaustingFumes(CurrentEnemy)});
                }
                else
                {
                    ChosenAbility = RandomAttackOf(CurrentEnemy, new List<Ability.ability> { new Ability.Toolbox(CurrentEnemy), new Ability.ExhaustingFumes(CurrentEnemy), new Ability.BlindingLight(CurrentEnemy)});
                }
                // The comparison goes by name and needs an ability called "Touch Up" in the
                // enemy's own list.
                if (ChosenAbility.name == GetAbilityByName("Touch Up", CurrentEnemy).name)
                {
                    TargetSpecific(bulldozer);
                }
                else
                {
                    TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
                }
            }
            else if(CurrentEnemy.Name == "Jack Hammer")
            {
                // The chance that Jack Hammer uses Slab Wall grows as its health falls: 10 above
                // 75% of max, 40 above 25%, and 60 otherwise.
                bool defensive = false;
                float chance = 0;
                if (CurrentEnemy.Health > CurrentEnemy.MaxHealth * 0.75)
                {
                    chance = 10;
                }else if(CurrentEnemy.Health > CurrentEnemy.MaxHealth * 0.25)
                {
                    chance = 40;
                }
                else
                {
                    chance = 60;
                }
                // While a living Slab Wall is in the party, the wall ability is never chosen.
                foreach(Combatant enemy in EnemyParty)
                {
                    if(enemy.Name == "Slab Wall" && enemy.Health > 0)
                    {
                        defensive = true;
                        break;
                    }
                }
                if(!defensive)
                {
                    // Without a living wall, a roll above chance means attacking instead. At full
                    // health, about 90% of turns attack and 10% raise the wall.
                    if (Random.Range(0f, 100f) > chance)
                    {
                        defensive = true;
                    }
                }
                if (defensive)
                {
                    // The attack is drawn from three freshly built abilities, each owned by this
                    // enemy.
                    ChosenAbility = RandomAttackOf(CurrentEnemy, new List<Ability.ability> { new Ability.Collapse(CurrentEnemy), new Ability.Headache(CurrentEnemy), new Ability.RubbleCannon(CurrentEnemy) });
                }
                else
                {
                    ChosenAbility = GetAbilityByName("Slab Wall", CurrentEnemy);
                }
                TargetBasedOnAbility(ChosenAbility, PlayerParty, EnemyParty);
            }
        }
    }
    /// <summary>
    /// The ability chosen by the constructor; the setter replaces it directly.
    /// </summary>
    public Ability.ability Attack { get => ChosenAbility; set => ChosenAbility = value; }
    /// <summary>
    /// The chosen targets. The setter swaps in another list object, and later targeting calls then
    /// fill that list.
    /// </summary>
    public List<Combatant> AllTargets { get => allTargets; set => allTargets = value; }
}
