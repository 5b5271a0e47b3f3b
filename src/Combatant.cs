/*
 * Holds one battler's working stats, status effects and turn data during combat, copied from a
 * CombatantFull.combatantFull record that CreatePlayer, CreateEnemy or ReturnEnemy fetches by
 * name. After that copy, abilities are rebuilt through Ability.ability.LoadAbilities and
 * StatsRefresh recomputes StatsCurrent from the base, boost and buff arrays, so one of those
 * creators has to run before stats are read. StatusTicker advances every status counter by one per
 * call, and StatusChange may turn one status into another. Health and effort changes go through
 * ReduceHealth, IncreaseHealth, ReduceEffort and IncreaseEffort, which resize child bars; the
 * health ones call CheckForDown to handle fainting and revival. Attacks run through UseAttack and
 * ApplyDamage, and the Display methods spawn floating text prefabs and log lines to
 * CombatManager.BattleOutputs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using FMODUnity;

/// <summary>
/// Lives as a component on the battler's GameObject. Many methods search its children by name
/// (HealthBar, EffortBar, ExposureBar, bolts, TargetCanvas, cat-full, face, CombatantContainer), so
/// those child names are part of what this class expects.
/// </summary>
[System.Serializable]
public class Combatant : MonoBehaviour
{
    //responsible for holding stat data during battles, including level adjusted stats (or preset stats for 
    //enemies) as well as temporary ones during battle (like stat buffs)


    //stats (after any adjustings made by combatantFull, the holder of constant/preset stats)
    public int[] StatsBase = new int[6];
    /// <summary>
    /// Every six-slot stat array is indexed in _stat order, 0 Strength through 5 Courage.
    /// StatsRefresh rebuilds StatsCurrent, and StatsBuffBoost holds the summed percentage buffs of
    /// the current status effects.
    /// </summary>
    public int[] StatsCurrent = new int[6];
    public int[] StatsEquipBoost = new int[6];
    public int[] StatsPermaBoost = new int[6];
    public int[] StatsBuffBoost = new int[6];
    public int[] StatIncreaseConstant = new int[6];
    /// <summary>
    /// Set to 0 when an Exposure status ends or is cured, and to 1 by the Bulldozer case in
    /// CheckForDown. The ExposureBar is sized with this value directly, not with a ratio.
    /// </summary>
    public double Exposure;
    public double ExposureBonus;
    public double Sturdiness;
    /// <summary>
    /// Upper bounds handed to Utils.Clamp by the Health and Effort setters, and the denominators of
    /// the health and effort bar fractions.
    /// </summary>
    public int MaxHealth = 10;
    public int MaxEffort = 10;
    /// <summary>
    /// Backing fields. The creators write them straight from c, so those copies skip the setters
    /// and their Utils.Clamp call.
    /// </summary>
    private int health = 10;
    private int effort = 10;
    public int level = 1;
    public bool haltConvert;


    /// <summary>
    /// Set true only for the two party names in CreatePlayer. ReduceEffort adds Lazy at zero effort
    /// only when this is true.
    /// </summary>
    public bool player = false;
    public string Name;
    public string currentDefense;
    public double dodge;
    public double guard;
    public double parry;
    /// <summary>
    /// The creators append c's abilities here, and then the list is replaced by whatever the static
    /// Ability.ability.LoadAbilities returns.
    /// </summary>
    public List<Ability.ability> abilities = new List<Ability.ability>();
    /// <summary>
    /// Maps each active status to a round counter. AddStatusEffect starts it at 0 and StatusTicker
    /// adds one per call. Down, Lazy and the Bulldozer Exposure entry are inserted at -1.
    /// </summary>
    public Dictionary<StatusEffect.statusEffect, int> StatusEffects = new Dictionary<StatusEffect.statusEffect, int>();
    public List<StatusEffect.statusEffect> Immunities = new List<StatusEffect.statusEffect>();
    public Weakness[] Weaknesses;
    /// <summary>
    /// Holds the very list passed to UseAttack, not a copy. ApplyDamage clears it, which also
    /// empties the caller's list.
    /// </summary>
    public List<Combatant> allTargets = new List<Combatant>();

    /// <summary>
    /// Source of every copied value. For the two party names it is the matching CatSave from
    /// CurrentGameState.combatants; for others it is a fresh ProduceCombatant result. LoadAbilities
    /// reads equipment from it.
    /// </summary>
    public CombatantFull.combatantFull c;



    //TURN DATA! Keep track of things here

    public Ability.ability LastAttack; //keeps track of the last attack used
    public Combatant LastTarget; //keeps track of the last target of an attack
    public string LastDefense;  //keeps track of the last defense used
    public Item.item LastItemUsed; //keeps track of the last item used
    /// <summary>
    /// Must be set before TriggerHitAnimation runs, because that method reads its child Animator.
    /// </summary>
    public Combatant CurrentTarget;
    public Ability.ability CurrentAttack;
    public double CurrentDamage;

    public string output;
    public string Output
    {
        get { return output; }
        set { output = value; }
    }

    int id;
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    public int Experience;
    public _faction faction;
    /// <summary>
    /// Pending effort gain. ApplyEffortIncrease applies it and then sets it back to 0, and
    /// CreatePlayer also zeroes it.
    /// </summary>
    public int EffortToIncrease = 0;
    public List<CombatantFull.stance> Stances = new List<CombatantFull.stance>();
    public CombatantFull.stance PreferredStance;
    public CombatantFull.stance CurrentStance;
    public CombatantFull.stance ChangingStance;
    /// <summary>
    /// Every Display method reads this from the combatant it is called on, not from the target, to
    /// choose between the shine and normal animation triggers.
    /// </summary>
    public bool DefendingCorrectly;
    public CombatantFull.animalType Type = CombatantFull.animalType.Cat;
    public Dictionary<Ability.ability, int> SpecialAttackCount = new Dictionary<Ability.ability, int>();
    public string DefaultAttackSoundEvent;
    public string FaintSoundEvent;
    public string GeneralSoundEvent;
    public string HurtSoundEvent;
    public float ExposureRate;
    /// <summary>
    /// An empty string makes a defeated enemy set IsDefeated on its root Animator. Any other string
    /// is fired as a trigger on a child Animator in CheckForDown.
    /// </summary>
    public string AnimationExemption;
    /// <summary>
    /// Maps an item name to its drop percentage. CheckForDown rolls 0 to 99 against each value, so
    /// 25 drops on a quarter of rolls and 100 always drops.
    /// </summary>
    public Dictionary<string, int> Rewards = new Dictionary<string, int>();
    /// <summary>
    /// Filled only for the two party names in CreatePlayer. LoadAbilities reads equipment from c
    /// rather than from these fields.
    /// </summary>
    public Item.item.Equipment EquippedHeadwear;
    public Item.item.Equipment EquippedCollar;
    public Item.item.Equipment EquippedBody;
    public int TurnCount = 0;
    public int shinies;
    public bool Player
    {
        get { return player; }
        set {player = value; }
    }
    public double Dodge
    {
        get { return dodge; }
        set { dodge = value; }
    }
    public double Guard
    {
        get { return guard; }
        set { guard = value; }
    }
    public double Parry
    {
        get { return parry; }
        set { parry = value; }
    }
    /// <summary>
    /// The setter routes every write through Utils.Clamp with bounds 0 and MaxEffort, so
    /// ReduceEffort and IncreaseEffort do no bound checks of their own.
    /// </summary>
    public int Effort
    {
        get { return effort; }
        set { effort= Utils.Clamp(value, 0, MaxEffort); }
    }
    /// <summary>
    /// The setter routes every write through Utils.Clamp with bounds 0 and MaxHealth, so
    /// ReduceHealth and IncreaseHealth do no bound checks of their own.
    /// </summary>
    public int Health
    {
        get { return health; }
        set {
            health = Utils.Clamp(value, 0, MaxHealth);
        }
    }
    public enum stance
    {
        Cautious, Balanced, Reckless
    }

    /// <summary>
    /// The order matches the stat array slots and the buff mapping in StatsRefresh.
    /// </summary>
    [System.Serializable]
    public enum _stat
    {
        Strength,
        Finesse,
        Speed,
        Defense,
        Charm,
        Courage
    }
    public enum _faction
    {
        Friendly, Enemy
    }

    /// <summary>
    /// Returns the stat's array index, not its value. Speed gives 2, so
    /// StatsCurrent[getStat(_stat.Speed)] reads current speed.
    /// </summary>
    public int getStat(_stat stat)
    {
        return (int)stat;
    }

    /// <summary>
    /// Builds this combatant from saved party data for the two party names, or from
    /// ProduceCombatant for any other name. It then copies c's fields, appends c's abilities, and
    /// runs the static ability loader and StatsRefresh. Only the two party names get faction
    /// Friendly and player true.
    /// </summary>
    public void CreatePlayer(string Name, int LevelAdjust)
    {
        EffortToIncrease = 0;
        // For a party name, c becomes the first CatSave with that name. If none matches, c keeps
        // whatever it held before.
        if (Name == "Nugget" || Name == "Sausage")
        {
            foreach(CombatantFull.CatSave _cat in CurrentGameState.combatants)
            {
                if (_cat.Name == Name)
                {
                    c = _cat;
                    break;
                }
            }

            faction = _faction.Friendly;
        }
        //create a temp combatant to get data from
        else
        {
           c = CombatantFull.combatantFull.ProduceCombatant(Name);
            faction = _faction.Enemy;
        }

        // A LevelAdjust of 0 keeps c's own level. Any other value overwrites c.Level and has c
        // recompute its StatsCurrent for that level before the values below are copied.
        if (LevelAdjust != 0)
        {
            c.Level = LevelAdjust;
            Debug.Log("Current STR: " + c.StatsCurrent[0]);
            c.StatsCurrentAdjust(c);
            Debug.Log("New STR: " + c.StatsCurrent[0]);
        }

       
        
        
        
        

        StatsBase = c.StatsCurrent;

       
        for (int i = 0; i > StatsBase.Length; i++)
        {
            StatsBase[i] += c.StatsPermaBoost[i];
        }

        StatsPermaBoost = c.StatsPermaBoost;
        StatsEquipBoost = c.StatsEquipBoost;

        Exposure = c.Exposure;
        ExposureBonus = c.ExposureBonus;
        Sturdiness = c.Sturdiness;

        MaxHealth = c.MaxHealth;
        MaxEffort = c.MaxEffort;

        health = c.Health;
        effort = c.Effort;
        
        level = c.Level;

        Name = c.Name;
        Weaknesses = c.Weaknesses;

        
        StatusEffects = c.statusEffects;

        dodge = c.Dodge;
        guard = c.Guard;
        parry = c.Parry;
        Experience = c.Experience;

        Rewards = c.Rewards;

        shinies = c.shinies;

        
        Stances = c.Stances;
        PreferredStance = c.PreferredStance;
        // Both the current stance and the pending stance start at the preferred stance.
        CurrentStance = PreferredStance;
        ChangingStance = PreferredStance;

        Type = c.Type;

        DefaultAttackSoundEvent = c.DefaultAttackSoundEvent;
        FaintSoundEvent = c.FaintSoundEvent;
        GeneralSoundEvent = c.GeneralSoundEvent;
        HurtSoundEvent = c.HurtSoundEvent;

        ExposureRate = c.ExposureRate;
        AnimationExemption = c.AnimationExemption;

        // Adds to whatever abilities already holds instead of replacing it; the list is rebuilt at
        // the end of this method.
        foreach (Ability.ability a in c.Abilities)
        {
            abilities.Add(a);
        }
       
        if (Name == "Nugget" || Name == "Sausage")
        {
            player = true;
            EquippedHeadwear = c.EquippedHeadwear;
            EquippedCollar = c.EquippedCollar;
            EquippedBody = c.EquippedBody;
        }
        else
        {
            player = false;

        }


        Output = c.OutputName;


        // Unlike CreateEnemy and ReturnEnemy, this calls the static loader directly, so abilities
        // that LoadAbilities would gather from c's equipment are not added here. StatsRefresh must
        // follow so StatsCurrent reflects the copied arrays and statuses.
        abilities = Ability.ability.LoadAbilities(abilities, this);
        StatsRefresh();
    }

    /// <summary>
    /// Keeps the characters up to the first '(' and drops the one character just before it, so "Rat
    /// (2)" becomes "Rat". A name with no '(' comes back unchanged, and a name starting with '('
    /// comes back empty.
    /// </summary>
    public string CleanUpEnemyName(string EnemyName)
    {
        List<char> EnemyNameCleaned = new List<char>();
        foreach (char c in EnemyName.ToList())
        {
            if (c == '(')
            {
                // The Any check stops RemoveAt from running on an empty list when '(' is the first
                // character.
                if (EnemyNameCleaned.Any())
                {
                    EnemyNameCleaned.RemoveAt(EnemyNameCleaned.Count - 1);
                }
                break;


            }
            else
            {
                EnemyNameCleaned.Add(c);
            }
        }
        EnemyName = "";
        foreach (char c in EnemyNameCleaned)
        {
            EnemyName += c;
        }

        return EnemyName;
    }



    /// <summary>
    /// Performs the same copy as ReturnEnemy but without a level override, so the enemy keeps the
    /// level ProduceCombatant gives it.
    /// </summary>
    public void CreateEnemy(string EnemyName)
    {
        //Clean Up Enemy Name - remove any numbering if there are multiple enemies
        EnemyName = CleanUpEnemyName(EnemyName);
        //create a temp combatant to get data from

        c = CombatantFull.combatantFull.ProduceCombatant(EnemyName);

        faction = _faction.Enemy;
        StatsBase = c.StatsCurrent;
        for (int i = 0; i > StatsBase.Length; i++)
        {
            StatsBase[i] += c.StatsPermaBoost[i];
        }

        StatsPermaBoost = c.StatsPermaBoost;
        StatsEquipBoost = c.StatsEquipBoost;

        Exposure = c.Exposure;
        ExposureBonus = c.ExposureBonus;
        Sturdiness = c.Sturdiness;

        MaxHealth = c.MaxHealth;
        MaxEffort = c.MaxEffort;

        health = c.Health;
        effort = c.Effort;
        
        level = c.Level;

        Name = c.Name;
        Weaknesses = c.Weaknesses;

       // Enemies copy their immunities. CreatePlayer does not, so party members keep their
       // existing list.
       Immunities = c.immunities;
        StatusEffects = c.statusEffects;

        dodge = c.Dodge;
        guard = c.Guard;
        parry = c.Parry;
        Experience = c.Experience;

        Rewards = c.Rewards;

        shinies = c.shinies;


        Stances = c.Stances;
        PreferredStance = c.PreferredStance;
        CurrentStance = PreferredStance;
        ChangingStance = PreferredStance;

        ExposureRate = c.ExposureRate;
        AnimationExemption = c.AnimationExemption;

        Type = c.Type;

        foreach (Ability.ability a in c.abilities)
        {
            abilities.Add(a);
           
        }


        Output = c.OutputName;



        // LoadAbilities also gathers abilities from c's equipment before the static loader runs.
        // StatsRefresh then recomputes StatsCurrent.
        LoadAbilities();
        StatsRefresh();

        DefaultAttackSoundEvent = c.DefaultAttackSoundEvent;
        FaintSoundEvent = c.FaintSoundEvent;
        GeneralSoundEvent = c.GeneralSoundEvent;
        HurtSoundEvent = c.HurtSoundEvent;
    }
    /// <summary>
    /// Builds an enemy like CreateEnemy, with an optional level override, and returns this
    /// component for direct use by the caller. A LevelAdjust of 0 keeps the produced level.
    /// </summary>
    public Combatant ReturnEnemy(string EnemyName, int LevelAdjust)
    {
        //Clean Up Enemy Name - remove any numbering if there are multiple enemies
        EnemyName = CleanUpEnemyName(EnemyName);
        //create a temp combatant to get data from

        c = CombatantFull.combatantFull.ProduceCombatant(EnemyName);


        if (LevelAdjust != 0)
        {
            c.Level = LevelAdjust;
            Debug.Log("Current STR: " + c.StatsCurrent[0]);
            c.StatsCurrentAdjust(c);
            Debug.Log("Current STR now: " + c.StatsCurrent[0]);
        }

        faction = _faction.Enemy;
        StatsBase = c.StatsCurrent;
        for (int i = 0; i > StatsBase.Length; i++)
        {
            StatsBase[i] += c.StatsPermaBoost[i];
        }

        StatsPermaBoost = c.StatsPermaBoost;
        StatsEquipBoost = c.StatsEquipBoost;

        Exposure = c.Exposure;
        ExposureBonus = c.ExposureBonus;
        Sturdiness = c.Sturdiness;

        MaxHealth = c.MaxHealth;
        MaxEffort = c.MaxEffort;

        health = c.Health;
        effort = c.Effort;

        level = c.Level;

        Name = c.Name;
        Weaknesses = c.Weaknesses;

        Immunities = c.immunities;
        StatusEffects = c.statusEffects;

        dodge = c.Dodge;
        guard = c.Guard;
        parry = c.Parry;
        Experience = c.Experience;
        shinies = c.shinies;
        Rewards = c.Rewards;


        Stances = c.Stances;
        PreferredStance = c.PreferredStance;
        CurrentStance = PreferredStance;
        ChangingStance = PreferredStance;

        ExposureRate = c.ExposureRate;
        AnimationExemption = c.AnimationExemption;
        Type = c.Type;
        foreach (Ability.ability a in c.abilities)
        {
            abilities.Add(a);

        }


        Output = c.OutputName;



        LoadAbilities();
        StatsRefresh();

        DefaultAttackSoundEvent = c.DefaultAttackSoundEvent;
        FaintSoundEvent = c.FaintSoundEvent;
        GeneralSoundEvent = c.GeneralSoundEvent;
        HurtSoundEvent = c.HurtSoundEvent;

        return this;
    }

    //this just pulls all of the abilities of the combatant and any they get from equipment
    //also calls the make Ability Function
    public void LoadAbilities()
    {
        // Collects this combatant's abilities, then those of c's headwear, body and collar, then
        // those of the collar's charm slots, into a temporary list. That list goes to the static
        // loader, and its result replaces abilities.
        List<Ability.ability> tempAbilities = new List<Ability.ability>();
       
        foreach (Ability.ability a in abilities)
        {
           
            tempAbilities.Add(a);

        }
        if (c.EquippedHeadwear != null)
        {
            foreach (Ability.ability a1 in c.EquippedHeadwear.Abilities)
            {
                tempAbilities.Add(a1);

            }
        }
        if (c.EquippedBody != null)
        {
            foreach (Ability.ability a2 in c.EquippedBody.Abilities)
            {
                tempAbilities.Add(a2);

            }
        }

        if (c.EquippedCollar != null)
        {
            foreach (Ability.ability a3 in c.EquippedCollar.Abilities)
            {
                tempAbilities.Add(a3);

            }
            if (c.EquippedCollar.Slot1 != null)
            {
                foreach (Ability.ability a4 in c.EquippedCollar.Slot1.Abilities)
                {
                    tempAbilities.Add(a4);

                }
            }
            // Slot1 is checked whenever a collar is worn, Slot2 only when charmSlots is above 1,
            // and Slot3 only when charmSlots is above 2. With charmSlots 2, a filled Slot3 adds
            // nothing.
            if (c.EquippedCollar.charmSlots > 1)
            {
                if (c.EquippedCollar.Slot2 != null)
                {
                    foreach (Ability.ability a5 in c.EquippedCollar.Slot2.Abilities)
                    {
                        tempAbilities.Add(a5);

                    }
                }
                if (c.EquippedCollar.charmSlots > 2)
                {
                    if (c.EquippedCollar.Slot3 != null)
                    {
                        foreach (Ability.ability a6 in c.EquippedCollar.Slot3.Abilities)
                        {
                            tempAbilities.Add(a6);

                        }
                    }
                }
            }
        }
      
        // After clearing and reassigning, abilities is exactly the list the loader returned.
        abilities.Clear();
        abilities = Ability.ability.LoadAbilities(tempAbilities, this);
    }

    //this function works with the current stats array so that it contains the contained stat bonuses of buffs
    //buff amounts are multiplied based on 100 (35 = +35% of the stat total)
    public void StatsRefresh()
    {
        // Both arrays are recreated on every call, so buffs from statuses that have since been
        // removed stop counting.
        StatsBuffBoost = new int[6];
        StatsCurrent = new int[6];
        // Buffs from every active status add together. Two statuses with BuffSpeed 20 and -10 give
        // a net +10.
        foreach (KeyValuePair<StatusEffect.statusEffect, int> statefx in StatusEffects)
        {
            StatsBuffBoost[0] += statefx.Key.BuffStrength;
            StatsBuffBoost[1] += statefx.Key.BuffFinesse;
            StatsBuffBoost[2] += statefx.Key.BuffSpeed;
            StatsBuffBoost[3] += statefx.Key.BuffDefense;
            StatsBuffBoost[4] += statefx.Key.BuffCharm;
            StatsBuffBoost[5] += statefx.Key.BuffCourage;
        }

        for (int i = 0; i < 6; i++)
        {
            // Example: base 10, perma 2 and equip 3 give 15. A buff of 35 adds (int)(0.35 × 15) =
            // (int)5.25 = 5, for 20. A buff of -50 adds (int)(-7.5) = -7, because the cast
            // truncates toward zero, giving 8.
            StatsCurrent[i] = StatsBase[i] + StatsPermaBoost[i] + StatsEquipBoost[i];
            if (StatsBuffBoost[i] != 0)
            {
                StatsCurrent[i] += (int)(((float)StatsBuffBoost[i] / 100) * (float)StatsCurrent[i]);
            }
        }

    }

    /// <summary>
    /// Starts the effect's counter at 0, or restarts it at 0 if the same key is already present.
    /// Reapplying a status therefore restarts its count instead of adding a second entry.
    /// </summary>
    public void AddStatusEffect(StatusEffect.statusEffect Effect)
    {
        if (StatusEffects.ContainsKey(Effect))
        {
            StatusEffects[Effect] = 0;
        }
        else
        {
            StatusEffects.Add(Effect, 0);
        }

    }

    //based on the application of a status effect, it might correspond to a change in that same status effect
    //(eg. weakness status + cold causes a spike in weakness)
    public void StatusChange()
    {
        // Additions and removals are collected first and applied after the loop, because changing
        // a Dictionary while enumerating it throws.
        List<StatusEffect.statusEffect> EffectsToAdd = new List<StatusEffect.statusEffect>();
        List<StatusEffect.statusEffect> EffectsToRemove = new List<StatusEffect.statusEffect>();
        //loop through all current statuses and see if any of them have an additional status added to them
        foreach (KeyValuePair <StatusEffect.statusEffect, int> statuses in StatusEffects)
        {
            // The integer Random.Range excludes its upper bound, so the roll is 0 to 98. A chance
            // of 30 passes on 30 of 99 rolls, 0 never passes, and 99 or more always passes.
            if (statuses.Key.ChangeToEffect != null && Random.Range(0, 99) < statuses.Key.ChangeToEffectChance)
            {
                EffectsToAdd.Add(statuses.Key.ChangeToEffect);
                if (statuses.Key.RemoveEffectOnChange == true)
                {
                    EffectsToRemove.Add(statuses.Key);
                }
            }        
        }
        // A target effect already present in StatusEffects is skipped, so a change never restarts
        // the count of an existing status.
        foreach (StatusEffect.statusEffect OtherStatuses in EffectsToAdd)
        { 
            bool exists=false;
            foreach (KeyValuePair<StatusEffect.statusEffect, int> statuses in StatusEffects)
            {
                if (statuses.Key == OtherStatuses)
                {
                    exists = true;

                }
            }
            // if a generic status is being added, check to see if its type is already associated with the combatant, and skip it here
            //things like amped should not be back to back, so a catch like this is necessary to prevent extra spikes
            if (exists == true)
            {
                continue;
            }
            AddStatusEffect(OtherStatuses);
            Debug.Log(OtherStatuses.Name);
            // Gaining Amped sets the BoltsOn flag on every child named bolts. StatusTicker clears
            // it when Amped ends.
            if (OtherStatuses is StatusEffect.Amped)
            {
                Debug.Log("adding bolts");
                foreach (Transform child in gameObject.GetComponentsInChildren<Transform>())
                {
                    if (child.name == "bolts")
                    {
                        child.gameObject.GetComponent<Animator>().SetBool("BoltsOn", true);

                    }
                }


            }

        }
        // A source marked RemoveEffectOnChange is dropped here even when its target effect was
        // skipped above as already present.
        foreach (StatusEffect.statusEffect OtherStatuses in EffectsToRemove)
        {

            StatusEffects.Remove(OtherStatuses);

        }

    }

    //for each status, we go through and increment it by 1. if it is at its last round, remove it (finish it)
    public void StatusTicker()
    {
        // The new counts are staged in a separate dictionary and written back afterwards, since
        // assigning into StatusEffects while enumerating it throws.
        List<StatusEffect.statusEffect> EffectsToClear = new List<StatusEffect.statusEffect>();
        Dictionary<StatusEffect.statusEffect, int> NewStatusEffects = new Dictionary<StatusEffect.statusEffect, int>();

        foreach (KeyValuePair<StatusEffect.statusEffect, int> statuses in StatusEffects)
        {
            //if the status has an icon that changes with the stage of the effect
            if (statuses.Key.ChangeIcon == true)
            {
                foreach (Transform child in GetComponentsInChildren<Transform>())
                {
                    if (child.name == statuses.Key.Name)
                    {
                        // The Stage parameter gets the count from before this tick. For example, a
                        // status at 2 shows stage 2 and is then stored as 3.
                        child.gameObject.GetComponent<Animator>().SetInteger("Stage", statuses.Value);

                    }
                }

            }

            NewStatusEffects.Add(statuses.Key, statuses.Value + 1);
        }

        foreach (KeyValuePair<StatusEffect.statusEffect, int> AlteredStatus in NewStatusEffects)
        {

            // A status ends once its count passes FinalRound. With FinalRound 3, a fresh entry at
            // 0 goes to 1, 2 and 3, and is cleared on the fourth tick. A FinalRound of 0 or less
            // never expires here.
            StatusEffects[AlteredStatus.Key] = AlteredStatus.Value;

            //target and enemy status stuff
            if (StatusEffects[AlteredStatus.Key] > AlteredStatus.Key.FinalRound && AlteredStatus.Key.FinalRound > 0)
            {
                StatusEffects[AlteredStatus.Key] = 0;
                EffectsToClear.Add(AlteredStatus.Key);
            }

        }

        foreach (StatusEffect.statusEffect status in EffectsToClear)
        {
            // A follow-up status from ChangeOnEnd enters through AddStatusEffect, so it starts at
            // count 0.
            if (status.ChangeOnEnd != null)
            {
                AddStatusEffect(status.ChangeOnEnd);
            }

            if (status is StatusEffect.Amped)
            {
                foreach (Transform child in gameObject.GetComponentsInChildren<Transform>())
                {
                    if (child.name == "bolts")
                    {
                        Debug.Log("removing bolts");
                        child.gameObject.GetComponent<Animator>().SetBool("BoltsOn", false);

                    }
                }
            }
            StatusEffects.Remove(status);

            // When Exposure ends, the exposure value is zeroed, reported to CombatManager, and
            // every child named ExposureBar is resized to match.
            if (status is StatusEffect.Exposure)
            {
                Exposure = 0;
                Debug.Log("removing exposure");
                CombatManager.CheckCombatEventsExposure(Name, (float)Exposure);
                foreach (BarSizeManager barbie in gameObject.GetComponentsInChildren<BarSizeManager>())
                {
                    if (barbie.gameObject.name == "ExposureBar")
                    {
                        barbie.ChangeSize(Exposure);

                    }
                }

            }
        }
    }

    /// <summary>
    /// In combat, the attack and targets are stored and the ability's animation trigger is fired,
    /// leaving the actual execution to ApplyDamage. If no Animator is found, ApplyDamage runs at
    /// once. Outside combat the ability executes immediately and no turn state is stored.
    /// </summary>
    public void UseAttack(List<Combatant> AllTargets, Ability.ability attack)
    {
        if (CurrentGameState.mode == "combat")
        {

            // GetComponentInChildren also checks this GameObject itself, so an Animator on the
            // root counts.
            Animator Animator = gameObject.GetComponentInChildren<Animator>();

            
                CurrentAttack = attack;
                allTargets = AllTargets;
            if (Animator != null)
            {
                Animator.SetTrigger(attack.abilityAnimation);
            }
            else
            {
                ApplyDamage();
            }

        }
        else
        {
            Debug.Log(" about to execute");
            attack.execute(AllTargets);
        }
        
    }

    /// <summary>
    /// Needs CurrentAttack and allTargets from UseAttack. Clearing allTargets also empties the list
    /// the caller passed to UseAttack, because it is the same object.
    /// </summary>
    public void ApplyDamage()
    {
        CurrentAttack.execute(allTargets);
        allTargets.Clear();
    }

    /// <summary>
    /// Writes health, effort, statuses and permanent boosts back to every CatSave whose name equals
    /// Name. Level, experience and other fields are not written here.
    /// </summary>
    public void SaveToCatSave()
    {
        foreach(CombatantFull.CatSave _cat in CurrentGameState.combatants)
        {
            if (_cat.Name == Name)
            {
                _cat.Health = Health;
                _cat.Effort = Effort;
                _cat.statusEffects = StatusEffects;
                _cat.StatsPermaBoost = StatsPermaBoost;
            }
        }
    }

    //destroys this component
    public void DestroySelf()
    {
        // Destroys only this Combatant component; the GameObject and its other components remain.
        Destroy(this);
    }

    public void TriggerHitAnimation()
    {
        
        // Fires IsHit on the first Animator found on CurrentTarget or its children.
        CurrentTarget.gameObject.transform.GetComponentInChildren<Animator>().SetTrigger("IsHit");
        
        
    }



    public void DisplayDamage(Combatant target, int damage)
    {
        
        // Spawns a damage number and a canvas of its own, logs the hit, refreshes the target, and
        // shows the omg face if the target is Friendly. The number keeps its world position when
        // parented, and the whole canvas is then moved onto the target's x and y at z 0.
        GameObject number = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageText"));


        GameObject newParent = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageCanvas"));

        TMPro.TextMeshProUGUI WordToUpdate = number.GetComponent<TMPro.TextMeshProUGUI>();
        WordToUpdate.text = damage.ToString();
        number.transform.SetParent(newParent.transform, true);

        // target.name is Unity's GameObject name, not the Name field copied from c.
        CombatManager.BattleOutputs.Add(target.name + " takes " + damage + " damage!");
        CombatManager.RefreshSingle(target, true);
        if (DefendingCorrectly == true)
        {
            number.GetComponent<Animator>().SetTrigger("shine");

        }
        else
        {
            number.GetComponent<Animator>().SetTrigger("normal");

        }
        CombatExpression("omg", target);
        newParent.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, 0);
       
        
    }

    public void DisplayDamage(Combatant target, int damage, GameObject associatedObject)
    {

        // Same as the two-argument version, but it also links the number to associatedObject
        // through DamageText.AssociatedAnimation.
        GameObject number = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageText"));
        number.GetComponent<DamageText>().AssociatedAnimation = associatedObject;

        GameObject newParent = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageCanvas"));

        TMPro.TextMeshProUGUI WordToUpdate = number.GetComponent<TMPro.TextMeshProUGUI>();
        WordToUpdate.text = damage.ToString();
        number.transform.SetParent(newParent.transform, true);

        CombatManager.BattleOutputs.Add(target.name + " takes " + damage + " damage!");
        CombatManager.RefreshSingle(target, true);
        if (DefendingCorrectly == true)
        {
            number.GetComponent<Animator>().SetTrigger("shine");

        }
        else
        {
            number.GetComponent<Animator>().SetTrigger("normal");

        }
        CombatExpression("omg", target);
        newParent.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, 0);


    }

    /// <summary>
    /// Changes the face only for Friendly targets, passing the expression and 2 to every
    /// ExpressionHandler under the target. Enemy targets are left unchanged.
    /// </summary>
    public void CombatExpression(string expression, Combatant target)
    {
        //check whether this is the player being hit
        if(target.faction == _faction.Friendly)
        {
            //get their cat parts
            
            foreach (ExpressionHandler part in target.gameObject.GetComponentsInChildren<ExpressionHandler>())
            {
                //change their face!
                part.ChangeExpression(expression, 2);
            }
            
        }
       
    }
    //just to make it easier 
    public void CombatExpressionSelf(string Expression)
    {
        // CombatExpressionAngry and CombatExpressionLol take no arguments and pass fixed
        // expression names through here, with this combatant as the target.
        CombatExpression(Expression, this);
    }
    public void CombatExpressionAngry()
    {
        CombatExpressionSelf("angry");
    }
    public void CombatExpressionLol()
    {
        CombatExpressionSelf("lol");
    }


    public void DisplayDead(Combatant target, int damage)
    {

        // Uses the DamageText-Dead prefab and, unlike DisplayDamage, changes no facial expression.
        GameObject number = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageText-Dead"));


        GameObject newParent = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageCanvas"));

        TMPro.TextMeshProUGUI WordToUpdate = number.GetComponent<TMPro.TextMeshProUGUI>();
        WordToUpdate.text = damage.ToString();
        number.transform.SetParent(newParent.transform, true);

        CombatManager.BattleOutputs.Add(target.name + " takes " + damage + " damage!");
        CombatManager.RefreshSingle(target, true);
        if (DefendingCorrectly == true)
        {
            number.GetComponent<Animator>().SetTrigger("shine");

        }
        else
        {
            number.GetComponent<Animator>().SetTrigger("normal");

        }
        newParent.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, 0);


    }

    
    public void DisplayDamage(Combatant target, string word)
    {

        // Shows a word instead of a number, one unit above the target, and logs it as "<name> is
        // <word>" without refreshing the target.
        GameObject number = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageText"));


        GameObject newParent = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageCanvas"));

        TMPro.TextMeshProUGUI WordToUpdate = number.GetComponent<TMPro.TextMeshProUGUI>();
        WordToUpdate.text = word;
        number.transform.SetParent(newParent.transform, true);


        
        
        CombatManager.BattleOutputs.Add(target.name + " is " + word);
        if (DefendingCorrectly == true)
        {
            number.GetComponent<Animator>().SetTrigger("shine");

        }
        else
        {
            number.GetComponent<Animator>().SetTrigger("normal");

        }
        newParent.transform.position = new Vector3(target.transform.position.x, target.transform.position.y + 1, 0);


    }
    public void DisplayCritical(Combatant target, GameObject associatedObject)
    {
        // The critical prefab's own text is left as it is; only the log line and the shine choice
        // are set here.
        GameObject number = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageText-Critical"));
        number.GetComponent<DamageText>().AssociatedAnimation = associatedObject;

        GameObject newParent = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageCanvas"));

        number.transform.SetParent(newParent.transform, true);

        CombatManager.BattleOutputs.Add(target.name + " is critically hit!");
        if (DefendingCorrectly == true)
        {
            number.GetComponent<Animator>().SetTrigger("shine");

        }
        else
        {
            number.GetComponent<Animator>().SetTrigger("normal");

        }
        newParent.transform.position = new Vector3(target.transform.position.x, target.transform.position.y + 1, 0);


    }
    public void DisplayExposed(Combatant target, GameObject associatedObject)
    {
        // Same shape as DisplayCritical, with the exposed prefab and log line.
        GameObject number = Instantiate<GameObject>(Resources.Load<GameObject>("UI Prefabs/DamageText-Exposed"));
        number.GetComponent<DamageText>().AssociatedAnimation = associatedObject;

        GameObject newParent = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageCanvas"));

        number.transform.SetParent(newParent.transform, true);

        CombatManager.BattleOutputs.Add(target.name + " is exposed!");
        if (DefendingCorrectly == true)
        {
            number.GetComponent<Animator>().SetTrigger("shine");

        }
        else
        {
            number.GetComponent<Animator>().SetTrigger("normal");

        }
        newParent.transform.position = new Vector3(target.transform.position.x, target.transform.position.y + 1, 0);


    }
    public void DisplayWord(Combatant target, string word)
    {

        // Shows a floating word only: nothing is added to BattleOutputs and nothing is refreshed.
        GameObject number = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageText-Word"));


        GameObject newParent = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageCanvas"));

        number.transform.SetParent(newParent.transform, true);
        TMPro.TextMeshProUGUI WordToUpdate = number.GetComponent<TMPro.TextMeshProUGUI>();
        WordToUpdate.text = word;

        if (DefendingCorrectly == true)
        {
            number.GetComponent<Animator>().SetTrigger("shine");

        }
        else
        {
            number.GetComponent<Animator>().SetTrigger("normal");

        }
        newParent.transform.position = new Vector3(target.transform.position.x, target.transform.position.y+1, 0);


    }
    public void DisplayWord(Combatant target, string word, float offset)
    {

        GameObject number = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageText-Word"));


        GameObject newParent = (GameObject)Instantiate(Resources.Load("UI Prefabs/DamageCanvas"));

        number.transform.SetParent(newParent.transform, true);
        TMPro.TextMeshProUGUI WordToUpdate = number.GetComponent<TMPro.TextMeshProUGUI>();
        WordToUpdate.text = word;

        if (DefendingCorrectly == true)
        {
            number.GetComponent<Animator>().SetTrigger("shine");

        }
        else
        {
            number.GetComponent<Animator>().SetTrigger("normal");

        }
        // offset moves the word along x. With offset -0.5 it sits half a unit left of the target
        // and one unit above it.
        newParent.transform.position = new Vector3(target.transform.position.x + offset, target.transform.position.y + 1, 0);


    }

    public void RemoveStatus(StatusEffect.statusEffect EffectToCheck)
    {
        // Matches by Name rather than by key identity, so a different instance carrying the same
        // name is found. If several share the name, the last one enumerated is removed.
        StatusEffect.statusEffect key = null;
        foreach(KeyValuePair<StatusEffect.statusEffect, int> statefx in StatusEffects)
        {
            if (statefx.Key.Name == EffectToCheck.Name)
            {
                key = statefx.Key;
            }
        }
       if (key != null)
        {
            if (key is StatusEffect.Down)
            {
                // Curing Down heals 30% of MaxHealth using integer maths: MaxHealth 45 gives 45 ×
                // 30 / 100 = 13. IncreaseHealth then calls CheckForDown, which removes Down and
                // plays the revive if health is now above 0. The Remove below then finds nothing,
                // and Dictionary.Remove simply returns false.
                IncreaseHealth(MaxHealth * 30 / 100);

            }
            if (key is StatusEffect.Exposure)
            {
                Exposure = 0;

            }
            //this is a roundabout way to do this but shouldn't overlap any exceptions or anything
            StatusEffects.Remove(key);

            // The cured message appears only in combat mode.
            if (CurrentGameState.mode == "combat")
            {
                DisplayWord(this, key.Name + " cured!");

            }

        }

    }

    public void ApplyEffortIncrease()
    {
        // A pending amount of zero shows nothing. Otherwise the text reads FULL when effort has
        // reached MaxEffort after the gain, or "+" plus the amount plus "EP" otherwise, for
        // example +3EP.
        if (EffortToIncrease != 0)
        {
            IncreaseEffort(EffortToIncrease);
            GameObject newText = (GameObject)Instantiate(Resources.Load("Tools/EffortIncreaseText"));
            if (Effort >= MaxEffort)
            {
                newText.GetComponent<Text>().text = "FULL";

            }
            else
            {
                newText.GetComponent<Text>().text = "+" + EffortToIncrease + "EP";
            }
            
            // The text is parented to each child named TargetCanvas in turn, so with several it
            // ends under the last one found. With none, it stays unparented.
            foreach (Transform trans in gameObject.GetComponentsInChildren<Transform>())
            {
                if (trans.gameObject.name == "TargetCanvas")
                {
                    newText.transform.SetParent(trans, true);
                }
            }
        }

        // The reset happens even when nothing was pending, so each pending gain is used once.
        EffortToIncrease = 0;
    }

    public void PlaySound(string sound, GameObject target)
    {
       
            // Prefixes the name with "event:/" to form an FMOD event path, stores it on the
            // target's StudioEventEmitter, and plays it once through RuntimeManager. The target
            // must carry that emitter component.
            target.GetComponent<StudioEventEmitter>().Event = "event:/" + sound;

            RuntimeManager.PlayOneShot(target.GetComponent<StudioEventEmitter>().Event);
        
        
       
    }


    //called to check and see if removing this enemy is necessary or able to be done in this case, then does so
    public void CheckForDown()
    {
        // Handles both fainting and recovery after a health change. At 0 health, a missing Down
        // status is added and the faint steps run; above 0, an existing Down is removed and the
        // combatant is revived.
        if (Name == "Bulldozer")
        {
            Debug.Log("bulldozer exception");

            // A Bulldozer at 0 health is put back to 1, with exposure 1 and all statuses replaced
            // by one Exposure at count -1, so the check below sees health above 0. The nested
            // CheckForDown that IncreaseHealth triggers already sees health 1, so the recursion
            // ends there.
            if (Health <= 0)
            {
                IncreaseHealth(1);
                Exposure = 1;
                StatusEffects.Clear();
                StatusEffects.Add(new StatusEffect.Exposure(), -1);
            }
        }

        if (Health <= 0)
        {
            // SingleOrDefault returns a default pair with a null key when no Down is present, and
            // throws if more than one is. Clearing StatusEffects before adding Down keeps it to
            // one entry.
            KeyValuePair<StatusEffect.statusEffect, int> Downer = StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down);

            
            // Only the first call after reaching 0 runs the faint steps; later calls find Down
            // already present and do nothing.
            if (Downer.Key == null)
            {
                // Every other status is dropped when the combatant goes down.
                StatusEffects.Clear();
                StatusEffects.Add(new StatusEffect.Down(), -1);

                

                // Only enemies are removed through CombatManager.RemoveEnemy and pay out
                // experience, shinies and loot.
                if (faction == _faction.Enemy)
                {
                    if (AnimationExemption == "")
                    {
                        Debug.Log("removing the enemy with animation");

                        gameObject.transform.GetComponent<Animator>().SetBool("IsDefeated", true);
                    }
                    else
                    {
                        foreach (Animator childAnimator in gameObject.transform.GetComponentsInChildren<Animator>())
                        {

                            Debug.Log("checking for animation exemption");

                            // Only the first child Animator whose parent is named
                            // CombatantContainer receives the exemption trigger.
                            if (childAnimator.transform.parent.name == "CombatantContainer")
                            {

                                childAnimator.SetTrigger(AnimationExemption);
                                break;
                            }
                        }
                    }
                    if (FaintSoundEvent != null)
                    {
                        PlaySound(FaintSoundEvent, gameObject);
                    }
                    Debug.Log("Calling remove enemy");
                    CombatManager.RemoveEnemy(gameObject);
                    // Experience is paid as Experience times level, so 12 experience at level 3
                    // adds 36. Shinies are added as they are.
                    CombatManager.EnemyExpCount += Experience * level;
                    CombatManager.EnemyShiniesCount += shinies;
                    
                    foreach (KeyValuePair<string, int> entryz in Rewards)
                    {
                        // Each reward rolls on its own, so several items can drop from one enemy.
                        if (Random.Range(0, 100) < entryz.Value)
                        {
                            CombatManager.EnemyLootCount.Add(entryz.Key);
                        }
                    }
                    
                   
                   
                }
                else
                {
                    // Party members stay in the battle: the cat-full animator plays Down and the
                    // face switches to squint.
                    foreach (Animator childAnimator in gameObject.transform.GetComponentsInChildren<Animator>())
                    {
                        if (childAnimator.gameObject.name == "cat-full")
                        {
                            
                            childAnimator.SetTrigger("Down");


                        }
                        else if (childAnimator.gameObject.name == "face")
                        {
                            childAnimator.gameObject.GetComponent<ExpressionHandler>().ChangeExpression("squint");
                        }
                    }
                    if (FaintSoundEvent != null)
                    {
                        PlaySound(FaintSoundEvent, gameObject);
                    }
                }
            }
        }
        else
        {
            // Above 0 health, finding Down means the combatant has just recovered.
            KeyValuePair<StatusEffect.statusEffect, int> Downer = StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down);
            if (Downer.Key != null)
            {
                StatusEffects.Remove(Downer.Key);

                if (faction == _faction.Enemy)
                {
                    // A recovered enemy has every direct child switched back on.
                    foreach (Transform child in gameObject.transform)
                    {
                        child.gameObject.SetActive(true);
                    }

                    
                }
                else
                {
                    // Party members play Revive and go back to the default face.
                    foreach (Animator childAnimator in gameObject.transform.GetComponentsInChildren<Animator>())
                    {
                        
                        if (childAnimator.gameObject.name == "cat-full")
                        {
                            childAnimator.SetTrigger("Revive");


                        }
                        if (childAnimator.gameObject.name == "face")
                        {
                            childAnimator.gameObject.GetComponent<ExpressionHandler>().ChangeExpression("default");
                        }
                    }
                }
            }
        }
}

    //this actually reduces the health
    public void ReduceHealth(int value)
    {
        // Subtracts through the Health setter, so the result passes Utils.Clamp with bounds 0 and
        // MaxHealth. CombatManager refreshes health only when a GameObject named CombatManager
        // exists. The HealthBar gets the health fraction, for example 6 of 20 gives 0.3, and
        // CheckForDown then decides whether the combatant faints.
        Health -= value;
        if (GameObject.Find("CombatManager") != null)
        {
            CombatManager.healthRefresh();
        }
        foreach (BarSizeManager barbie in gameObject.GetComponentsInChildren<BarSizeManager>())
        {
            if (barbie.gameObject.name == "HealthBar")
            {
                barbie.ChangeSize((double)Health/(double)MaxHealth);
                
            }
        }
        CheckForDown();
    }

    //this actually increases the health
    public void IncreaseHealth(int value)
    {
        // Follows the same steps as ReduceHealth, except that CombatManager.healthRefresh also
        // requires combat mode. CheckForDown at the end handles revival once health rises above 0.
        Health += value;
        if (CurrentGameState.mode == "combat")
        {
            if (GameObject.Find("CombatManager") != null)
            {
                CombatManager.healthRefresh();
            }
        }
            
        foreach (BarSizeManager barbie in gameObject.GetComponentsInChildren<BarSizeManager>())
        {
            if (barbie.gameObject.name == "HealthBar")
            {
                barbie.ChangeSize((double)Health / (double)MaxHealth);
            }
        }

        CheckForDown();
    }
    
    //cats actually use this to reduce their effort when using specials
    //enemies use this to add to their effort by attacking
    public void ReduceEffort(int value)
    {
        // At or below 0 effort, a player without Lazy gets it, and enemies never get it here. Any
        // effort above 0 removes Lazy. The EffortBar gets the effort fraction, for example 4 of 10
        // gives 0.4.
        Effort -= value;
        if (Effort <= 0)
        {
            KeyValuePair<StatusEffect.statusEffect, int> Downer = StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Lazy);
            if (Downer.Key == null && player == true)
            {
                StatusEffects.Add(new StatusEffect.Lazy(), -1);

            }
        }
        else
        {
            KeyValuePair<StatusEffect.statusEffect, int> Downer = StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Lazy);
            if (Downer.Key != null)
            {
                StatusEffects.Remove(Downer.Key);


            }
        }
       foreach (BarSizeManager barbie in gameObject.GetComponentsInChildren<BarSizeManager>())
        {
            if (barbie.gameObject.name == "EffortBar")
            {
                barbie.ChangeSize((double)Effort / (double)MaxEffort);

            }
        }
    }
    /// <summary>
    /// Mirrors ReduceEffort, except that Lazy is added at or below 0 effort for any combatant, not
    /// only players.
    /// </summary>
    public void IncreaseEffort(int value)
    {
        Effort += value;
        if (Effort <= 0)
        {
            // As in CheckForDown, a null key in the returned pair means no Lazy entry is present.
            KeyValuePair<StatusEffect.statusEffect, int> Downer = StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Lazy);
            if (Downer.Key == null)
            {
                StatusEffects.Add(new StatusEffect.Lazy(), -1);
            }
        }
        else
        {
            KeyValuePair<StatusEffect.statusEffect, int> Downer = StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Lazy);
            if (Downer.Key != null)
            {
                StatusEffects.Remove(Downer.Key);


            }
        }
        foreach (BarSizeManager barbie in gameObject.GetComponentsInChildren<BarSizeManager>())
        {
            if (barbie.gameObject.name == "EffortBar")
            {
                barbie.ChangeSize((double)Effort / (double)MaxEffort);

            }
        }
    }
}
