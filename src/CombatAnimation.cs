/*
 * Drives one combat action's animation. FindDamage computes damage from the acting and target
 * Combatants' stats, and DisplayDamageDetails applies it, or applies healing or an item's effects,
 * then redraws the target's exposure bar. The Emit methods play the FMOD emitter at a 1-based
 * index unless NextTurn is set. Teardown needs two flags: DestroySelf sets DestroyA, and
 * ApplyStatus or a refused item sets DestroyB. Once both are set, Update drains an enemy actor's
 * exposure, advances the turn cycle in combat mode and destroys this object. The fields me, target
 * and action are dereferenced throughout, so they must be set before any of this runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;
using FMODUnity;
using UnityEngine.SceneManagement;

public class CombatAnimation : MonoBehaviour
{
    //Unity Variables
    public List<SpriteRenderer> KeepSpriteDirections = new List<SpriteRenderer>();
    /// <summary>
    /// The Emit methods index this list from 1, so index 1 is the first emitter.
    /// </summary>
    public List<StudioEventEmitter> EventEmitters = new List<StudioEventEmitter>();

    //Damage
    public int damage;
    public double damageDouble;

    public Combatant target;
    public Combatant me;

    /// <summary>
    /// ApplyExposure sets this when the target's exposure reaches 1 while its bar is not yet full,
    /// and clears it once the exposed display has fired.
    /// </summary>
    public bool triggerExposed = false;
    /// <summary>
    /// Reset at the start of each FindDamage call; DisplayDamageDetails reads it to choose the
    /// delayed critical-hit path.
    /// </summary>
    public bool critical = false;

    public Ability.ability action;

    /// <summary>
    /// Update destroys this object only once DestroyA and DestroyB are both true. DestroySelf sets
    /// A, while ApplyStatus or a refused item sets B.
    /// </summary>
    public bool DestroyA = false;
    public bool DestroyB = false;

    /// <summary>
    /// When true, the sound methods stay silent, and Update skips the exposure drain and turn
    /// cycling during teardown.
    /// </summary>
    public bool NextTurn;
    public bool FlipPositioning = false;
    public bool FlipIfPlayer = false;

    /// <summary>
    /// Set when an item's OnlyWorksOn list names the target; ApplyStatus then calls
    /// applyStatusEffectOverride instead of applyStatusEffect.
    /// </summary>
    public bool OverrideStatus = false;

    public void KeepSpriteDirection()
    {
        foreach (SpriteRenderer sprite in KeepSpriteDirections)
        {
          sprite.flipX = true;
        }
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so num runs from 0 to 99. The values
    /// 0-4 are 5 of those 100, a 5% chance, and a hit also posts text to the combat output.
    /// </summary>
    public static bool CheckForCritical()
    {
        int num = UnityEngine.Random.Range(0, 100);
        if (num < 5)
        {
            CombatManager.UpdateOutputs("Critical hit!");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only the Bludgeoning, Slashing, Piercing and Damage ability types compute a new value; for
    /// any other type, damage keeps whatever it held before.
    /// </summary>
    public void FindDamage(double Multiplier)
    {
        bool Parry = false;
        bool Dodge = false;
        critical = false;

        if (action.type == Ability.abilityType.Bludgeoning ||
            action.type == Ability.abilityType.Slashing ||
            action.type == Ability.abilityType.Piercing ||
            action.type == Ability.abilityType.Damage)
        {
                // Strength is set against Defense here; Charm is set against Courage below.
                // Math.Pow(level, 0) is 1 for every level, so the leading factor is 1.5. Example:
                // Strength 20, Defense 10 and power 16 give 1.5 * 2 * 4 = 12 before weakness and
                // random scaling.
                if (action.stat == Ability.governingStat.Strength)
                {
                    //Damage formula

                    damageDouble = (((Math.Pow(me.level, 0)) / 2 + 1) * ((double)me.StatsCurrent[me.getStat(Combatant._stat.Strength)] / target.StatsCurrent[target.getStat(Combatant._stat.Defense)]) * Math.Pow((float)action.power, .5));

                }
                else if (action.stat == Ability.governingStat.Charm)
                {
                    damageDouble = (((Math.Pow(me.level, 0)) / 2 + 1) * ((double)me.StatsCurrent[me.getStat(Combatant._stat.Charm)] / target.StatsCurrent[target.getStat(Combatant._stat.Courage)]) * Math.Pow((float)action.power, .5));
                }
                damageDouble = action.checkWeakness(target, damageDouble);
                // Electric damage is multiplied by the ElectricBoost of each status effect on the
                // target; with no effects, the factor stays 1.
                if (action.element == Ability.element.Electric)
                {
                        float extraboost = 1;
                        foreach (KeyValuePair<StatusEffect.statusEffect, int> entry in target.StatusEffects)
                        {
                               extraboost *= entry.Key.ElectricBoost;
                        }
                        damageDouble *= extraboost;
                }
                // Random spread of plus or minus 10 percent.
                damageDouble *= UnityEngine.Random.Range(0.9f, 1.1f);
                Combatant TempTargetHolder = target;
                // Guard is read from the pending defense string on the scene's "Battle Menu"
                // object, not from the target.
                if (GameObject.Find("Battle Menu").GetComponent<BattleMenu>().PendingDefense == "Guard")
                {
                    damageDouble = action.checkGuard(target, damageDouble);  
                }
                // An Exposed defense forces a critical; otherwise the 5% roll decides.
                if (target.currentDefense == "Exposed")
                {
                    critical = true;
                }
                if (!critical)
                {
                    critical = CheckForCritical();
                }
                // The single | evaluates both sides, so either full exposure or a critical adds
                // the bonus. The bonus is StatsCurrent[1] to the fourth power, times damageDouble,
                // over 4000. Example: with that stat at 10, 10000 * 12 / 4000 = 30, so 12 becomes
                // 42.
                if (target.Exposure == 1 | critical)
                {
                    //SuperAttackEffect
                    damageDouble += ((me.StatsCurrent[1] * me.StatsCurrent[1] * me.StatsCurrent[1] * me.StatsCurrent[1]) * damageDouble) / 4000;
                    critical = true;

                }
                if (!Parry)
                {
                    if (Dodge)
                    {
                        action = new Ability.Dodge(target);
                    }
                }
                if (Parry)
                    {
                        //SWITCH THE ME AND TARGET VALUES
                        target = me;
                        me = TempTargetHolder;
                        damage /= 2;
                        action = new Ability.Parry(me);
                    }
            else
                {
                    var combatantFaction = me.faction;
                }
            // Multiplier is 1, 2 or 3 when called from the DisplayDamage methods. The cast
            // truncates, so 7.8 * 3 = 23.4 gives 23.
            damage = (int)(damageDouble * Multiplier);
        }

    }

    /// <summary>
    /// i picks the emitter by 1-based position; an i of 0, or one past the end of the list, plays
    /// nothing.
    /// </summary>
    public void EmitSound(int i)
        {
            if(!NextTurn)
                    {
                        int pos = 1;
                        foreach (StudioEventEmitter Em in EventEmitters)
                            {
                                if (i == pos)
                                    {
                                        Em.GetComponent<FMODUnity.StudioEventEmitter>().Play();
                                    }
                                    pos = pos + 1;
                            }
                    }
        }

    /// <summary>
    /// Chooses the run success or failure event from CombatManager.running. The path is written
    /// onto the emitter before playing, so it stays on that emitter.
    /// </summary>
    public void EmitRunSound(int i)
        {
            string RunStatus = "Run Fail";
            Debug.Log("CHECKING RUN SUCCESS");
            if (CombatManager.running)
            {
                Debug.Log("RUNNING SUCCESS");
                RunStatus = "Run Success";
            }
            if (!NextTurn)
                    {
                        int pos = 1;
                        foreach (StudioEventEmitter Em in EventEmitters)
                            {
                                if (i == pos)
                                    {
                                        Em.Event = "event:/Battle/Battle Menu/" + RunStatus;
                                        Em.GetComponent<FMODUnity.StudioEventEmitter>().Play();
                                    }
                                    pos = pos + 1;
                            }
                    }
        }

    /// <summary>
    /// Uses the Battle Items event folder with the sound of the action's item; EmitDamageSound
    /// below uses the Damage Items folder instead.
    /// </summary>
    public void EmitStatusSound(int i)
        {
            if(!NextTurn)
                    {
                        int pos = 1;
                        foreach (StudioEventEmitter Em in EventEmitters)
                            {
                                if (i == pos)
                                    {
                                        Em.Event = ("event:/" + "Battle Items/"+Item.GetItemByName(action.item).ItemSound);
                                        Em.GetComponent<FMODUnity.StudioEventEmitter>().Play();
                                    }
                                    pos = pos + 1;
                            }
                    }
        }

    public void EmitDamageSound(int i)
        {
            if(!NextTurn)
                    {
                        int pos = 1;
                        foreach (StudioEventEmitter Em in EventEmitters)
                            {
                                if (i == pos)
                                    {
                                        Em.Event = ("event:/" + "Damage Items/" + Item.GetItemByName(action.item).ItemSound);
                                        Em.GetComponent<FMODUnity.StudioEventEmitter>().Play();
                                    }
                                    pos = pos + 1;
                            }
                    }
        }

    /// <summary>
    /// Tints the shared critical fader cyan-blue at zero alpha and fires its Critical trigger; the
    /// critical-hit path in DisplayDamageDetails uses white instead.
    /// </summary>
    public void FlashBlue()
    {
        BattleMenu.CriticalFader.GetComponent<Image>().color = new Color32(115, 243, 255, 0);
        BattleMenu.CriticalFader.GetComponent<Animator>().SetTrigger("Critical");
    }

    /// <summary>
    /// Each child renderer named "Item" gets the sprite under Sprites/Items/Shop whose name equals
    /// the action's item. With several matches the last one wins; with none the sprite is
    /// unchanged.
    /// </summary>
    public void SetItemImage()
    {
            foreach (SpriteRenderer sprite in GetComponentsInChildren<SpriteRenderer>())
            {
                if (sprite.gameObject.name == "Item")
                {
                    Debug.Log("looking  for items");
                    foreach (Sprite img in Resources.LoadAll<Sprite>("Sprites/Items/Shop"))
                    {
                        if (img.name == action.item)
                        {
                            sprite.sprite = img;
                        }
                    }
                }
            }
      
    }

    /// <summary>
    /// Shakes the CMCam camera if it exists, subtracts damage, then shows either death or the
    /// damage number depending on remaining health. It is private, but the critical path reaches it
    /// by name through Invoke.
    /// </summary>
    private void Damage()
    {
        if (GameObject.Find("CMCam") != null)
        {
            GameObject.Find("CMCam").GetComponent<Animator>().SetTrigger("shake1");
        }
        target.ReduceHealth(damage);
        if (target.Health <= 0)
        {
            target.DisplayDead(target, damage);
        }
        else
        {
            target.DisplayDamage(target, damage, this.gameObject);
        }
    }

    /// <summary>
    /// Applies the outcome FindDamage already computed, then any item the action carries, and
    /// always ends by redrawing the target's exposure bar.
    /// </summary>
    private void DisplayDamageDetails()
    {
        //Not everything that displays damage uses this function. This is just trying to DRY things out...
        if (action.type == Ability.abilityType.Bludgeoning ||
            action.type == Ability.abilityType.Slashing ||
            action.type == Ability.abilityType.Piercing ||
            action.type == Ability.abilityType.Damage ||
            action.name == "Parry")
        {
          // A critical flashes the fader white and shows the critical marker first, then delays
          // the health change by 0.3 seconds through Invoke.
          if (critical)
            {
                BattleMenu.CriticalFader.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                BattleMenu.CriticalFader.GetComponent<Animator>().SetTrigger("Critical");
                target.DisplayCritical(target, this.gameObject);
                Invoke("Damage", 0.3f);
            }
            else
            {
                Damage();
            }
        }
        else if (action.type == Ability.abilityType.Healing ||
            action.type == Ability.abilityType.StatusHeal)
        {
            // Heal is sqrt(power) * StatsCurrent[4] squared * sqrt(level), divided by 200 for
            // Recharge and by 15 otherwise. Example: power 16, stat 10 and level 4 give 4 * 100 *
            // 2 = 800, so 53 after truncation, or 4 for Recharge.
            if (action.power > 0)
            {
                int Heal = 0;
                if (action is Ability.Recharge)
                {
                    Heal = (int)((Math.Pow(action.power, 0.5) * (Math.Pow((double)me.StatsCurrent[4], 2)) * (Math.Pow(me.level, 0.5))) / (200));
                }
                else
                {
                    Heal = (int)((Math.Pow(action.power, 0.5) * (Math.Pow((double)me.StatsCurrent[4], 2)) * (Math.Pow(me.level, 0.5))) / (15));
                }
                target.IncreaseHealth(Heal);
                target.DisplayDamage(target, "+" + Heal + "HP!");
            }
        }

        //Use up the item
        if (action.item != "")
        {
            // Takes the first inventory entry whose name matches. A consumable loses one from its
            // count, while a reusable item loses one use instead; the break charges only that one
            // entry.
            Item.item curItem = null;
            foreach (KeyValuePair<Item.item, int> entry in CurrentGameState.inventory)
            {
                if (entry.Key.Name == action.item)
                {
                        curItem = (Item.item)entry.Key;
                        if (!curItem.reusable)
                        {
                            CurrentGameState.inventory[curItem] = CurrentGameState.inventory[curItem] - 1;
                        }
                        else
                        {
                            curItem.uses -= 1;
                        }
                        CombatManager.UpdateOutputs(me.Name + " uses " + curItem.Name + " on " + target.Name);
                        break;
                }
            }

            // immune ends true when the item can be used on this target: it has no OnlyWorksOn
            // names, or one of them equals the target's name, which also turns on OverrideStatus.
            // Otherwise the target shows IMMUNE!.
            bool immune = false;
            Debug.Log("Checking can we use item");
            if (curItem.OnlyWorksOn.Count == 0)
            {
                immune = true;
                Debug.Log("Can use item, no restrictions");
            }
            foreach (string specificEnemy in curItem.OnlyWorksOn)
            {
                if (specificEnemy == target.Name)
                {
                    immune = true;
                    OverrideStatus = true;
                    Debug.Log("Can use item, correct enemy");
                    break;
                }
            }
            if (!immune)
            {
                target.DisplayWord(target, "IMMUNE!");
            }

            // A reusable item with no uses left is also refused, without the IMMUNE! word, and its
            // description is updated.
            if (curItem.reusable)
            {
                if (curItem.uses <= 0)
                {
                    immune = false;
                    curItem.ChangeDescription();
                }
            }

            if (immune)
            {
                // Suffix for Boost items: positive power shows Up!, zero or negative shows Down!.
                string tempModulateString = "";
                if (action.power > 0) tempModulateString = "Up!";
                else tempModulateString = "Down!";
                

            // Item strength tiers map to fixed amounts. HP gives 0, 25, 50 or 75, or the missing
            // health for Extreme; EP gives 0, 10, 15 or 20, or the missing effort; EX gives 0,
            // 0.25, 0.5, 0.75 or 1. Example: a High HP item gives 75.
            double healthGain = 0;
            double effortGain = 0;
            double exposureGain = 0;
            
            if (Item.GetItemByName(action.item).HP == Item.item.EffectStrength.None)
            {
                healthGain = 0;
            }
            else if (Item.GetItemByName(action.item).HP == Item.item.EffectStrength.Poor)
            {
                healthGain = 25;
            }
            else if (Item.GetItemByName(action.item).HP == Item.item.EffectStrength.Good)
            {
                healthGain = 50;
            }
            else if (Item.GetItemByName(action.item).HP == Item.item.EffectStrength.High)
            {
                healthGain = 75;
            }
            else if (Item.GetItemByName(action.item).HP == Item.item.EffectStrength.Extreme)
            {
                healthGain = target.MaxHealth - target.Health;
            }

            if (Item.GetItemByName(action.item).EP == Item.item.EffectStrength.None)
            {
                effortGain = 0;
            }
            else if (Item.GetItemByName(action.item).EP == Item.item.EffectStrength.Poor)
            {
                effortGain = 10;
            }
            else if (Item.GetItemByName(action.item).EP == Item.item.EffectStrength.Good)
            {
                effortGain = 15;
            }
            else if (Item.GetItemByName(action.item).EP == Item.item.EffectStrength.High)
            {
                effortGain = 20;
            }
            else if (Item.GetItemByName(action.item).EP == Item.item.EffectStrength.Extreme)
            {
                effortGain = target.MaxEffort - target.Effort;
            }
            
            if (Item.GetItemByName(action.item).EX == Item.item.EffectStrength.None)
            {
                exposureGain = 0;
            }
            else if (Item.GetItemByName(action.item).EX == Item.item.EffectStrength.Poor)
            {
                exposureGain = .25;
            }
            else if (Item.GetItemByName(action.item).EX == Item.item.EffectStrength.Good)
            {
                exposureGain = .5;
            }
            else if (Item.GetItemByName(action.item).EX == Item.item.EffectStrength.High)
            {
                exposureGain = .75;
            }
            else if (Item.GetItemByName(action.item).EX == Item.item.EffectStrength.Extreme)
            {
                exposureGain = 1;
            }
            // Exposure is added only to non-player targets below 1. The sum may pass 1 here;
            // ApplyExposure clamps it at the end.
            if(target.player == false && target.Exposure < 1)
            {
                target.Exposure += exposureGain;
            }
                
                // itemUse chooses how the gains apply. In the Heal and Damage branches,
                // ApplyStatus, which sets DestroyB, runs only when the mode is "combat". The
                // Damage branch uses healthGain as the amount removed.
                if (action.itemUse == Ability.itemUse.Heal)
                {
                    target.IncreaseHealth((int)healthGain);
                    if (CurrentGameState.mode == "combat")
                    {
                        target.DisplayDamage(target, (int)healthGain);
                        ApplyStatus();
                    }

                }
                else if (action.itemUse == Ability.itemUse.Effort)
                {
                    // Effort is staged on the target first, then applied by ApplyEffortIncrease.
                    target.EffortToIncrease = (int)effortGain;
                    target.ApplyEffortIncrease();
                    ApplyStatus();
                }
                else if (action.itemUse == Ability.itemUse.Damage)
                {
                    if (CurrentGameState.mode == "combat")
                    {
                        target.DisplayDamage(target, (int)healthGain);
                        ApplyStatus();
                    }
                    target.ReduceHealth((int)healthGain);
                }
                else if (action.itemUse == Ability.itemUse.Boost)
                {
                    if (CurrentGameState.mode == "combat")
                    {
                        //DISPLAY EACH BOOST THE ITEMS APPLIES
                        foreach (StatusEffect.statusEffect status in action.AddedEffects)
                        {
                            target.DisplayDamage(target, status.Name + tempModulateString);
                        }
                    }
                    // Adds the action's power to the permanent boost slot indexed by the item's
                    // StatAffected; a negative power lowers it.
                    target.StatsPermaBoost[(int)curItem.StatAffected] += action.power;
                    ApplyStatus();
                }
                else if (action.itemUse == Ability.itemUse.StatusEnemy)
                {
                    ApplyStatus();
                }
                else if (action.itemUse == Ability.itemUse.Status)
                {
                    // Runs only if the target has at least one status. Each status in
                    // RemovesStatus is removed; a removed Down also replays the revive animation
                    // and resets the face. healthGain is added once per listed status.
                    if (target.StatusEffects.Count != 0)
                    {
                        foreach (StatusEffect.statusEffect status in curItem.RemovesStatus)
                        {
                            target.RemoveStatus(status);
                            if (status is StatusEffect.Down)
                            {
                                foreach (Animator Ancestor in target.gameObject.transform.GetComponentsInChildren<Animator>())
                                {
                                    //Find the Animator component in the target's catmojilayers. Then reset it's trigger back into idel.
                                    if (Ancestor.gameObject.name == "cat-full")
                                    {
                                        Ancestor.SetTrigger("Revive");
                                    }
                                    else if (Ancestor.gameObject.name == "face")
                                    {
                                        Ancestor.gameObject.GetComponent<ExpressionHandler>().ChangeExpression("default");
                                    }
                                }
                            }
                            target.IncreaseHealth((int)healthGain);
                        }
                    }
                    ApplyStatus();
                }
            }
            else
            {
                Debug.Log("can't use item");
                // A refused item still sets DestroyB, so teardown can proceed.
                DestroyB = true;
            }
        }


        // Runs on every path, including non-damage actions, so the bar reflects any exposure
        // change made above.
        ApplyExposure();
    }

    /// <summary>
    /// For each ExposureBar under the target: exposure at or above 1 is clamped to 1 and reported
    /// to CombatManager. The first time the bar fills, the exposed display is shown and an Exposure
    /// status is added if missing. The bar is resized to the current exposure in every case.
    /// </summary>
    public void ApplyExposure()
    {
        foreach (BarSizeManager bar in target.gameObject.GetComponentsInChildren<BarSizeManager>())
            {
                if (bar.gameObject.name == "ExposureBar")
                {
                    if (target.Exposure >= 1)
                    {
                        target.Exposure = 1;
                        CombatManager.CheckCombatEventsExposure(target.Name, (float)target.Exposure);
                        // A bar already at size 1 means the target was already exposed, so the
                        // display is not repeated.
                        if (bar.CurrentSize != 1) triggerExposed = true;
                        if (triggerExposed)
                        {
                                triggerExposed = false;
                                target.DisplayExposed(target, this.gameObject);
                                if (!target.StatusEffects.ContainsKey(new StatusEffect.Exposure()))
                                {
                                    target.StatusEffects.Add(new StatusEffect.Exposure(), 0);
                                }
                        }
                        bar.ChangeSize(target.Exposure); 


                    }
                    else
                    {
                        if (target.Exposure > 0)
                        {
                            bar.ChangeSize(target.Exposure);
                        }
                        else
                        {
                            bar.ChangeSize(target.Exposure);
                        }

                    }
                   
                }
            }
    }

    /// <summary>
    /// Entry points with a fixed multiplier of 1, 2 or 3; each computes the damage and applies it
    /// in a single call.
    /// </summary>
    public void DisplayDamage()
    {
        FindDamage(1);
        DisplayDamageDetails();
    }

    public void DisplayDamageDouble()
    {
        FindDamage(2);
        DisplayDamageDetails();
    }

    public void DisplayDamageTriple()
    {
        FindDamage(3);
        DisplayDamageDetails();
    }

    public void ShakeCamera()
    {
        if (GameObject.Find("CMCam") != null)
        {
            GameObject.Find("CMCam").GetComponent<Animator>().SetTrigger("shake1");
        }

    }

    /// <summary>
    /// Repeats ApplyExposure's exposed display and status add, gated on triggerExposed, but leaves
    /// the flag set.
    /// </summary>
    public void ApplyExpose()
    {
        if (triggerExposed) { 
                    target.DisplayExposed(target, this.gameObject);
                    if (!target.StatusEffects.ContainsKey(new StatusEffect.Exposure()))
                    {
                        target.StatusEffects.Add(new StatusEffect.Exposure(), 0);
                    }
                }
    }

    /// <summary>
    /// Loads the enemy prefab by name from Resources under Sprites/Enemies, gives the instance
    /// exactly that name, and hands it to CombatManager.InsertEnemy.
    /// </summary>
    public void SummonEnemy(string Enemy)
    {
        GameObject NewEnemy = Instantiate(Resources.Load("Sprites/Enemies/" + Enemy)) as GameObject;
        NewEnemy.name = Enemy;
        CombatManager.InsertEnemy(NewEnemy);
    }

    /// <summary>
    /// Applies the action's added and removed status effects to the target, then sets DestroyB,
    /// which is one of the two teardown conditions.
    /// </summary>
    public void ApplyStatus()
    {
        

        if (action.AddedEffects.Count > 0)
            {
                // Each added effect gets an offset 0.5 greater than the one before it (0, 0.5, 1.0
                // and so on), which is passed to the apply call.
                float pos = 0;
                foreach (StatusEffect.statusEffect effect in action.AddedEffects)
                {
                    if (OverrideStatus)
                    {
                        action.applyStatusEffectOverride(target, effect, pos);
                    }
                    else
                    {
                        action.applyStatusEffect(target, effect, pos);
                    }
                    pos += 0.5f;
                }
            }
            if (action.RemovedEffects.Count > 0)
            {
                float pos = 0;
                foreach (StatusEffect.statusEffect effect in action.RemovedEffects)
                {

                    Debug.Log(effect);

                    target.RemoveStatus(effect);
                    // Removing Exposure also zeroes the numeric exposure, reports the new value
                    // and redraws the bar.
                    if (effect.Name == "Exposure")
                    {
                        target.Exposure = 0;
                        CombatManager.CheckCombatEventsExposure(target.Name, (float)target.Exposure);
                        ApplyExposure();
                    }

                    //IF IT'S THE DOWN STATUS EFFECT, REVIVE THE TARGET
                    if (effect is StatusEffect.Down)
                    {

                        //USE THIS FOR REVIVES
                        foreach (Animator Ancestor in target.gameObject.transform.GetComponentsInChildren<Animator>())
                        {
                            //Find the Animator component in the target's catmojilayers. Then reset it's trigger back into idel.
                            if (Ancestor.gameObject.name == "cat-full")
                            {
                                Ancestor.SetTrigger("Revive");
                            }
                            else if (Ancestor.gameObject.name == "face")
                            {
                                Ancestor.gameObject.GetComponent<ExpressionHandler>().ChangeExpression("default");
                            }

                        }
                        // The revive heal uses the same formula as ordinary healing, divided by
                        // 15.
                        int Heal = (int)((Math.Pow(action.power, 0.5) * (Math.Pow((double)me.StatsCurrent[4], 2)) * (Math.Pow(me.level, 0.5))) / (15));
                        target.IncreaseHealth(Heal);
                    }
                    pos += 0.5f;
                }
            }
        DestroyB = true;

    }

    /// <summary>
    /// Sets the first half of the teardown condition; Update also waits for DestroyB.
    /// </summary>
    public void DestroySelf()
    {
        DestroyA = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs only when both flags are set, and ends by destroying this object.
        if (DestroyA && DestroyB)
        {
            if (!NextTurn)
            {

                //Drain exposure
                if (me.faction == Combatant._faction.Enemy)
                {
                    foreach (BarSizeManager bar in me.gameObject.GetComponentsInChildren<BarSizeManager>())
                    {
                        //ACCESS THE COMPONENT
                        if (bar.gameObject.name == "ExposureBar")
                        {
                            // Enemy actors lose ExposureRate per action unless exposure is exactly
                            // 1, and the result is floored at 0. Example: 0.3 with a rate of 0.5
                            // gives -0.2, which becomes 0.
                            if (me.Exposure != 1)
                            {
                                me.Exposure -= me.ExposureRate;
                            }

                            if (me.Exposure < 0)
                            {
                                me.Exposure = 0;
                            }
                            bar.ChangeSize(me.Exposure);

                        }
                    }
                }
                
                //Cycle Turn
                if (CurrentGameState.mode == "combat")
                {
                    // Advances the turn with the TurnCycle Animator's Next trigger; outside combat
                    // mode, no turn is cycled.
                    CombatManager.TurnCycle.GetComponent<Animator>().SetTrigger("Next");
                }
            }

            //Destroy the parent, if parent still exists (sometimes will already be destroyed!)
            if (this.gameObject.transform.parent.gameObject.GetComponent<CombatAnimation>() != null)
            {
                // A parent that also holds a CombatAnimation is destroyed together with this
                // object.
                Destroy(this.gameObject.transform.parent.gameObject);
            }
            Destroy(this.gameObject);
        }


    }

}
