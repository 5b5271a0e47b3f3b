/*
 * Resolves every combat and field ability as a subclass of one abstract base, together with the
 * shared rules used to play them out. A caller passes a target list to execute. In combat, execute
 * shows the ability name, spends effort for mewgic, and rolls checkHit per target when the ability
 * can miss. Each hit goes to the subclass's ApplyEffect; attacks route it through FindDamage,
 * which spawns an animation prefab carrying the action, target, attacker and a turn-advance flag.
 * Only the first ApplyEffect call of a use gets false for that flag, and if no call is made the
 * TurnCycle animator's Next trigger fires after the last target instead. Every instance reads the
 * combatant it was built for, so LoadAbilities and ProduceAbility rebuild abilities for a given
 * combatant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using FMODUnity;

/// <summary>
/// Container for the enums, the abstract ability base and all concrete abilities, which other code
/// reaches as Ability.ability, Ability.Scratch and so on. Its static helpers FindDamage and
/// PlayHitSound take the acting ability as a parameter instead of reading instance state.
/// </summary>
[Serializable]
public class Ability
{
    public void Use(Combatant me, Combatant enemy, string attack){
    }

    /// <summary>
    /// Starts the visual resolution of one attack on one target: it logs the use, spawns the
    /// ability's animation prefab next to the target, mirrors it when needed, and hands the
    /// animation's CombatAnimation component the action, target, attacker and NextTriggered flag.
    /// No damage number is computed in this method; the spawned component receives what it needs to
    /// do that later. It ends by asking CombatManager to refresh the target.
    /// </summary>
    public static void FindDamage(Combatant me, Combatant target, ability action,bool NextTriggered){
        
        CombatManager.UpdateOutputs(me.Name + " uses " + action.name + " on " + target.Name + "!");    
            // An empty targetAnimation selects CombatAnimation-Default. Otherwise the name is
            // appended to the Tools/CombatAnimations resource path, so a prefab with exactly that
            // name must exist under a Resources folder. Resources.Load returns null for a missing
            // asset, and Instantiate then throws.
            GameObject TheAnimation;
            if(action.targetAnimation == ""){
                TheAnimation = UnityEngine.Object.Instantiate(Resources.Load("Tools/CombatAnimations/CombatAnimation-Default")) as GameObject; 
            }
            else{
                TheAnimation= UnityEngine.Object.Instantiate(Resources.Load("Tools/CombatAnimations/" + action.targetAnimation)) as GameObject; 
            }

            GameObject PositionAdjuster = null;

            // GetComponentsInChildren includes the root itself and, by default, skips inactive
            // children. The loop does not break, so if several transforms are named
            // PositionAdjuster, the last one enumerated is used.
            foreach(Transform child in TheAnimation.GetComponentsInChildren<Transform>()){
                if(child.name == "PositionAdjuster"){
                    PositionAdjuster = child.gameObject;
                }
            }

            // The prefab's spawn position is saved before reparenting and reapplied as
            // localPosition afterwards. Assigning transform.parent keeps the world position, so
            // without the reset the animation would stay where Instantiate put it. With the reset,
            // the prefab's authored position acts as an offset from the target's parent.
            Vector3 stock= TheAnimation.transform.position;

            TheAnimation.transform.parent = target.gameObject.transform.parent;
            TheAnimation.transform.localPosition = stock;

            // Mirroring starts from the battle-wide CombatManager.toFlip. It is inverted for
            // animations marked FlipIfPlayer when the attacker is a player character. Example:
            // toFlip false, FlipIfPlayer true and me.player true give a mirrored animation; the
            // same values with an enemy attacker leave it unmirrored.
            bool toFlip = CombatManager.toFlip;



            //if the animation is one that is enemy to player we want to be able to have it be flipped

            if(TheAnimation.GetComponent<CombatAnimation>().FlipIfPlayer && me.player){
                toFlip = !toFlip;
            }

            // Mirroring negates only the x scale of the whole prefab. For abilities that set
            // KeepSpriteDirection, the component is told to keep its sprite facing before the flip
            // is applied; unflipped animations never make that call.
            if(toFlip == true){
                if(action.KeepSpriteDirection){
                    TheAnimation.GetComponent<CombatAnimation>().KeepSpriteDirection();
                }
                TheAnimation.transform.localScale = new Vector3(-TheAnimation.transform.localScale.x, TheAnimation.transform.localScale.y, TheAnimation.transform.localScale.z);
            }

            // NextTurn carries the flag execute passes in: false only for the first target that
            // receives an effect in one use, true for every later one. Only one spawned animation
            // per use therefore gets false.
            TheAnimation.GetComponent<CombatAnimation>().action = action;
            TheAnimation.GetComponent<CombatAnimation>().target = target;
            TheAnimation.GetComponent<CombatAnimation>().me = me;
            TheAnimation.GetComponent<CombatAnimation>().NextTurn = NextTriggered;

            // An optional nested PositionAdjuster carries its own CombatAnimation and receives the
            // same four values, so both components hold identical data.
            if(PositionAdjuster!= null){
                PositionAdjuster.GetComponent<CombatAnimation>().action = action;
                PositionAdjuster.GetComponent<CombatAnimation>().target = target;
                PositionAdjuster.GetComponent<CombatAnimation>().me = me;
                PositionAdjuster.GetComponent<CombatAnimation>().NextTurn = NextTriggered;
            }

            // Special case keyed on the exact target name "Bulldozer" and a Friendly attacker. The
            // Animator two transform levels above the target gets the Backward trigger, and one
            // counter in SpecialAttackCount is reset to 0. The loop keeps whichever key the
            // dictionary enumerates last. SpecialAttackCount must therefore hold at least one
            // entry: with none, the key stays null and the Dictionary indexer throws.
            if(target.Name == "Bulldozer" && me.faction == Combatant._faction.Friendly){
                target.gameObject.transform.parent.transform.parent.gameObject.GetComponent<Animator>().SetTrigger("Backward");
                ability keytoreset =  null;
                foreach(KeyValuePair<ability, int> entry in target.SpecialAttackCount){
                    keytoreset = entry.Key;
                }
                target.SpecialAttackCount[keytoreset] = 0;
            }

            CombatManager.RefreshSingle(target,true);
    }

    /// <summary>
    /// Plays the FMOD cues for a landed hit through action.PlaySound. The first cue plays on the
    /// target unless its currentDefense is "Guard". The second is the ability's soundEvent on the
    /// target or, when that is null, the attacker's DefaultAttackSoundEvent on the attacker. The
    /// target's HurtSoundEvent always comes last. Each GameObject used needs a StudioEventEmitter.
    /// A null or empty event name results in no playback (see PlaySound).
    /// </summary>
    public static void PlayHitSound(Combatant target, StatusEffect.statusEffect isExposed, bool isCritical, ability action, Combatant me){
        if(target.currentDefense != "Guard"){

            if(isExposed != null || isCritical){
            action.PlaySound("Battle/Attack/Miss",target.gameObject);
            }

            else{
                action.PlaySound("Battle/Attack/Miss",target.gameObject);
                    }
            }
        if (action.soundEvent != null){
                action.PlaySound(action.soundEvent,target.gameObject);
            }
        else if (me.DefaultAttackSoundEvent != null)
            {
                action.PlaySound(me.DefaultAttackSoundEvent,me.gameObject);
        }
        action.PlaySound(target.HurtSoundEvent,target.gameObject);
    }



    /// <summary>
    /// Damage element. The meleeAttack and mewgic constructors set Normal, and Spark, Lightning
    /// Wave and Scorched Earth override it with Electric.
    /// </summary>
    [Serializable]
    public enum element
    {
        Normal,
        Electric
    }
    /// <summary>
    /// Ability category. checkWeakness compares it with each Weakness.Type on the target, so any
    /// value listed here can be matched by a weakness entry. Defense marks Dodge, Guard and Parry.
    /// Abilities that never assign a type keep None, the zero value.
    /// </summary>
    [Serializable]
    public enum abilityType{ 
        None,
        Bludgeoning,
        Piercing,
        Slashing,
        Healing,
        StatusHeal,
        Damage,
        Status,
        Defense
    };

    /// <summary>
    /// Kind of item use, assigned only by the BasicItem classes. All other abilities keep Heal
    /// because it is the first member and therefore the default.
    /// </summary>
    [Serializable]
    public enum itemUse{
        Heal,
        Effort,
        Damage,
        Effect,
        Boost,
        Status,
        StatusEnemy
    }

    /// <summary>
    /// Targeting rule each ability declares. Subclasses that never assign it, such as Dodge, Guard,
    /// Parry, Nothing and Roll Forward, keep Any, the zero value.
    /// </summary>
    [Serializable]
    public enum targets{
        Any,
        OneEnemy,
        AllEnemy,
        OneAlly,
        AllAlly,
        Self,
        None
    }

    /// <summary>
    /// Stat an ability is tied to. Classes that never assign it, such as the item abilities and
    /// Run, keep Strength, the first member.
    /// </summary>
    [Serializable]
    public enum governingStat{
        Strength,
        Charm

    }

    /// <summary>
    /// Base for every ability. An instance is bound to one acting combatant at construction, and
    /// execute, checkHit, checkWeakness, the dodge and parry checks and the status roll all read
    /// that combatant's stats, stance and effort. An instance therefore acts for that combatant
    /// only. Subclasses supply ApplyEffect, which execute calls once per affected target.
    /// </summary>
    [Serializable]
    public abstract class ability{
        /// <summary>
        /// Acting combatant, fixed by the constructor and never reassigned in this code.
        /// </summary>
        protected Combatant me;

        /// <summary>
        /// The setters of these four properties are protected, so only subclass constructors assign
        /// them; callers can only read the values.
        /// </summary>
        public abilityType type
        {
            get; protected set;
        }
        public itemUse itemUse
        {
            get; protected set;
        }
        public targets targets
        {
            get; protected set;
        }
 
        public governingStat stat
        {
            get; protected set;
        }

        /// <summary>
        /// CanMiss decides whether execute calls checkHit at all, and accuracy is read only by
        /// checkHit. For an ability with CanMiss false, accuracy therefore has no effect. A
        /// subclass that never sets CanMiss gets false, the bool default.
        /// </summary>
        public bool CanMiss;
        public int accuracy;

        /// <summary>
        /// Deducted once per execute call through ReduceEffort, before any target is processed, and
        /// only when the ability is a mewgic. Melee attacks with a nonzero cost do not spend it in
        /// execute.
        /// </summary>
        public int effortCost;

        /// <summary>
        /// For item and run abilities this value is copied onto the spawned animation as damage.
        /// ProduceAbility fills it from the Item's EffectSize. BasePower is assigned only by
        /// Recharge, Eat Garbage and Get Trashed among the classes here.
        /// </summary>
        public int power;

        public int BasePower;

        public string name;

        /// <summary>
        /// Percent base for applyStatusEffect. Exactly 100 skips the stat scaling and makes the
        /// roll certain. Any other value is scaled by the attacker-to-target ratios and clamped to
        /// 20..95.
        /// </summary>
        public int addedEffectChance;

        /// <summary>
        /// Value returned by getCost.
        /// </summary>
        public int abilityOrbCost;

        /// <summary>
        /// Name of the backing Item, looked up with Item.GetItemByName. Null or empty marks a
        /// non-item ability. execute uses that distinction to decide which list of removed statuses
        /// lets the ability reach a downed target.
        /// </summary>
        public string item;
        public string abilityAnimation;

        /// <summary>
        /// Prefab name under Resources Tools/CombatAnimations. An empty string selects
        /// CombatAnimation-Default in FindDamage, item and run.
        /// </summary>
        public string targetAnimation;

        public string description;
        public string soundEvent;

        public element element;

        /// <summary>
        /// Consulted only when a spawned animation is mirrored. It then asks the CombatAnimation to
        /// keep its sprite facing.
        /// </summary>
        public bool KeepSpriteDirection;
        /// <summary>
        /// Effect tiers declared per ability. HPStrength is set by most damaging and healing
        /// abilities, and EXStrength only by Touch Up. item.ApplyEffect reads the looked-up Item's
        /// own HP and EP tiers, not these fields.
        /// </summary>
        public Item.item.EffectStrength HPStrength;
        public Item.item.EffectStrength EPStrength;
        public Item.item.EffectStrength EXStrength;

        /// <summary>
        /// Shorthand used by every subclass here, through meleeAttack, mewgic, item and run. It
        /// gives accuracy 90 and zero effort cost, effect chance and orb cost. Subclass
        /// constructors overwrite what they need, so 90 stays the accuracy of any class that
        /// doesn't set one, for example Dodge.
        /// </summary>
        public ability(Combatant me, string name): this(me, name,90, 0, null,0,0){

        }

	    /// <summary>
	    /// Field initializers run before any constructor body, so both lists already exist when
	    /// subclass constructors call Add. AddedEffects holds the statuses an ability can inflict.
	    /// RemovedEffects holds the statuses it clears, and a Down entry there is what lets execute
	    /// apply a non-item ability to a downed target.
	    /// </summary>
	    public List<StatusEffect.statusEffect> AddedEffects = new List<StatusEffect.statusEffect>();
	    public List<StatusEffect.statusEffect> RemovedEffects = new List<StatusEffect.statusEffect>();

        /// <summary>
        /// Stores the supplied values. me must be the combatant who will act, because every later
        /// check reads it.
        /// </summary>
        public ability(Combatant me, string name, int accuracy, int effortCost, List<StatusEffect.statusEffect> AddedEffects,int addedEffectChance, int abilityOrbCost){
            this.me = me;
            this.name = name;
            this.accuracy = accuracy;
            this.effortCost = effortCost;
            this.addedEffectChance = addedEffectChance;
            this.abilityOrbCost = abilityOrbCost;
        }

        /// <summary>
        /// Per-target hook called by execute. A nextTriggered value of false marks the call
        /// responsible for advancing the turn; run's override shows this by firing Next itself when
        /// an escape fails and the flag is false.
        /// </summary>
        protected abstract void ApplyEffect(Combatant target, ability action, bool nextTriggered);


    /// <summary>
    /// Builds fresh instances bound to combatant for each ability in the input list. The concrete
    /// type of each entry is kept, and all values are reset to what its constructor assigns. This
    /// is how a list of abilities built for one combatant is reused for another, since every check
    /// reads the bound combatant.
    /// </summary>
    public static List<Ability.ability> LoadAbilities(List<Ability.ability> abilities, Combatant combatant){
        List<Ability.ability> AbilityToAdd= new List<Ability.ability>();
            // Each check tests the runtime type with is. Among the classes declared here none
            // derives from another listed class, so each entry yields at most one new instance, in
            // input order. Types without a check, such as Dodge, Guard, Parry, Run and the item
            // abilities, are dropped from the result.
            foreach(Ability.ability c in abilities){
            if(c is Ability.Scratch){
            
                AbilityToAdd.Add(new Scratch(combatant));
                }
            if(c is Ability.Bite){
            
                AbilityToAdd.Add(new Bite(combatant));
                }
            if(c is Ability.Pounce){
            
                AbilityToAdd.Add(new Pounce(combatant));
                }
            if(c is Ability.HealingLick){
            
                AbilityToAdd.Add(new HealingLick(combatant));
                }
            if(c is Ability.HealingLickPlus){
            
                AbilityToAdd.Add(new HealingLickPlus(combatant));
                }
            if(c is Ability.Sleepysong){
            
                AbilityToAdd.Add(new Sleepysong(combatant));
                }
            if(c is Ability.Enslashen){
            
                AbilityToAdd.Add(new Enslashen(combatant));
                }
            if(c is Ability.GrossLick){
            
                AbilityToAdd.Add(new GrossLick(combatant));
                }
            if(c is Ability.WarMeow){
            
                AbilityToAdd.Add(new WarMeow(combatant));
                }
            if(c is Ability.TacticalMeow){
            
                AbilityToAdd.Add(new TacticalMeow(combatant));
                }
            if(c is Ability.ImpatientMeow){
            
                AbilityToAdd.Add(new ImpatientMeow(combatant));
                }
            if(c is Ability.BraveMeow){
            
                AbilityToAdd.Add(new BraveMeow(combatant));
                }
            if(c is Ability.CautiousMeow){
            
                AbilityToAdd.Add(new CautiousMeow(combatant));
                }
            if(c is Ability.SultryMeow){
            
                AbilityToAdd.Add(new SultryMeow(combatant));
                }
            if(c is Ability.Envenomate){
            
                AbilityToAdd.Add(new Envenomate(combatant));
                }
            if(c is Ability.Lacerate){
            
                AbilityToAdd.Add(new Lacerate(combatant));
                }
            if(c is Ability.Peck){
            
                AbilityToAdd.Add(new Peck(combatant));
                }
            if(c is Ability.Swoop){
            
                AbilityToAdd.Add(new Swoop(combatant));
                }
            if(c is Ability.BeakDive){
            
                AbilityToAdd.Add(new BeakDive(combatant));
                }
            if(c is Ability.Swipe){
            
                AbilityToAdd.Add(new Swipe(combatant));
                }
            if(c is Ability.Roadkiller){
            
                AbilityToAdd.Add(new Roadkiller(combatant));
                }
            if(c is Ability.DousePaws){
            
                AbilityToAdd.Add(new DousePaws(combatant));
                }
            if(c is Ability.TailSmack){
            
                AbilityToAdd.Add(new TailSmack(combatant));
                }
            if(c is Ability.Chomp){
            
                AbilityToAdd.Add(new Chomp(combatant));
                }
            if(c is Ability.YapAttack){
            
                AbilityToAdd.Add(new YapAttack(combatant));
                }
            if(c is Ability.RendingGnaw){
            
                AbilityToAdd.Add(new RendingGnaw(combatant));
                }
            if(c is Ability.Slobberball){
            
                AbilityToAdd.Add(new Slobberball(combatant));
                }
            if(c is Ability.MegaSlam){
            
                AbilityToAdd.Add(new MegaSlam(combatant));
                }
            if(c is Ability.Snip){
            
                AbilityToAdd.Add(new Snip(combatant));
                }
            if(c is Ability.Breadcrumb){
            
                AbilityToAdd.Add(new Breadcrumb(combatant));
                }
            if(c is Ability.WingImpact){
            
                AbilityToAdd.Add(new WingImpact(combatant));
                }
            if(c is Ability.Regurgitation){
            
                AbilityToAdd.Add(new Regurgitation(combatant));
                }
            if(c is Ability.Glare){
            
                AbilityToAdd.Add(new Glare(combatant));
                }
            if(c is Ability.TalonSlash){
            
                AbilityToAdd.Add(new TalonSlash(combatant));
                }
            if(c is Ability.Crunch){
            
                AbilityToAdd.Add(new Crunch(combatant));
                }
            if(c is Ability.TheRedDot){
            
                AbilityToAdd.Add(new TheRedDot(combatant));
                }
            if(c is Ability.Charge){
            
                AbilityToAdd.Add(new Charge(combatant));
                }
            if(c is Ability.BarkingOrders){
            
                AbilityToAdd.Add(new BarkingOrders(combatant));
                }
              if(c is Ability.ToothyNip){
            
                AbilityToAdd.Add(new ToothyNip(combatant));
                }
            if(c is Ability.BALL){
            
                AbilityToAdd.Add(new BALL(combatant));
                }
            if(c is Ability.WALK){
            
                AbilityToAdd.Add(new WALK(combatant));
                }
            if(c is Ability.ChewToy){
            
                AbilityToAdd.Add(new ChewToy(combatant));
                }
            if(c is Ability.GlamourousPose){
            
                AbilityToAdd.Add(new GlamourousPose(combatant));
                }
            if(c is Ability.RazorScarf){
            
                AbilityToAdd.Add(new RazorScarf(combatant));
                }
            if(c is Ability.GivePaw){
            
                AbilityToAdd.Add(new GivePaw(combatant));
                }
            if(c is Ability.HowlCourage){
            
                AbilityToAdd.Add(new HowlCourage(combatant));
                }
            if(c is Ability.HowlDefense){
            
                AbilityToAdd.Add(new HowlDefense(combatant));
                }
            if(c is Ability.LaceratingPoke){
            
                AbilityToAdd.Add(new LaceratingPoke(combatant));
                }
             if(c is Ability.PoisonNick){
            
                AbilityToAdd.Add(new PoisonNick(combatant));
                }
            if(c is Ability.Obliterate){
                AbilityToAdd.Add(new Obliterate(combatant));
                }
            if(c is Ability.Spark){
                AbilityToAdd.Add(new Spark(combatant));
                }
            if(c is Ability.LightningWave){
                AbilityToAdd.Add(new LightningWave(combatant));
                }
            if(c is Ability.ScorchedEarth){
                AbilityToAdd.Add(new ScorchedEarth(combatant));
                }

            if(c is Ability.BatterySwing){
                AbilityToAdd.Add(new BatterySwing(combatant));
                }
            if(c is Ability.AmpedUp){
                AbilityToAdd.Add(new AmpedUp(combatant));
                }
            if(c is Ability.Recharge){
                AbilityToAdd.Add(new Recharge(combatant));
                }
            if(c is Ability.SpikeMissile){
                AbilityToAdd.Add(new SpikeMissile(combatant));
                }
            if(c is Ability.PrecisionStrike){
                AbilityToAdd.Add(new PrecisionStrike(combatant));
                }
            if(c is Ability.SavageSlash){
                AbilityToAdd.Add(new SavageSlash(combatant));
                }
            if(c is Ability.SinkTeeth){
                AbilityToAdd.Add(new SinkTeeth(combatant));
                }
            if(c is Ability.BodySmash){
                AbilityToAdd.Add(new BodySmash(combatant));
                }
            if(c is Ability.GroupPound){
                AbilityToAdd.Add(new GroupPound(combatant));
                }
            if(c is Ability.FangFlash){
                AbilityToAdd.Add(new FangFlash(combatant));
                }
            if(c is Ability.SelfCare){
                AbilityToAdd.Add(new SelfCare(combatant));
                }
            if(c is Ability.Inspire){
                AbilityToAdd.Add(new Inspire(combatant));
                }
            if(c is Ability.DevastatingMockery){
                AbilityToAdd.Add(new DevastatingMockery(combatant));
                }
            if(c is Ability.RenewingGroom){
                AbilityToAdd.Add(new RenewingGroom(combatant));
                }
            if(c is Ability.CreepyFace){
                AbilityToAdd.Add(new CreepyFace(combatant));
                }
            if(c is Ability.OmNomNom){
                AbilityToAdd.Add(new OmNomNom(combatant));
                }
            if(c is Ability.Swat){
                AbilityToAdd.Add(new Swat(combatant));
                }
            if(c is Ability.Bat){
                AbilityToAdd.Add(new Bat(combatant));
                }
            if(c is Ability.NotwithstandingClaws){
                AbilityToAdd.Add(new NotwithstandingClaws(combatant));
                }
            if(c is Ability.Nothing){
                AbilityToAdd.Add(new Nothing(combatant));
                }
            if(c is Ability.RollForward){
                AbilityToAdd.Add(new RollForward(combatant));
                }
            if(c is Ability.Scrape){
                AbilityToAdd.Add(new Scrape(combatant));
                }
            if(c is Ability.BlindingLight){
                AbilityToAdd.Add(new BlindingLight(combatant));
                }
            if(c is Ability.Toolbox){
                AbilityToAdd.Add(new Toolbox(combatant));
                }
            if(c is Ability.TouchUp){
                AbilityToAdd.Add(new TouchUp(combatant));
                }
            if(c is Ability.ExhaustingFumes){
                AbilityToAdd.Add(new ExhaustingFumes(combatant));
                }
            if(c is Ability.SlabWall){
                AbilityToAdd.Add(new SlabWall(combatant));
                }
            if(c is Ability.Collapse){
                AbilityToAdd.Add(new Collapse(combatant));
                }
            if(c is Ability.RubbleCannon){
                AbilityToAdd.Add(new RubbleCannon(combatant));
                }
            if(c is Ability.Headache){
                AbilityToAdd.Add(new Headache(combatant));
                }
            if(c is Ability.PowerLick){
                AbilityToAdd.Add(new PowerLick(combatant));
                }
            if(c is Ability.Stomp){
                AbilityToAdd.Add(new Stomp(combatant));
                }
            if(c is Ability.Hammertime){
                AbilityToAdd.Add(new Hammertime(combatant));
                }
            if(c is Ability.EatGarbage){
                AbilityToAdd.Add(new EatGarbage(combatant));
                }
            if(c is Ability.GetTrashed){
                AbilityToAdd.Add(new GetTrashed(combatant));
                }
            
            
            }

            // Returns a new list. The input list and its instances are left untouched.
            return AbilityToAdd;
        }

    /// <summary>
    /// Turns an item ability template into one carrying a concrete Item's values. The template's
    /// runtime type chooses the class, and Item supplies EffectSize as power, Name as the item
    /// field and, for the status kinds, StatusEffects. The else-if chain stops at the first match.
    /// </summary>
    public static ability ProduceAbility(ability Ability, Combatant Combatant, Item.item Item){
        // Fallback used when the template matches none of the six classes: a BasicItemHeal with
        // power 50 and item name "OldFish". Item is read only inside a matching branch.
        ability NewAbility = new BasicItemHeal(Combatant, 50, "OldFish");
        if(Ability is BasicItemHeal){
            NewAbility = new BasicItemHeal(Combatant, Item.EffectSize, Item.Name);
        }
        else if(Ability is BasicItemBoost){
            NewAbility = new BasicItemBoost(Combatant, Item.EffectSize, Item.Name);
        }
        else if(Ability is BasicItemEffort){
            NewAbility = new BasicItemEffort(Combatant, Item.EffectSize, Item.Name);
        }
        else if(Ability is BasicItemDamage){
            NewAbility = new BasicItemDamage(Combatant, Item.EffectSize, Item.Name);
        }
        else if(Ability is BasicItemStatus){
            NewAbility = new BasicItemStatus(Combatant, Item.EffectSize, Item.Name, Item.StatusEffects);
        }
        else if(Ability is BasicItemStatusEnemy){
            NewAbility = new BasicItemStatusEnemy(Combatant, Item.EffectSize, Item.Name, Item.StatusEffects);
        }
        return NewAbility;
    }

    /// <summary>
    /// Plays one FMOD event as a one-shot. The target must carry a StudioEventEmitter; GetComponent
    /// returns null otherwise and the next line throws. The emitter's Event field is overwritten as
    /// a side effect and stays set after the call.
    /// </summary>
    public void PlaySound(string sound, GameObject target){
        StudioEventEmitter emitter = target.GetComponent<StudioEventEmitter>();
        // A null or empty sound both concatenate to just "event:/", which the check below treats
        // as nothing to play. Example: a combatant whose HurtSoundEvent is null makes no hurt
        // sound.
        emitter.Event = "event:/" + sound;
        if(emitter.Event != "event:/"){
            RuntimeManager.PlayOneShot(emitter.Event);
        }
    }

    /// <summary>
    /// Entry point for using the ability on a list of targets. In combat it counts misses and
    /// tracks whether the turn advance has been handed to an ApplyEffect call or fired directly. It
    /// then calls ApplyEffect on targets that are not downed and are hit, and on downed targets
    /// only when the ability clears Down. Outside combat it applies the effect to every target
    /// without rolls or turn handling.
    /// </summary>
    public void execute(List<Combatant> targets)
    {
       if (CurrentGameState.mode == "combat"){
            // Only mewgic and meleeAttack abilities show their name as a floating word; item and
            // run uses skip it.
            if(this is Ability.mewgic || this is Ability.meleeAttack){

              float desiredPosition = 2;

              // The word's horizontal offset is 2. It is negated when the combat area's x is
              // greater than the user's x. Example: area at x 0 and user at x -3 gives 0 - (-3) =
              // 3 > 0, so the offset becomes -2.
              if(CombatManager.CurrentCombatArea.transform.position.x - me.transform.position.x > 0){
                desiredPosition = desiredPosition*-1;
              }
              me.DisplayWord(me, name, desiredPosition);
            }
            // Effort is spent once per use, before any hit roll, so a mewgic that misses every
            // target still costs its full effortCost.
            if (this is Ability.mewgic)
            {
                me.ReduceEffort(effortCost);
            }
            // missed counts targets that failed checkHit. used becomes true once the turn advance
            // is accounted for, either by an ApplyEffect call or by firing Next. target_num is the
            // 1-based index of the current target.
            int missed = 0;
            bool used = false;
            int target_num = 1;
            foreach (Combatant t in targets)
            {
                // Default KeyValuePair has a null Key, so a null Key means the target has no Down
                // status. SingleOrDefault allows at most one Down entry in the dictionary and
                // throws if there are two.
                if(t.StatusEffects.SingleOrDefault(r => r.Key is StatusEffect.Down).Key == null){
                    // Both combatants' stats are refreshed before the hit roll so that checkHit
                    // reads current values.
                    t.StatsRefresh();
                    me.StatsRefresh();

                    // In the "Tutorial Events" combat every ability hits, whatever its CanMiss.
                    if (CanMiss && CombatManager.CombatEvents != "Tutorial Events")
                    {
                        if (!checkHit(t))
                        {
                            t.DisplayDamage(t, "Miss");
                            missed += 1;
                            CombatManager.UpdateOutputs(me.Name + " attacks " + t.Name + " with " + name + " but misses!");
                            PlaySound("Battle/Attack/Miss",t.gameObject);
                            // missed reaches targets.Count only when every target missed, which
                            // can happen only on the last one. Next then fires here, and used
                            // blocks the second trigger below.
                            if (used == false && missed == targets.Count)
                            {
                                CombatManager.TurnCycle.GetComponent<Animator>().SetTrigger("Next");
                                used = true;
                            }
                        }
                        else
                        {
                        
                            // used is passed as nextTriggered: false for the first target that
                            // receives an effect and true afterwards. Only that first animation
                            // therefore carries the turn advance.
                            ApplyEffect(t, this, used);
                            
                            if (used == false)
                            {
                                used = true;
                            }
                        }

                    }
                    else
                    {
                       
                        ApplyEffect(t, this, used);
                        
                        if (used == false)
                        {
                            used = true;
                        }
                    }
                }
                else{
                   
                    // For a downed target, the ability acts only if it clears Down. Item abilities
                    // take the list from the Item's RemovesStatus; all others use RemovedEffects.
                    // Example: Renewing Groom lists Down and reaches the target, while Self Care
                    // does not and is skipped.
                    if(this.item != null && this.item != ""){
                        foreach(StatusEffect.statusEffect effect in Item.GetItemByName(this.item).RemovesStatus)
                        {
                            if(effect is StatusEffect.Down){
                                ApplyEffect(t, this, used);
                                if (used == false)
                                {
                                    used = true;
                                }
                            }
                        }
                    }
                    else{
                        foreach(StatusEffect.statusEffect effect in RemovedEffects)
                        {
                            if(effect is StatusEffect.Down){
                                ApplyEffect(t, this, used);
                                if (used == false)
                                {
                                    used = true;
                                }
                            }
                        }
                    }
                }

                // After the last target, if nothing has claimed the turn advance, Next fires here.
                // This covers downed targets the ability cannot affect. With an empty target list
                // the loop body never runs, so nothing fires.
                if(target_num >= targets.Count && used == false)
                {
                    CombatManager.TurnCycle.GetComponent<Animator>().SetTrigger("Next");
                    used = true;
                }
                else
                {
                    target_num += 1;
                }
            }
       }
       else
       {
            // Outside combat there are no hit rolls, no effort cost and no turn handling; every
            // target gets the effect with nextTriggered false.
            foreach (Combatant t in targets)
            {
                ApplyEffect(t, this, false);
            }
        }
    }




    public string getName()
    {
        return name;
    }

    public int getCost()
    {
        return abilityOrbCost;
    }

    /// <summary>
    /// Spawns the rising status icon over a combatant. The prefab is attached under the target's
    /// child named TargetCanvas, with the last such child winning, and keeps its authored position
    /// as a local offset. It plays "up" for positive effects and "down" otherwise, with count
    /// passed as its Timer and the effect's Name choosing the icon.
    /// </summary>
    public void CreateStatusIcons(Combatant target, StatusEffect.statusEffect Effect, float count){
        GameObject StatusPop = UnityEngine.Object.Instantiate(Resources.Load("Tools/CombatAnimations/CombatAnimation-Status")) as GameObject; 
        Vector3 stock = StatusPop.transform.position;    

        // Without a TargetCanvas the icon stays unparented, and localPosition then equals the
        // world position saved above.
        foreach(Transform child in target.GetComponentsInChildren<Transform>()){
            if(child.name == "TargetCanvas"){
                StatusPop.transform.parent = child;
            }
        }

        StatusPop.transform.localPosition = stock;
        
        if(Effect.Positive){
            StatusPop.GetComponent<StatusAnimationController>().TriggerType = "up";
        }
        else{
            StatusPop.GetComponent<StatusAnimationController>().TriggerType = "down";
        }

       StatusPop.GetComponent<StatusAnimationController>().Timer = count;
       StatusPop.GetComponent<StatusAnimationController>().SetIcons(Effect.Name);
    }

    /// <summary>
    /// Variant for menus. It attaches the icon to a UI button at local offset (0,1,0) with unit
    /// scale, uses the "up-menu" trigger and a fixed Timer of 0.1, and names the icon directly by
    /// Stat.
    /// </summary>
    public void CreateStatusIconsMenu(GameObject Button, string Stat){
        GameObject StatusPop = UnityEngine.Object.Instantiate(Resources.Load("Tools/CombatAnimations/CombatAnimation-Status")) as GameObject; 

        StatusPop.transform.parent = Button.transform;
        StatusPop.transform.localPosition = new Vector3(0,1,0);
        StatusPop.transform.localScale = new Vector3(1,1,1);
        StatusPop.GetComponent<StatusAnimationController>().TriggerType = "up-menu";
        
        StatusPop.GetComponent<StatusAnimationController>().Timer = 0.1f;
        StatusPop.GetComponent<StatusAnimationController>().SetIcons(Stat);
    }

    /// <summary>
    /// Rolls whether Effect lands on target. It checks immunities by name, adds the status, logs
    /// its EffectText, shows the icon and, for Amped, switches on the target's bolts. A failed roll
    /// shows "FAILED!"; an immunity shows "IMMUNE!".
    /// </summary>
    public void applyStatusEffect(Combatant target, StatusEffect.statusEffect Effect, float count)
    {
        int Random2 = UnityEngine.Random.Range(0,100);

        // The chance is the attacker-to-target ratio of StatsCurrent entries 4 and 5, times the
        // level ratio, times addedEffectChance, truncated to int. Example: stats 40 and 50 give
        // 0.8, levels 5 and 4 give 1.25, and a chance of 80 gives 0.8 * 1.25 * 80 = 80.
        int ChanceCheck = (int)(((float)me.StatsCurrent[4]/ (float) target.StatsCurrent[5]) * ((float)me.level/(float)target.level) * addedEffectChance);

        // Clamped to 20..95, so any non-guaranteed effect has at least a small chance and never a
        // certain one. Example: a computed 12 becomes 20.
        if(ChanceCheck < 20)
        {
            ChanceCheck = 20;
        }
        else if(ChanceCheck > 95)
        {
            ChanceCheck = 95;
        }

        // An addedEffectChance of exactly 100 overrides the scaled value, making the effect
        // certain.
        if (addedEffectChance == 100)
        {
            ChanceCheck = 100;
        }

        // Random2 lies in 0..99 and passes when it is at most the chance c, so c+1 of 100 values
        // succeed: 21% at the floor of 20, 96% at the ceiling of 95, and always at 100.
        if(Random2 <= ChanceCheck){

            bool immunity = false;
            // Immunity is matched by Name, not by instance, so any status with the same name
            // counts.
            foreach (StatusEffect.statusEffect effect in target.Immunities)
            {
                if(effect.Name == Effect.Name){
                    immunity = true;
                    target.DisplayWord(target, "IMMUNE!");
                    break;
                }
            }

            if(immunity == false){
                target.AddStatusEffect(Effect);
                CombatManager.UpdateOutputs(target.Name + Effect.EffectText);
                CreateStatusIcons(target, Effect, count);

                // Amped also sets BoltsOn on every child named "bolts" that has an Animator; a
                // child with that name but no Animator would throw.
                if(Effect is StatusEffect.Amped){
                    Debug.Log("adding bolts");
                    foreach(Transform child in target.gameObject.GetComponentsInChildren<Transform>()){
                        if(child.name == "bolts"){
                             child.gameObject.GetComponent<Animator>().SetBool("BoltsOn", true);
                        }
                    }
                }
            }
        }
        else{
            target.DisplayWord(target, "FAILED!");
        }
    }

    /// <summary>
    /// Applies Effect without a chance roll and without the immunity check, then logs it and shows
    /// its icon like applyStatusEffect.
    /// </summary>
    public void applyStatusEffectOverride(Combatant target, StatusEffect.statusEffect Effect, float count)
    {
        target.AddStatusEffect(Effect);
        CombatManager.UpdateOutputs(target.Name + Effect.EffectText);
        CreateStatusIcons(target, Effect, count);
    }

    /// <summary>
    /// Rolls whether the bound attacker hits target. The chance is attacker speed over target speed
    /// times accuracy. It is halved for each "Blinded" status on the attacker, then limited by
    /// Utils.Clamp to 5..95.
    /// </summary>
    bool checkHit(Combatant target)
    {
        int attackerSpe = me.StatsCurrent[me.getStat(Combatant._stat.Speed)];
        int targetSpe = target.StatsCurrent[target.getStat(Combatant._stat.Speed)];

        // Example: attacker speed 30, target speed 60 and accuracy 90 give 0.5 * 90 = 45.
        int ChanceCheck = (int)(((double)attackerSpe / (double)targetSpe) * accuracy);

        // Each "Blinded" entry halves the chance with integer division. Example: 45 becomes 22.
        foreach (KeyValuePair<StatusEffect.statusEffect, int> entry in me.StatusEffects)
        {
           if(entry.Key.Name == "Blinded"){
                Debug.Log("blinded");
                ChanceCheck = ChanceCheck/2;
           }
        }
        
        ChanceCheck = Utils.Clamp(ChanceCheck, 5, 95);

        // The roll is 0..99 and misses when it is at least the chance, so hit probability equals
        // the chance in percent. Example: a chance of 22 hits on 22 of 100 rolls, and the cap of
        // 95 keeps a 5% miss.
        if (ChanceCheck <= UnityEngine.Random.Range(0,100))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Scales damage by every matching weakness of a non-player target. When the attacker is in
    /// CurrentGameState.combatants by name, it also builds the target's Exposure and, for melee
    /// attacks, refills the attacker's effort. Player targets return the damage unchanged.
    /// </summary>
    public double checkWeakness(Combatant target, double damage)
    {
        if(target.player == false){
            foreach (Weakness weakness in target.Weaknesses)
            {
                // Each weakness whose Type equals this ability's type multiplies the damage by 1 -
                // HPResist. Matches compound: two with HPResist 0.5 leave 0.25 of the damage, and
                // a negative HPResist raises it.
                if (weakness.Type == type)
                {
                    damage *= 1 - weakness.HPResist;

                    // The roster is searched by Name, so an attacker absent from
                    // CurrentGameState.combatants gains no exposure or effort, and every roster
                    // entry sharing the attacker's name repeats the gain.
                    foreach (CombatantFull.CatSave e in CurrentGameState.combatants)
                    {
                        if(e.Name == me.Name)
                        {
                            // Exposure is compared with exactly 1.0; only at that exact value does
                            // it stop growing here.
                            if (target.Exposure != 1.0)
                            {
                                // Example: level 4 with StatsCurrent entries 3 and 1 at 25 and 16
                                // gives sqrt(1600) = 40 and 1/40 = 0.025. With Sturdiness 1 and
                                // ExposureBonus 1, multiplying by 32 gives 0.8, and an EXResist of
                                // 0.5 then adds 0.4.
                                double baseExposure = (1.0 / System.Math.Sqrt(target.level * target.StatsCurrent[3] * target.StatsCurrent[1]) / target.Sturdiness * me.ExposureBonus) * 32.0;
                                double earned = ((1 - weakness.EXResist) * (baseExposure));
                                target.Exposure += earned;
                            }

                            // Melee hits on a weakness refill effort by the level ratio times the
                            // StatsCurrent 4/5 ratio times (1 - EPResist) times half of MaxEffort,
                            // with a random factor of 0.95..1.05. Example: equal levels and stats,
                            // EPResist 0 and MaxEffort 20 give about 10.
                            if(this is meleeAttack){
                                double basetounderstand = ((double)me.level / (double)target.level) * ((double)me.StatsCurrent[4] / (double)target.StatsCurrent[5]) * (1 - weakness.EPResist) * (me.MaxEffort/2.0);
                                basetounderstand *= UnityEngine.Random.Range(0.95f,1.05f);

                                // Capped to the effort missing, then raised to at least 1.
                                // Example: Effort 15 of 20 caps an earned 10 at 5, and at full
                                // effort the request is still 1.
                                if(basetounderstand > me.MaxEffort - me.Effort){
                                    basetounderstand = me.MaxEffort - me.Effort;
                                }

                                if((int)basetounderstand < 1){
                                    basetounderstand = 1;
                                }

                                me.EffortToIncrease = (int)basetounderstand;
                                me.ApplyEffortIncrease();
                            }

                            
                        }
                    }
                }
            }
        }
        
        return damage;
    }

    /// <summary>
    /// Rolls whether target dodges. The base chance is 5%. It becomes the bound combatant's Dodge
    /// value when that combatant's CurrentStance is Cautious, and target.DefendingCorrectly records
    /// which case applied. Returns true when the dodge succeeds.
    /// </summary>
    public bool checkDodge(Combatant target)
    {
        int Random1 = UnityEngine.Random.Range(0,100);
        double dodge = 5;
        bool accurate = false;
        if(me.CurrentStance == CombatantFull.stance.Cautious){
            dodge = me.Dodge;
            target.DefendingCorrectly = true;
        }
        else{
            target.DefendingCorrectly = false;
        }
        
        // Random1 lies in 0..99 and must be below dodge. Example: a Dodge of 30 succeeds on 30 of
        // 100 rolls, and the base 5 on 5.
        if(Random1 < dodge)
        {
            CombatManager.UpdateOutputs(target.Name + " dodged " + me.Name + "'s " + name + " attack!");  
            PlaySound("Battle/Attack/Miss",target.gameObject);  
            accurate = true;
            target.DisplayDamage(target, "Dodge!");
        }
        else
        {
            CombatManager.UpdateOutputs(target.Name + " fails to dodge " + me.Name + "'s " + name + " attack!");
        }
        return accurate;
    }

    /// <summary>
    /// Multiplies damage by target.guard. Example: guard 0.5 and damage 80 give 40. The method also
    /// logs the guard and plays the miss cue on the target.
    /// </summary>
    public double checkGuard(Combatant target, double damage){
        damage = damage*target.guard;
        CombatManager.UpdateOutputs(target.Name + " guards " + me.Name + "'s " + name + " attack!"); 
        PlaySound("Battle/Attack/Miss",target.gameObject);  
        return damage;
    }

    /// <summary>
    /// Same pattern as checkDodge, but a Reckless stance switches in the Parry value. A success
    /// also triggers the target's IsParry1 and the attacker's IsHitParry animations. Returns true
    /// when the parry succeeds.
    /// </summary>
    public bool checkParry(Combatant target)
    {
        int Random1 = UnityEngine.Random.Range(0,100);
        double parry = 5;
        bool accurate = false;

        if(me.CurrentStance == CombatantFull.stance.Reckless){
            parry = me.Parry;
            target.DefendingCorrectly = true;
        }
        else{
            target.DefendingCorrectly = false;
        }

        if (Random1 < parry)
        {
            CombatManager.UpdateOutputs(target.Name + " parries " + me.Name + "'s " + name + " attack!");
            // GetComponentInChildren returns the first Animator found, including one on the root,
            // so the trigger goes to that one only.
            target.gameObject.transform.GetComponentInChildren<Animator>().SetTrigger("IsParry1");
            target.DisplayDamage(target, "Parry!");
            me.gameObject.transform.GetComponentInChildren<Animator>().SetTrigger("IsHitParry");
            PlaySound("Battle/Attack/Miss",target.gameObject);  
            accurate = true;
        }
        else
        {
            CombatManager.UpdateOutputs(target.Name + " fails to parry " + me.Name + "'s " + name + " attack!");
        }
        return accurate;
    }

    }

    /// <summary>
    /// Physical attack base. It uses the AttackGeneric user animation, Normal element, no backing
    /// item and the default target prefab until a subclass names its own. execute shows its name
    /// but spends no effort for it.
    /// </summary>
    [Serializable]
    public class meleeAttack : ability, IAbility{

        public meleeAttack(Combatant me, string name) : base(me, name){
            abilityAnimation ="AttackGeneric";
            this.element = element.Normal;
            this.item = "";
            this.targetAnimation = "";
        }

        /// <summary>
        /// All melee effects go through FindDamage, so the per-target work is spawning the
        /// animation.
        /// </summary>
        protected override void ApplyEffect(Combatant target, ability action, bool nextTriggered){
            FindDamage(me, target, action, nextTriggered);
        }
        

    }

    /// <summary>
    /// Effort-based ability base. Its defaults match meleeAttack except for MewgicGeneric; execute
    /// deducts effortCost once per use for it. Its ApplyEffect also routes to FindDamage.
    /// </summary>
    [Serializable]
    public class mewgic : ability, IAbility{
        
        public mewgic(Combatant me, string name) : base(me, name){
            abilityAnimation ="MewgicGeneric";
            this.element = element.Normal;
            this.item = "";
            this.targetAnimation = "";
        }

        protected override void ApplyEffect(Combatant target, ability action,bool nextTriggered){
            FindDamage(me, target, action, nextTriggered);
        }

    }

    /// <summary>
    /// Base for item use. In combat it spawns an animation carrying power as damage. Outside combat
    /// it heals the target directly from the item's HP and EP tiers and writes the result back with
    /// SaveToCatSave.
    /// </summary>
    [Serializable]
    public class item : ability, IAbility{
        /// <summary>
        /// Item object resolved by name when a BasicItem constructor runs; ApplyEffect itself looks
        /// the item up again through the item field.
        /// </summary>
        public Item.item TheItem;
        public item(Combatant me, string name)
            : base(me, name){
        }

        protected override void ApplyEffect(Combatant target, ability action, bool nextTriggered){

        // Unlike FindDamage, this path ignores PositionAdjuster and FlipIfPlayer and mirrors only
        // on CombatManager.toFlip. It sets critical and triggerExposed to false explicitly.
        if(CurrentGameState.mode == "combat"){

            GameObject TheAnimation;
            if(action.targetAnimation == ""){
                TheAnimation = UnityEngine.Object.Instantiate(Resources.Load("Tools/CombatAnimations/CombatAnimation-Default")) as GameObject; 
            }
            else{
                TheAnimation= UnityEngine.Object.Instantiate(Resources.Load("Tools/CombatAnimations/" + action.targetAnimation)) as GameObject; 
            }

            Vector3 stock= TheAnimation.transform.position;

            TheAnimation.transform.parent = target.gameObject.transform.parent;
            TheAnimation.transform.localPosition = stock;
            
             if(CombatManager.toFlip == true)
            {
                if(action.KeepSpriteDirection){
                    TheAnimation.GetComponent<CombatAnimation>().KeepSpriteDirection();
                }
                TheAnimation.transform.localScale = new Vector3(-TheAnimation.transform.localScale.x, TheAnimation.transform.localScale.y, TheAnimation.transform.localScale.z);
            }

            TheAnimation.GetComponent<CombatAnimation>().action = action;
            TheAnimation.GetComponent<CombatAnimation>().damage = power;
            TheAnimation.GetComponent<CombatAnimation>().target = target;
            TheAnimation.GetComponent<CombatAnimation>().me = me;
            TheAnimation.GetComponent<CombatAnimation>().critical = false;
            TheAnimation.GetComponent<CombatAnimation>().triggerExposed = false;
            TheAnimation.GetComponent<CombatAnimation>().NextTurn = nextTriggered;

        }
        else{
            // Field use: each tier maps to a fixed amount, with None giving 0, Poor 25 HP, Good
            // 50, High 75 and Extreme the full missing amount. Example: Extreme on a target with
            // 30 of 80 health gives 50.
            int HPgain = 0;
            int epGain = 0;


            if(Item.GetItemByName(action.item).HP == Item.item.EffectStrength.None){
                HPgain = 0;
            }
            else if(Item.GetItemByName(action.item).HP == Item.item.EffectStrength.Poor){
                HPgain = 25;
            }
            else if(Item.GetItemByName(action.item).HP == Item.item.EffectStrength.Good){
                HPgain = 50;
            }
            else if(Item.GetItemByName(action.item).HP == Item.item.EffectStrength.High){
                HPgain = 75;
            }
            else if(Item.GetItemByName(action.item).HP == Item.item.EffectStrength.Extreme){
                HPgain = target.MaxHealth - target.Health;
            }

            // Effort tiers map the same way with smaller steps: Poor 10, Good 15, High 20 and
            // Extreme the missing effort.
            if(Item.GetItemByName(action.item).EP == Item.item.EffectStrength.None){
               epGain = 0;
            }
            else if(Item.GetItemByName(action.item).EP == Item.item.EffectStrength.Poor){
                epGain = 10;
            }
            else if(Item.GetItemByName(action.item).EP == Item.item.EffectStrength.Good){
                epGain = 15;
            }
            else if(Item.GetItemByName(action.item).EP == Item.item.EffectStrength.High){
                epGain = 20;
            }
            else if(Item.GetItemByName(action.item).EP == Item.item.EffectStrength.Extreme){
                epGain = target.MaxEffort - target.Effort;
            }

            
            // Both gains are applied before SaveToCatSave, so the saved record holds the healed
            // values.
            target.IncreaseHealth(HPgain);
            target.IncreaseEffort(epGain);
            target.SaveToCatSave();
        }

        }

    }

    /// <summary>
    /// Escape attempt. On success it sets CombatManager.running and plays the run animation; on
    /// failure it logs, plays a fail cue and advances the turn if this call holds that duty.
    /// </summary>
    [Serializable]
    public class run : ability, IAbility{
        public run(Combatant me, string name)
            : base(me, name){
                this.item = "";
        }

        /// <summary>
        /// Escape succeeds only when every living enemy is out-sped by a fresh roll. An enemy
        /// counts as out-sped when its speed is below the user's speed times a random factor in
        /// 0.5..1.5. With no living enemies, 0 equals 0 and the escape succeeds.
        /// </summary>
        protected override void ApplyEffect(Combatant target, ability action, bool nextTriggered){
            int canEscape = 0;
            int Alive = 0;
            foreach (Combatant e in CombatManager.enemies){
                if(e.Health > 0){
                    Alive++;
                    // Example: user speed 40 sets a threshold between 20 and 60. An enemy with
                    // speed 30 is out-sped when the factor exceeds 0.75, about 75% of rolls; two
                    // such enemies give about 56%; speed 60 or more is never out-sped.
                    if(e.StatsCurrent[e.getStat(Combatant._stat.Speed)] < UnityEngine.Random.Range(0.5f, 1.5f) * me.StatsCurrent[me.getStat(Combatant._stat.Speed)]){
                        canEscape++;
                    }
                }
            }
            Debug.Log(CombatManager.CombatEvents);
            // The tutorial combat forces success by making the count equal the number of living
            // enemies.
            if(CombatManager.CombatEvents == "Tutorial Events"){
                Debug.Log("setting run success");
                canEscape = Alive;
            }
            if(canEscape == Alive){   
                CombatManager.UpdateOutputs(me.Name + " manages to run!");
                CombatManager.running = true;

                GameObject TheAnimation;
            if(action.targetAnimation == ""){
                TheAnimation = UnityEngine.Object.Instantiate(Resources.Load("Tools/CombatAnimations/CombatAnimation-Default")) as GameObject; 
            }
            else{
                TheAnimation= UnityEngine.Object.Instantiate(Resources.Load("Tools/CombatAnimations/" + action.targetAnimation)) as GameObject; 
            }

            Vector3 stock= TheAnimation.transform.position;

            TheAnimation.transform.parent = target.gameObject.transform.parent;
            TheAnimation.transform.localPosition = stock;

            if(CombatManager.toFlip == true)
            {
                if(action.KeepSpriteDirection){
                    TheAnimation.GetComponent<CombatAnimation>().KeepSpriteDirection();
                }
                TheAnimation.transform.localScale = new Vector3(-TheAnimation.transform.localScale.x, TheAnimation.transform.localScale.y, TheAnimation.transform.localScale.z);
            }

            TheAnimation.GetComponent<CombatAnimation>().action = action;
            TheAnimation.GetComponent<CombatAnimation>().damage = power;
            TheAnimation.GetComponent<CombatAnimation>().target = target;
            TheAnimation.GetComponent<CombatAnimation>().me = me;
            TheAnimation.GetComponent<CombatAnimation>().critical = false;
            TheAnimation.GetComponent<CombatAnimation>().triggerExposed = false;
            TheAnimation.GetComponent<CombatAnimation>().NextTurn = nextTriggered;

            }
            else{
                // The failure path fires Next only when nextTriggered is false, so the turn
                // advances once per use even when several calls fail.
                CombatManager.UpdateOutputs(me.Name + " fails to run!");
                PlaySound("Battle/Battle Menu/Run Fail",target.gameObject);
                if(nextTriggered == false){

                CombatManager.TurnCycle.GetComponent<Animator>().SetTrigger("Next");
                }
            }
            
        }
    }



    
    /// <summary>
    /// Defense-typed melee entries with power 0, target rule Any and CanMiss false. LoadAbilities
    /// has no branch for these three, so reloading a list drops them.
    /// </summary>
    [Serializable]
    public class Dodge : meleeAttack{
        public Dodge(Combatant me)
            : base(me, "Dodge"){
                type = abilityType.Defense;
        }
    }

    [Serializable]
    public class Guard : meleeAttack{
        public Guard(Combatant me)
            : base(me, "Guard"){
                    type = abilityType.Defense;
        }
    }

    [Serializable]
    public class Parry : meleeAttack{
        public Parry(Combatant me)
            : base(me, "Parry"){
                type = abilityType.Defense;
        }
    }



    /// <summary>
    /// Basic melee attack: power 60, accuracy 100 and CanMiss true, so checkHit runs. Its
    /// effortCost of 0 matches the fact that execute charges no effort for melee.
    /// </summary>
    [Serializable]
    public class Pounce : meleeAttack{
        public Pounce(Combatant me)
            : base(me, "Pounce"){
                power = 60;
                effortCost = 0;
                accuracy = 100;
                type = abilityType.Bludgeoning;
                targets = targets.OneEnemy;
                description = "Hit one enemy with a bludgeoning pounce.";
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Pounce";
                this.HPStrength = Item.item.EffectStrength.Poor;
        }
    }

    [Serializable]
    public class Bite : meleeAttack{
        public Bite(Combatant me)
            : base(me, "Bite"){
                power = 60;
                effortCost = 0;
                accuracy = 100;
                type = abilityType.Piercing;
                targets = targets.OneEnemy;
                description = "Hit one enemy with a piercing bite.";
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Bite";
                this.HPStrength = Item.item.EffectStrength.Poor;
        }
    }

    [Serializable]
    public class Scratch : meleeAttack{
        public Scratch(Combatant me)
            : base(me, "Scratch"){
                power = 60;
                effortCost = 0;
                accuracy = 100;
                type = abilityType.Slashing;
                targets = targets.OneEnemy;
                description = "Hit one enemy with a slashing scratch.";
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Scratch";
                this.HPStrength = Item.item.EffectStrength.Poor;
        }
    }

    /// <summary>
    /// One-ally heal with CanMiss false, so execute never rolls a hit. Its 10 effort is charged up
    /// front because it is a mewgic.
    /// </summary>
    [Serializable]
    public class HealingLick : mewgic{
        public HealingLick(Combatant me)
            : base(me, "Healing Lick"){
                type = abilityType.Healing;
                power = 3;
                targets = targets.OneAlly;
                effortCost = 10;
                abilityOrbCost = 150;
                description = "Heal one ally with a comforting lick.";
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-Healing Lick";
                this.HPStrength = Item.item.EffectStrength.Poor;
        }
    }

    [Serializable]
    public class HealingLickPlus : mewgic{
        public HealingLickPlus(Combatant me)
            : base(me, "Healing Lick +"){
                type = abilityType.Healing;
                power = 4;
                targets = targets.AllAlly;
                effortCost = 15;
                abilityOrbCost = 150;
                description = "Heal all allies with a comforting lick.";
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-Healing Lick";
                this.HPStrength = Item.item.EffectStrength.Good;
        }
    }

    /// <summary>
    /// Single-ally heal with HPStrength Extreme. StrengthUp uses chance 100, which
    /// applyStatusEffect treats as certain.
    /// </summary>
    [Serializable]
    public class PowerLick : mewgic{
        public PowerLick(Combatant me)
            : base(me, "Power Lick"){
                type = abilityType.Healing;
                power = 4;
                targets = targets.OneAlly;
                effortCost = 15;
                abilityOrbCost = 150;
                description = "Heal all allies with a comforting lick.";
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-Healing Lick";
                this.HPStrength = Item.item.EffectStrength.Extreme;
                this.addedEffectChance = 100;
                AddedEffects.Add(new StatusEffect.StrengthUp(50));
        }
    }

    /// <summary>
    /// The Meow family buffs all allies with one status at chance 100, so applyStatusEffect skips
    /// the stat scaling. Each costs 6 effort and 150 orbs.
    /// </summary>
    [Serializable]
    public class WarMeow : mewgic{
        public WarMeow(Combatant me)
            : base(me, "War Meow"){
                type = abilityType.Status;
                power = 0;
                effortCost = 6;
                abilityOrbCost = 150;
                addedEffectChance = 100;
                AddedEffects.Add(new StatusEffect.StrengthUp(50));
                targets = targets.AllAlly;
                description = "Boosts all allies' Strength for a while.";
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-War Meow";
        }
    }

    /// <summary>
    /// Same shape as War Meow, but FinesseUp is built with 10 instead of the 50 the other meows
    /// pass.
    /// </summary>
    [Serializable]
    public class TacticalMeow : mewgic{
        public TacticalMeow(Combatant me)
            : base(me, "Tactical Meow"){
                type = abilityType.Status;
                power = 0;
                effortCost = 6;
                addedEffectChance = 100;
                abilityOrbCost = 150;
                AddedEffects.Add(new StatusEffect.FinesseUp(10));
                targets = targets.AllAlly;
                description = "Boosts all allies' Finesse for a while.";
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-Tactical Meow";
        }
    }

    [Serializable]
    public class ImpatientMeow : mewgic{
        public ImpatientMeow(Combatant me)
            : base(me, "Impatient Meow"){
                type = abilityType.Status;
                power = 0;
                effortCost = 6;
                abilityOrbCost = 150;
                addedEffectChance = 100;
                AddedEffects.Add(new StatusEffect.SpeedUp(50));
                targets = targets.AllAlly;
                description = "Boosts all allies' Speed for a while.";
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-Impatient Meow";
        }
    }

    [Serializable]
    public class CautiousMeow : mewgic{
        public CautiousMeow(Combatant me)
            : base(me, "Cautious Meow"){
                type = abilityType.Status;
                power = 0;
                effortCost = 6;
                abilityOrbCost = 150;
                addedEffectChance = 100;
                AddedEffects.Add(new StatusEffect.DefenseUp(50));
                targets = targets.AllAlly;
                description = "Boosts all allies' Defense for a while.";
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-Cautious Meow";
        }
    }

    [Serializable]
    public class SultryMeow : mewgic{
        public SultryMeow(Combatant me)
            : base(me, "Sultry Meow"){
                type = abilityType.Status;
                power = 0;
                effortCost = 6;
                abilityOrbCost = 150;
                addedEffectChance = 100;
                AddedEffects.Add(new StatusEffect.CharmUp(50));
                targets = targets.AllAlly;
                description = "Boosts all allies' Charm for a while.";
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-Sultry Meow";
        }
    }

    [Serializable]
    public class BraveMeow : mewgic{
        public BraveMeow(Combatant me)
            : base(me, "Brave Meow"){
                type = abilityType.Status;
                power = 0;
                effortCost = 6;
                addedEffectChance = 100;
                abilityOrbCost = 150;
                AddedEffects.Add(new StatusEffect.CourageUp(50));
                targets = targets.AllAlly;
                description = "Boosts all allies' Courage for a while.";
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-Brave Meow";
        }
    }

    /// <summary>
    /// Power 99999 with CanMiss false: execute never rolls the hit, and it costs 1 effort.
    /// </summary>
    [Serializable]
    public class Obliterate : mewgic{
        public Obliterate(Combatant me)
            : base(me, "Obliterate"){
                power = 99999;
                effortCost = 1;
                accuracy = 100;
                type = abilityType.Damage;
                targets = targets.OneEnemy;
                description = "Obliterates one enemy. Testing purposes only.";
                stat = governingStat.Strength;
                CanMiss = false;
                HPStrength = Item.item.EffectStrength.Extreme;
        }
    }

    /// <summary>
    /// Although accuracy is 80, CanMiss is false, so checkHit never runs and accuracy is unused.
    /// Only the Sleep roll at chance 80 can fail, after scaling and clamping to 20..95.
    /// </summary>
    [Serializable]
    public class Sleepysong : mewgic{
        public Sleepysong(Combatant me)
            : base(me, "Sleepysong"){
                power = 0;
                effortCost = 8;
                accuracy = 80;
                type = abilityType.Status;
                addedEffectChance = 80;
                abilityOrbCost = 150;
                targets = targets.OneEnemy;
                AddedEffects.Add(new StatusEffect.Sleep());
                description = "Ease an enemy into sleep with an ancient cat lullaby.";
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-SleepySong";
                this.KeepSpriteDirection = true;
        }
    }

    /// <summary>
    /// Low-power damage that can miss (accuracy 80), with a scaled 80 chance of Distracted on a
    /// hit.
    /// </summary>
    [Serializable]
    public class GrossLick : mewgic{
        public GrossLick(Combatant me)
            : base(me, "Gross Lick"){
                power = 20;
                effortCost = 12;
                accuracy = 80;
                type = abilityType.Damage;
                addedEffectChance = 80;
                AddedEffects.Add(new StatusEffect.Distracted());
                abilityOrbCost = 150;
                targets = targets.OneEnemy;
                description = "Distract an enemy with your sloppy saliva.";
                stat = governingStat.Charm;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Gross Lick";
                this.HPStrength = Item.item.EffectStrength.Poor;
        }
    }

    [Serializable]
    public class PoisonNick : mewgic{
        public PoisonNick(Combatant me)
            : base(me, "Poison Nick"){
                power = 10;
                effortCost = 10;
                accuracy = 100;
                type = abilityType.Damage;
                addedEffectChance = 80;
                AddedEffects.Add(new StatusEffect.Poison());
                abilityOrbCost = 150;
                targets = targets.OneEnemy;
                description = "Poison an enemy with a small nick.";
                stat = governingStat.Charm;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Poison Nick";
                this.HPStrength = Item.item.EffectStrength.Poor;
        }
    }

    [Serializable]
    public class Enslashen : mewgic{
        public Enslashen(Combatant me)
            : base(me, "Enslashen"){
                power = 60;
                effortCost = 10;
                accuracy = 100;
                type = abilityType.Slashing;
                abilityOrbCost = 150;
                targets = targets.AllEnemy;
                description = "Damage all enemies with a multi-target scratch attack.";
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Enslashen";
                this.HPStrength = Item.item.EffectStrength.Good;
        }
    }

    /// <summary>
    /// Very low power (2) traded for an 80 base chance of Bleeding and HPStrength High.
    /// </summary>
    [Serializable]
    public class Lacerate : mewgic{
        public Lacerate(Combatant me)
            : base(me, "Lacerate"){
                power = 2;
                effortCost = 15;
                accuracy = 95;
                type = abilityType.Damage;
                abilityOrbCost = 150;
                targets = targets.OneEnemy;
                addedEffectChance = 80;
                AddedEffects.Add(new StatusEffect.Bleeding());
                description = "High chance of inflicting Bleed upon one enemy.";
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Lacerate";
                this.HPStrength = Item.item.EffectStrength.High;
        }
    }

    /// <summary>
    /// Stronger counterpart of Lacerate; its orb cost of 1500 is what getCost reports.
    /// </summary>
    [Serializable]
    public class LaceratingPoke : mewgic{
        public LaceratingPoke(Combatant me)
            : base(me, "Lacerating Poke"){
                power = 50;
                effortCost = 12;
                accuracy = 95;
                type = abilityType.Damage;
                abilityOrbCost = 1500;
                targets = targets.OneEnemy;
                addedEffectChance = 80;
                AddedEffects.Add(new StatusEffect.Bleeding());
                description = "High chance of inflicting Bleed upon one enemy.";
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Lacerating Poke";
                this.HPStrength = Item.item.EffectStrength.Good;
        }
    }

    [Serializable]
    public class Envenomate : mewgic{
        public Envenomate(Combatant me)
            : base(me, "Envenomate"){
                power = 10;
                effortCost = 12;
                accuracy = 95;
                type = abilityType.Damage;
                abilityOrbCost = 150;
                targets = targets.OneEnemy;
                addedEffectChance = 80;
                AddedEffects.Add(new StatusEffect.Poison());
                description = "High chance of Poisoning one enemy.";
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Envenomate";
                this.HPStrength = Item.item.EffectStrength.Poor;
        }
    }

    /// <summary>
    /// Damage with CanMiss false, so execute applies it to every target that is not downed without
    /// a roll.
    /// </summary>
    [Serializable]
    public class PrecisionStrike : mewgic{
        public PrecisionStrike(Combatant me)
            : base(me, "Precision Strike"){
                CanMiss = false;
                accuracy = 100;
                effortCost = 8;
                power = 30;
                type = abilityType.Damage;
                addedEffectChance = 0;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                description = "Using a cat's heightened senses, this precise attack is guaranteed to hit.";
                targetAnimation = "CombatAnimation-Precision Strike";
                this.HPStrength = Item.item.EffectStrength.Poor;
        }
    }

    [Serializable]
    public class SavageSlash : mewgic{
        public SavageSlash(Combatant me)
            : base(me, "Savage Slash"){
                CanMiss = true;
                accuracy = 100;
                effortCost = 7;
                power = 250;
                type = abilityType.Slashing;
                addedEffectChance = 0;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                description = "Need something a little more powerful than a regular slash?";
                targetAnimation = "CombatAnimation-Savage Slash";
                this.HPStrength = Item.item.EffectStrength.High;
        }
    }

    [Serializable]
    public class SinkTeeth : mewgic{
        public SinkTeeth(Combatant me)
            : base(me, "Sink Teeth"){
                CanMiss = true;
                accuracy = 100;
                effortCost = 7;
                power = 90;
                type = abilityType.Piercing;
                addedEffectChance = 0;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                description = "Get your teeth deep in your enemies for stinging piercing damage.";
                targetAnimation = "CombatAnimation-Sink Teeth";
                this.HPStrength = Item.item.EffectStrength.High;
        }
    }

    [Serializable]
    public class BodySmash : mewgic{
        public BodySmash(Combatant me)
            : base(me, "Body Smash"){
                CanMiss = true;
                accuracy = 100;
                effortCost = 5;
                power = 500;
                type = abilityType.Bludgeoning;
                addedEffectChance = 0;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                description = "Smash the enemy good with your catly might!";
                targetAnimation = "CombatAnimation-Body Smash";
                this.HPStrength = Item.item.EffectStrength.High;
        }
    }    

    [Serializable]
    public class GroupPound : mewgic{
        public GroupPound(Combatant me)
            : base(me, "Group Pound"){
                CanMiss = true;
                accuracy = 100;
                effortCost = 7;
                power = 35;
                type = abilityType.Bludgeoning;
                addedEffectChance = 0;
                targets = targets.AllEnemy;
                stat = governingStat.Strength;
                description = "Deliver a strong, bludgeoning pounding to all enemies!";
                targetAnimation = "CombatAnimation-Group Pound";
                this.HPStrength = Item.item.EffectStrength.Good;
        }
    }


    [Serializable]
    public class FangFlash : mewgic{
        public FangFlash(Combatant me)
            : base(me, "Fang Flash"){
                CanMiss = true;
                accuracy = 85;
                effortCost = 10;
                power = 20;
                type = abilityType.Piercing;
                addedEffectChance = 0;
                targets = targets.AllEnemy;
                stat = governingStat.Strength;
                description = "Give all enemies a tour of your piercing teeth!";
                targetAnimation = "CombatAnimation-Fang Flash";
                this.HPStrength = Item.item.EffectStrength.Good;
        }
    }

    /// <summary>
    /// Clears Sleep, Poison, Bleeding and Distracted. RemovedEffects has no Down entry, so execute
    /// skips a downed ally.
    /// </summary>
    [Serializable]
    public class SelfCare : mewgic{
        public SelfCare(Combatant me)
            : base(me, "Self Care"){
                CanMiss = false;
                accuracy = 100;
                effortCost = 9;
                power = 20;
                type = abilityType.Healing;
                addedEffectChance = 100;
                RemovedEffects.Add(new StatusEffect.Sleep());
                RemovedEffects.Add(new StatusEffect.Poison());
                RemovedEffects.Add(new StatusEffect.Bleeding());
                RemovedEffects.Add(new StatusEffect.Distracted());
                targets = targets.OneAlly;
                stat = governingStat.Charm;
                description = "Take care of yourself. Heals Sleep, Poison, Bleeding, and Distracted — plus a little HP!";
                targetAnimation = "CombatAnimation-Self Care";
                this.KeepSpriteDirection = true;
                this.HPStrength = Item.item.EffectStrength.Poor;
        }
    }

    /// <summary>
    /// Adds all six stat-up statuses to one ally at chance 100, so each is certain unless the ally
    /// is immune to it by name.
    /// </summary>
    [Serializable]
    public class Inspire : mewgic{
        public Inspire(Combatant me)
            : base(me, "Inspire"){
                CanMiss = false;
                accuracy = 100;
                effortCost = 9;
                power = 0;
                type = abilityType.Status;
                addedEffectChance = 100;
                AddedEffects.Add(new StatusEffect.StrengthUp(50));
                AddedEffects.Add(new StatusEffect.DefenseUp(50));
                AddedEffects.Add(new StatusEffect.SpeedUp(50));
                AddedEffects.Add(new StatusEffect.FinesseUp(50));
                AddedEffects.Add(new StatusEffect.CharmUp(50));
                AddedEffects.Add(new StatusEffect.CourageUp(50));
                targets = targets.OneAlly;
                stat = governingStat.Charm;
                description = "Has there ever been a feline as fine as you? Give a quick boost to all stats of yourself or an ally.";
                targetAnimation = "CombatAnimation-Inspire";
                this.KeepSpriteDirection = true;
        }
    }

    /// <summary>
    /// Can miss (accuracy 90). A hit carries six stat-down statuses at a base chance of 90, which
    /// applyStatusEffect scales and caps at 95.
    /// </summary>
    [Serializable]
    public class DevastatingMockery : mewgic{
        public DevastatingMockery(Combatant me)
            : base(me, "Devastating Mockery"){
                CanMiss = true;
                accuracy = 90;
                effortCost = 9;
                power = 250;
                type = abilityType.Damage;
                addedEffectChance = 90;
                AddedEffects.Add(new StatusEffect.StrengthDown(50));
                AddedEffects.Add(new StatusEffect.DefenseDown(50));
                AddedEffects.Add(new StatusEffect.SpeedDown(50));
                AddedEffects.Add(new StatusEffect.FinesseDown(50));
                AddedEffects.Add(new StatusEffect.CharmDown(50));
                AddedEffects.Add(new StatusEffect.CourageDown(50));
                targets = targets.OneEnemy;
                stat = governingStat.Charm;
                description = "You're known throughout the land for your (literally) biting wit. Devastate your enemy with your words, reduce all their stats, and do a little damage on top.";
                targetAnimation = "CombatAnimation-Devastating Mockery";
                this.KeepSpriteDirection = true;
                this.HPStrength = Item.item.EffectStrength.Good;
        }
    }

    /// <summary>
    /// RemovedEffects holds Down and item is empty, so execute's downed-target branch applies this
    /// ability. That makes it the non-item way to act on a downed ally.
    /// </summary>
    [Serializable]
    public class RenewingGroom : mewgic{
        public RenewingGroom(Combatant me)
            : base(me, "Renewing Groom"){
                CanMiss = false;
                accuracy = 100;
                effortCost = 10;
                power = 20;
                type = abilityType.StatusHeal;
                addedEffectChance = 100;
                RemovedEffects.Add(new StatusEffect.Down());
                targets = targets.OneAlly;
                stat = governingStat.Charm;
                description = "With your caring grooming, one ally returns to the fray.";
                targetAnimation = "CombatAnimation-Renewing Groom";
                this.HPStrength = Item.item.EffectStrength.Good;
        }
    }

    /// <summary>
    /// Power 0 but CanMiss true, so the hit is rolled before the 60 base chance of Distracted.
    /// </summary>
    [Serializable]
    public class CreepyFace : mewgic{
        public CreepyFace(Combatant me)
            : base(me, "CreepyFace"){
                CanMiss = true;
                accuracy = 100;
                effortCost = 12;
                power = 0;
                type = abilityType.Status;
                addedEffectChance = 60;
                AddedEffects.Add(new StatusEffect.Distracted());
                targets = targets.OneEnemy;
                stat = governingStat.Charm;
                description = "With cuteness comes incredible potential for creepiness. You may even distract an enemy from attacking!";
                targetAnimation = "CombatAnimation-CreepyFace";
        }
    }

    [Serializable]
    public class OmNomNom : mewgic{
        public OmNomNom(Combatant me)
            : base(me, "Om Nom Nom"){
                CanMiss = true;
                accuracy = 100;
                effortCost = 1;
                power = 10;
                type = abilityType.Damage;
                addedEffectChance = 0;
                targets = targets.AllEnemy;
                stat = governingStat.Charm;
                description = "Go on, give each enemy a little nibble!";
                targetAnimation = "CombatAnimation-Om Nom Nom";
        }
    }

    /// <summary>
    /// High-power Charm attack (400) with a 50 base chance of CharmDown(25).
    /// </summary>
    [Serializable]
    public class Swat : mewgic{
        public Swat(Combatant me)
            : base(me, "Swat"){
                CanMiss = true;
                accuracy = 100;
                effortCost = 5;
                power = 400;
                type = abilityType.Damage;
                addedEffectChance = 50;
                AddedEffects.Add(new StatusEffect.CharmDown(25));
                targets = targets.OneEnemy;
                stat = governingStat.Charm;
                description = "Take that paw. Now, slowly, walk up to the enemy, stare it in the eye, and swat it. Do some damage, and lower their Charm.";
                targetAnimation = "CombatAnimation-Swat";
                this.HPStrength = Item.item.EffectStrength.Good;
        }
    }

    [Serializable]
    public class Bat : mewgic{
        public Bat(Combatant me)
            : base(me, "Bat"){
                CanMiss = true;
                accuracy = 100;
                effortCost = 5;
                power = 100;
                type = abilityType.Damage;
                addedEffectChance = 50;
                AddedEffects.Add(new StatusEffect.StrengthDown(25));
                targets = targets.OneEnemy;
                stat = governingStat.Charm;
                description = "The enemy may not resemble a dangly, but all things can be batted. Also lowers their Strength.";
                targetAnimation = "CombatAnimation-Bat";
                this.HPStrength = Item.item.EffectStrength.Good;
        }
    }

    [Serializable]
    public class NotwithstandingClaws : mewgic{
        public NotwithstandingClaws(Combatant me)
            : base(me, "Notwithstanding Claws"){
                CanMiss = true;
                accuracy = 100;
                effortCost = 5;
                power = 10;
                type = abilityType.Damage;
                addedEffectChance = 50;
                AddedEffects.Add(new StatusEffect.DefenseDown(25));
                AddedEffects.Add(new StatusEffect.CourageDown(25));
                targets = targets.OneEnemy;
                stat = governingStat.Charm;
                description = "The rules don't apply to cats! Damage and enemy, and reduce their Defense and Courage while you're at it. You're unstoppable!";
                targetAnimation = "CombatAnimation-Notwithstanding Claws";
                this.HPStrength = Item.item.EffectStrength.High;
        }
    }

    /// <summary>
    /// No description is assigned, so description stays null. The same holds for the other
    /// enemy-side attacks below that omit it.
    /// </summary>
    [Serializable]
    public class Peck : meleeAttack{
        public Peck(Combatant me)
            : base(me, "Peck"){
                power = 80;
                effortCost = 0;
                accuracy = 100;
                type = abilityType.Piercing;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Peck";
        }
    }

    [Serializable]
    public class ToothyNip : meleeAttack{
        public ToothyNip(Combatant me)
            : base(me, "Toothy Nip"){
                power = 80;
                effortCost = 0;
                accuracy = 100;
                type = abilityType.Piercing;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Toothy Nip";

                this.KeepSpriteDirection = true;
        }
    }

    [Serializable]
    public class Charge : meleeAttack{
        public Charge(Combatant me)
            : base(me, "Charge"){
                power = 120;
                effortCost = 0;
                accuracy = 100;
                type = abilityType.Bludgeoning;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Charge";
        }
    }

    [Serializable]
    public class Swipe : meleeAttack{
        public Swipe(Combatant me)
            : base(me, "Swipe"){
                power = 80;
                effortCost = 0;
                accuracy = 100;
                type = abilityType.Slashing;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Swipe";
        }
    }

    /// <summary>
    /// A melee attack with effortCost 1 that execute does not charge. It carries a 50 base chance
    /// of Bleeding.
    /// </summary>
    [Serializable]
    public class BeakDive : meleeAttack{
        public BeakDive(Combatant me)
            : base(me, "Beak Dive"){
                power = 100;
                effortCost = 1;
                accuracy = 100;
                type = abilityType.Piercing;
                targets = targets.OneEnemy;
                AddedEffects.Add(new StatusEffect.Bleeding());
                addedEffectChance = 50;
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Beak Dive";
        }
    }

    [Serializable]
    public class Swoop : meleeAttack{
        public Swoop(Combatant me)
            : base(me, "Swoop"){
                power = 120;
                effortCost = 1;
                accuracy = 100;
                type = abilityType.Piercing;
                targets = targets.AllEnemy;
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Swoop";
        }
    }


    /// <summary>
    /// All-ally StrengthUp at chance 100 for 1 effort, mirroring War Meow at lower cost.
    /// </summary>
    [Serializable]
    public class BarkingOrders : mewgic{
        public BarkingOrders(Combatant me)
            : base(me, "Barking Orders"){
                power = 0;
                effortCost = 1;
                accuracy = 100;
                type = abilityType.Status;
                targets = targets.AllAlly;
                AddedEffects.Add(new StatusEffect.StrengthUp(50));
                addedEffectChance = 100;
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-Barking Orders";
                this.KeepSpriteDirection = true;
        }
    }

     [Serializable]
    public class Roadkiller : meleeAttack{
        public Roadkiller(Combatant me)
            : base(me, "Roadkiller"){
                power = 120;
                effortCost = 1;
                accuracy = 100;
                type = abilityType.Bludgeoning;
                targets = targets.AllEnemy;
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Roadkiller";
        }
    }

     /// <summary>
     /// Typed Piercing but targeting Self with power 0 and CanMiss false. FinesseUp at chance 100
     /// is certain.
     /// </summary>
     [Serializable]
    public class DousePaws : mewgic{
        public DousePaws(Combatant me)
            : base(me, "Douse Paws"){
                power = 0;
                effortCost = 1;
                accuracy = 100;
                type = abilityType.Piercing;
                targets = targets.Self;
                AddedEffects.Add(new StatusEffect.FinesseUp(10));
                addedEffectChance = 100;
                stat = governingStat.Charm;
                targetAnimation = "CombatAnimation-Douse Paws";
                CanMiss = false;
        }
    }

    [Serializable]
    public class TailSmack : mewgic{
        public TailSmack(Combatant me)
            : base(me, "Tail Smack"){
                power = 60;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Bludgeoning;
                targets = targets.OneEnemy;
                AddedEffects.Add(new StatusEffect.SpeedDown(50));
                addedEffectChance = 100;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Tail Smack";
                CanMiss = true;
        }
    }

    [Serializable]
    public class Chomp : mewgic{
        public Chomp(Combatant me)
            : base(me, "Chomp"){
                power = 160;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Bludgeoning;
                targets = targets.OneEnemy;
                AddedEffects.Add(new StatusEffect.Bleeding());
                addedEffectChance = 100;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Chomp";
                CanMiss = true;
        }
    }

    [Serializable]
    public class YapAttack : mewgic{
        public YapAttack(Combatant me)
            : base(me, "Yap Attack"){
                power = 50;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Bludgeoning;
                targets = targets.OneEnemy;
                AddedEffects.Add(new StatusEffect.DefenseDown(50));
                addedEffectChance = 100;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Yap Attack";
                CanMiss = true;
                this.KeepSpriteDirection = true;
        }
    }

    [Serializable]
    public class RendingGnaw : mewgic{
        public RendingGnaw(Combatant me)
            : base(me, "Rending Gnaw"){
                power = 50;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Piercing;
                targets = targets.OneEnemy;
                AddedEffects.Add(new StatusEffect.Bleeding());
                addedEffectChance = 70;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Rending Gnaw";
                CanMiss = true;
        }
    }

    [Serializable]
    public class Slobberball : mewgic{
        public Slobberball(Combatant me)
            : base(me, "Slobberball"){
                power = 50;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Bludgeoning;
                targets = targets.OneEnemy;
                AddedEffects.Add(new StatusEffect.Poison());
                addedEffectChance = 100;
                stat = governingStat.Charm;
                targetAnimation = "CombatAnimation-Slobberball";
                CanMiss = true;
        }
    }

    [Serializable]
    public class MegaSlam : mewgic{
        public MegaSlam(Combatant me)
            : base(me, "Mega Slam"){
                power = 70;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Bludgeoning;
                targets = targets.OneEnemy;
                addedEffectChance = 100;
                stat = governingStat.Strength;;
                targetAnimation = "CombatAnimation-Mega Slam";
                CanMiss = true;
        }
    }

    [Serializable]
    public class Snip : mewgic{
        public Snip(Combatant me)
            : base(me, "Snip"){
                power = 400;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Piercing;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Snip";
                CanMiss = true;
        }
    }

    [Serializable]
    public class Breadcrumb : mewgic{
        public Breadcrumb(Combatant me)
            : base(me, "Breadcrumb"){
                power = 100;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Bludgeoning;
                targets = targets.AllEnemy;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Breadcrumb";
                CanMiss = true;
        }
    }

    [Serializable]
    public class WingImpact : mewgic{
        public WingImpact(Combatant me)
            : base(me, "Wing Impact"){
                power = 500;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Slashing;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Wing Impact";
                CanMiss = true;
        }
    }

    [Serializable]
    public class Regurgitation : mewgic{
        public Regurgitation(Combatant me)
            : base(me, "Regurgitation"){
                power = 80;
                effortCost = 1;
                accuracy = 95;
                type = abilityType.Bludgeoning;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                AddedEffects.Add(new StatusEffect.Poison());
                addedEffectChance = 80;
                targetAnimation = "CombatAnimation-Regurgitation";
                CanMiss = true;
        }
    }

    [Serializable]
    public class Glare : mewgic{
        public Glare(Combatant me)
            : base(me, "Glare"){
                power = 20;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Piercing;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Glare";
                AddedEffects.Add(new StatusEffect.Sleep());
                addedEffectChance = 50;
                CanMiss = true;
        }
    }

    [Serializable]
    public class TalonSlash : mewgic{
        public TalonSlash(Combatant me)
            : base(me, "Talon Slash"){
                power = 70;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Slashing;
                targets = targets.AllEnemy;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Talon Slash";
                CanMiss = true;
        }
    }

    [Serializable]
    public class Crunch : mewgic{
        public Crunch(Combatant me)
            : base(me, "Crunch"){
                power = 45;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Bludgeoning;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Crunch";
                CanMiss = true;
        }
    }
    /// <summary>
    /// Power 5 with two statuses, each at a base chance of 50.
    /// </summary>
    [Serializable]
    public class TheRedDot : mewgic{
        public TheRedDot(Combatant me)
            : base(me, "The Red Dot"){
                power = 5;
                effortCost = 1;
                accuracy = 90;
                type = abilityType.Slashing;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                AddedEffects.Add(new StatusEffect.Distracted());
                AddedEffects.Add(new StatusEffect.SpeedDown(50));
                addedEffectChance = 50;
                targetAnimation = "CombatAnimation-The Red Dot";
                CanMiss = true;
        }
    }
    /// <summary>
    /// Power 0 status attack that still rolls checkHit (CanMiss true, accuracy 80) before its 70
    /// base chance of Distracted.
    /// </summary>
    [Serializable]
    public class GlamourousPose : mewgic{
        public GlamourousPose(Combatant me)
            : base(me, "Glamourous Pose"){
                power = 0;
                effortCost = 6;
                accuracy = 80;
                type = abilityType.Status;
                abilityOrbCost = 50;
                targets = targets.OneEnemy;
                addedEffectChance = 70;
                AddedEffects.Add(new StatusEffect.Distracted());
                stat = governingStat.Charm;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Glamourous Pose";
        }
    }

    [Serializable]
    public class RazorScarf : mewgic{
        public RazorScarf(Combatant me)
            : base(me, "Razor Scarf"){
                power = 100;
                effortCost = 6;
                accuracy = 95;
                type = abilityType.Slashing;
                abilityOrbCost = 50;
                targets = targets.OneEnemy;
                addedEffectChance = 80;
                AddedEffects.Add(new StatusEffect.Bleeding());
                stat = governingStat.Charm;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Razor Scarf";
        }
    }

    [Serializable]
    public class GivePaw : mewgic{
        public GivePaw(Combatant me)
            : base(me, "Give Paw"){
                power = 0;
                effortCost = 6;
                accuracy = 100;
                type = abilityType.Status;
                abilityOrbCost = 50;
                targets = targets.Self;
                addedEffectChance = 100;
                AddedEffects.Add(new StatusEffect.CharmUp(50));
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-Give Paw";
        }
    }

    [Serializable]
    public class ChewToy : mewgic{
        public ChewToy(Combatant me)
            : base(me, "Chew Toy"){
                power = 0;
                effortCost = 6;
                accuracy = 100;
                type = abilityType.Status;
                abilityOrbCost = 50;
                targets = targets.Self;
                addedEffectChance = 100;
                AddedEffects.Add(new StatusEffect.StrengthUp(50));
                stat = governingStat.Strength;
                CanMiss = false;
                targetAnimation = "CombatAnimation-Chew Toy";
        }
    }

    /// <summary>
    /// BALL and the other 50-orb abilities here share that orb cost. KeepSpriteDirection affects
    /// the animation only when it is mirrored.
    /// </summary>
    [Serializable]
    public class BALL : mewgic{
        public BALL(Combatant me)
            : base(me, "BALL"){
                power = 110;
                effortCost = 6;
                accuracy = 95;
                type = abilityType.Bludgeoning;
                abilityOrbCost = 50;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-BALL";
                this.KeepSpriteDirection = true;
        }
    }

    /// <summary>
    /// All-enemy melee with effortCost 6. execute charges no effort for melee, so using it costs
    /// nothing there.
    /// </summary>
    [Serializable]
    public class WALK : meleeAttack{
        public WALK(Combatant me)
            : base(me, "WALK"){
                power = 100;
                effortCost = 6;
                accuracy = 95;
                type = abilityType.Bludgeoning;
                abilityOrbCost = 50;
                targets = targets.AllEnemy;
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-WALK";
        }
    }

     /// <summary>
     /// Shares the display name "Howl" with HowlDefense, so getName cannot tell them apart;
     /// LoadAbilities distinguishes them by type.
     /// </summary>
     [Serializable]
    public class HowlCourage : mewgic{
        public HowlCourage(Combatant me)
            : base(me, "Howl"){
                power = 0;
                effortCost = 6;
                accuracy = 100;
                type = abilityType.Status;
                abilityOrbCost = 50;
                targets = targets.OneAlly;
                addedEffectChance = 100;
                AddedEffects.Add(new StatusEffect.CourageUp(50));
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-HowlC";
                this.KeepSpriteDirection = true;
        }
    }

    [Serializable]
    public class HowlDefense : mewgic{
        public HowlDefense(Combatant me)
            : base(me, "Howl"){
                power = 0;
                effortCost = 6;
                accuracy = 100;
                type = abilityType.Status;
                abilityOrbCost = 50;
                targets = targets.OneAlly;
                addedEffectChance = 100;
                AddedEffects.Add(new StatusEffect.DefenseUp(50));
                stat = governingStat.Charm;
                CanMiss = false;
                targetAnimation = "CombatAnimation-HowlD";
                this.KeepSpriteDirection = true;
        }
    }



    
    /// <summary>
    /// CanMiss is never set and defaults to false, so accuracy 90 is not consulted. The Electric
    /// element overrides mewgic's Normal, and Shocked is applied at chance 100.
    /// </summary>
    [Serializable]
    public class Spark : mewgic{
        public Spark(Combatant me): base(me, "Spark"){
                power = 100;
                effortCost = 10;
                accuracy = 90;
                type = abilityType.Damage;
                addedEffectChance = 100;
                AddedEffects.Add(new StatusEffect.Shocked());
                stat = governingStat.Charm;
                targets = targets.OneEnemy;
                element = element.Electric;
                targetAnimation = "CombatAnimation-Spark";
        }
    }

    /// <summary>
    /// All-enemy Electric damage that never rolls a hit (CanMiss unset). Its Shocked chance of 40
    /// is scaled and clamped.
    /// </summary>
    [Serializable]
    public class LightningWave : mewgic{
        public LightningWave(Combatant me): base(me, "Lightning Wave"){
                power = 70;
                effortCost = 10;
                accuracy = 90;
                type = abilityType.Damage;
                addedEffectChance = 40;
                AddedEffects.Add(new StatusEffect.Shocked());
                stat = governingStat.Charm;
                targets = targets.AllEnemy;
                element = element.Electric;
                targetAnimation = "CombatAnimation-Lightning Wave";
        }
    }

        [Serializable]
    public class ScorchedEarth : mewgic{
        public ScorchedEarth(Combatant me): base(me, "Scorched Earth"){
                power = 300;
                effortCost = 10;
                accuracy = 90;
                type = abilityType.Damage;
                abilityOrbCost = 50;
                stat = governingStat.Charm;
                targets = targets.OneEnemy;
                element = element.Electric;
                targetAnimation = "CombatAnimation-Scorched Earth";
        }
    }

    /// <summary>
    /// CanMiss is unset, so it always hits; no element is set, so mewgic's Normal applies.
    /// </summary>
    [Serializable]
    public class BatterySwing : mewgic{
        public BatterySwing(Combatant me): base(me, "Battery Swing"){
                power = 40;
                effortCost = 10;
                accuracy = 90;
                type = abilityType.Damage;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Battery Swing";
        }
    }

    /// <summary>
    /// Self-target Amped at chance 100. applyStatusEffect also switches on the user's "bolts"
    /// animators.
    /// </summary>
    [Serializable]
    public class AmpedUp : mewgic{
        public AmpedUp(Combatant me): base(me, "Amped Up"){
                power = 100;
                CanMiss = false;
                effortCost = 10;
                type = abilityType.Status;
                stat = governingStat.Charm;
                addedEffectChance = 100;
                targets = targets.Self;
                AddedEffects.Add(new StatusEffect.Amped());
                abilityAnimation = "MewgicGeneric";
                targetAnimation = "CombatAnimation-Amped Up";
        }
    }

    /// <summary>
    /// Self heal with power and BasePower both 25 and no statuses.
    /// </summary>
    [Serializable]
    public class Recharge : mewgic{
        public Recharge(Combatant me): base(me, "Recharge"){
                power = 25;
                BasePower = 25;
                CanMiss = false;
                effortCost = 10;
                type = abilityType.Healing;
                stat = governingStat.Charm;
                targets = targets.Self;
                abilityAnimation = "MewgicGeneric";
                targetAnimation = "CombatAnimation-Recharge";
                KeepSpriteDirection = true;
        }
    }

        [Serializable]
    public class SpikeMissile : mewgic{
        public SpikeMissile(Combatant me): base(me, "Spike Missile"){
                power = 200;
                effortCost = 15;
                accuracy = 90;
                type = abilityType.Damage;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Spike Missile";
        }
    }
    /// <summary>
    /// Consumable heal: power is the item's effect size and item holds the real item name for
    /// lookups, while the ability name stays "Healing Item". CanMiss is false. The final
    /// targetAnimation assignment wins, so it plays CombatAnimation-Item-Ally.
    /// </summary>
    [Serializable]
    public class BasicItemHeal : item{
        public BasicItemHeal(Combatant me, int Power, string ItemName)
            : base(me, "Healing Item"){

                power = Power;
                itemUse = itemUse.Heal;
                targets = targets.OneAlly;
                item = ItemName;
                abilityAnimation ="MewgicGeneric";
                targetAnimation = "";
                this.TheItem = Item.GetItemByName(ItemName);
                CanMiss = false;
                targetAnimation = "CombatAnimation-Item-Ally";
        }
    }

    [Serializable]
    public class BasicItemEffort : item{
        public BasicItemEffort(Combatant me, int Power, string ItemName)
            : base(me, "Effort Item"){

                power = Power;
                itemUse = itemUse.Effort;
                targets = targets.OneAlly;
                item = ItemName;
                abilityAnimation ="MewgicGeneric";
                targetAnimation = "";
                this.TheItem = Item.GetItemByName(ItemName);
                CanMiss = false;
                targetAnimation = "CombatAnimation-Item-Ally";
        }
    }

    /// <summary>
    /// Status item for one ally. AddedEffects is replaced by the list passed in, and chance 100
    /// makes each status certain unless the target is immune to it.
    /// </summary>
    [Serializable]
    public class BasicItemStatus : item{
        public BasicItemStatus(Combatant me, int Power, string ItemName, List<StatusEffect.statusEffect>Effects)
            : base(me, "Status Item"){

                power = Power;
                itemUse = itemUse.Status;
                targets = targets.OneAlly;
                item = ItemName;
                abilityAnimation ="MewgicGeneric";
                targetAnimation = "";
                this.TheItem = Item.GetItemByName(ItemName);
                addedEffectChance = 100;
                AddedEffects = Effects;
                targetAnimation = "CombatAnimation-Item-Ally";
                CanMiss = false;
        }
    }

    /// <summary>
    /// Enemy-targeted version with the enemy item animation; its statuses are also at chance 100.
    /// </summary>
    [Serializable]
    public class BasicItemStatusEnemy : item{
        public BasicItemStatusEnemy(Combatant me, int Power, string ItemName, List<StatusEffect.statusEffect>Effects)
            : base(me, "Status Item"){

                power = Power;
                itemUse = itemUse.StatusEnemy;
                targets = targets.OneEnemy;
                item = ItemName;
                abilityAnimation ="MewgicGeneric";
                targetAnimation = "";
                this.TheItem = Item.GetItemByName(ItemName);
                addedEffectChance = 100;
                AddedEffects = Effects;
                targetAnimation = "CombatAnimation-Item-Enemy";
                CanMiss = false;
        }
    }

    [Serializable]
    public class BasicItemBoost : item{
        public BasicItemBoost(Combatant me, int Power, string ItemName)
            : base(me, "Boosting Item"){

                power = Power;
                itemUse = itemUse.Boost;
                targets = targets.OneAlly;
                item = ItemName;
                abilityAnimation ="MewgicGeneric";
                targetAnimation = "";
                targetAnimation = "CombatAnimation-Item-Ally";
                this.TheItem = Item.GetItemByName(ItemName);
                CanMiss = false;
        }
    }

    [Serializable]
    public class BasicItemDamage : item{
        public BasicItemDamage(Combatant me, int Power, string ItemName)
            : base(me, "Damage Item"){

                power = Power;
                itemUse = itemUse.Damage;
                targets = targets.OneEnemy;
                item = ItemName;
                abilityAnimation ="MewgicGeneric";
                targetAnimation = "";
                targetAnimation = "CombatAnimation-Item-Enemy";
                this.TheItem = Item.GetItemByName(ItemName);
                CanMiss = false;
        }
    }

    /// <summary>
    /// Concrete escape with target rule AllAlly and type None. It is neither mewgic nor
    /// meleeAttack, so execute shows no name word and charges no effort.
    /// </summary>
    [Serializable]
    public class Run : run{
        public Run(Combatant me)
            : base(me, "Run"){
                targets = targets.AllAlly;
                abilityAnimation ="MewgicGeneric";
                targetAnimation = "";
                type = abilityType.None;
                CanMiss = false;
                targetAnimation = "CombatAnimation-Run";
        }
    }

    /// <summary>
    /// Power 0 and CanMiss false, so execute always calls ApplyEffect. Because targetAnimation is
    /// empty, FindDamage still spawns CombatAnimation-Default.
    /// </summary>
    [Serializable]
    public class Nothing : meleeAttack{
        public Nothing(Combatant me)
            : base(me, "Nothing"){
                abilityAnimation ="MewgicGeneric";
                targetAnimation = "";
                type = abilityType.None;
                CanMiss = false;
        }
    }

    /// <summary>
    /// Type None with target rule Any; apart from its own prefab it behaves like Nothing.
    /// </summary>
    [Serializable]
    public class RollForward : meleeAttack{
        public RollForward(Combatant me)
            : base(me, "Roll Forward"){
                abilityAnimation ="MewgicGeneric";
                targetAnimation = "CombatAnimation-Roll Forward";
                type = abilityType.None;
                CanMiss = false;
        }
    }
    /// <summary>
    /// All-enemy bludgeoning with power 1000 and CanMiss false, so every target that is not downed
    /// is affected without a roll.
    /// </summary>
    [Serializable]
    public class Scrape : meleeAttack{
        public Scrape(Combatant me): base(me, "Scrape"){
                abilityAnimation ="MewgicGeneric";
                targetAnimation = "CombatAnimation-Scrape";
                targets = targets.AllEnemy;
                power = 1000;
                type = abilityType.Bludgeoning;
                CanMiss = false;
        }
    }

    /// <summary>
    /// Clears Exposure from one ally. It is the only ability here that sets EXStrength.
    /// </summary>
    [Serializable]
    public class TouchUp : mewgic{
        public TouchUp(Combatant me): base(me, "Touch Up"){
                CanMiss = false;
                accuracy = 100;
                effortCost = 10;
                power = 20;
                type = abilityType.StatusHeal;
                addedEffectChance = 100;
                RemovedEffects.Add(new StatusEffect.Exposure());
                targets = targets.OneAlly;
                stat = governingStat.Charm;
                targetAnimation = "CombatAnimation-Touch Up";
                abilityAnimation ="MewgicGeneric";
                this.HPStrength = Item.item.EffectStrength.Extreme;
                this.EXStrength = Item.item.EffectStrength.Extreme;
        }
    }

    /// <summary>
    /// Power 200 damage that always hits (CanMiss unset) and costs 10 effort.
    /// </summary>
    [Serializable]
    public class Toolbox : mewgic{
        public Toolbox(Combatant me): base(me, "Toolbox"){
                power = 200;
                effortCost = 10;
                accuracy = 90;
                type = abilityType.Damage;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Toolbox";
                abilityAnimation ="MewgicGeneric";
        }
    }

        /// <summary>
        /// Blinded halves hit chance in checkHit whenever the blinded combatant attacks, once per
        /// Blinded entry. Here it lands at a base chance of 90.
        /// </summary>
        [Serializable]
    public class BlindingLight : mewgic{
        public BlindingLight(Combatant me): base(me, "Blinding Light"){
                power = 300;
                effortCost = 10;
                accuracy = 100;
                type = abilityType.Damage;
                targets = targets.OneEnemy;
                stat = governingStat.Charm;
                AddedEffects.Add(new StatusEffect.Blinded());
                addedEffectChance = 90;
                targetAnimation = "CombatAnimation-Blinding Light";
                abilityAnimation = "MewgicGeneric";
        }
    }

    [Serializable]
    public class ExhaustingFumes : mewgic{
        public ExhaustingFumes(Combatant me): base(me, "Exhausting Fumes"){
                power = 300;
                effortCost = 10;
                accuracy = 100;
                type = abilityType.Damage;
                targets = targets.AllEnemy;
                stat = governingStat.Charm;
                AddedEffects.Add(new StatusEffect.Poison());
                addedEffectChance = 100;
                targetAnimation = "CombatAnimation-Exhausting Fumes";
                abilityAnimation = "MewgicGeneric";
        }
    }

    /// <summary>
    /// All-ally CourageUp and DefenseUp, each built with 100 rather than the 50 the meows use.
    /// </summary>
    [Serializable]
    public class SlabWall : mewgic{
        public SlabWall(Combatant me): base(me, "Slab Wall"){
                power = 0;
                effortCost = 10;
                accuracy = 100;
                type = abilityType.Status;
                targets = targets.AllAlly;
                stat = governingStat.Charm;
                addedEffectChance = 100;
                AddedEffects.Add(new StatusEffect.CourageUp(100));
                AddedEffects.Add(new StatusEffect.DefenseUp(100));
                addedEffectChance = 85;
                targetAnimation = "CombatAnimation-Slab Wall";
                abilityAnimation = "MewgicGeneric";
        }
    }

    [Serializable]
    public class Collapse : mewgic{
        public Collapse(Combatant me): base(me, "Collapse"){
                power = 100;
                effortCost = 10;
                accuracy = 100;
                type = abilityType.Damage;
                targets = targets.AllEnemy;
                stat = governingStat.Strength;
                targetAnimation = "CombatAnimation-Collapse";
                abilityAnimation = "MewgicGeneric";
        }
    }

        [Serializable]
    public class Headache : mewgic{
        public Headache(Combatant me): base(me, "Headache"){
                power = 40;
                effortCost = 10;
                accuracy = 100;
                type = abilityType.Damage;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                AddedEffects.Add(new StatusEffect.DefenseDown(50));
                AddedEffects.Add(new StatusEffect.Distracted());
                addedEffectChance = 70;
                targetAnimation = "CombatAnimation-Headache";
                abilityAnimation = "MewgicGeneric";
        }
    }

    [Serializable]
    public class RubbleCannon : mewgic{
        public RubbleCannon(Combatant me): base(me, "Rubble Cannon"){
                power = 20;
                effortCost = 10;
                accuracy = 100;
                type = abilityType.Damage;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                AddedEffects.Add(new StatusEffect.CourageDown(50));
                addedEffectChance = 70;
                targetAnimation = "CombatAnimation-Rubble Cannon";
                abilityAnimation = "MewgicGeneric";
        }
    }

    /// <summary>
    /// All-enemy melee at power 200. Like Hammertime below, its effortCost of 6 is not charged by
    /// execute.
    /// </summary>
    [Serializable]
    public class Stomp : meleeAttack{
        public Stomp(Combatant me)
            : base(me, "Stomp"){
                power = 200;
                effortCost = 6;
                accuracy = 95;
                type = abilityType.Bludgeoning;
                abilityOrbCost = 50;
                targets = targets.AllEnemy;
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Stomp";
        }
    }

    [Serializable]
    public class Hammertime : meleeAttack{
        public Hammertime(Combatant me)
            : base(me, "Hammertime"){
                power = 200;
                effortCost = 6;
                accuracy = 95;
                type = abilityType.Bludgeoning;
                abilityOrbCost = 50;
                targets = targets.OneEnemy;
                stat = governingStat.Strength;
                CanMiss = true;
                targetAnimation = "CombatAnimation-Hammertime";
        }
    }

    /// <summary>
    /// Self heal with power and BasePower 1 and HPStrength Good; effortCost 0 makes ReduceEffort
    /// take nothing.
    /// </summary>
    [Serializable]
    public class EatGarbage : mewgic{
        public EatGarbage(Combatant me)
            : base(me, "Eat Garbage"){
                power = 1;
                BasePower = 1;
                CanMiss = false;
                effortCost = 0;
                type = abilityType.Healing;
                stat = governingStat.Charm;
                targets = targets.Self;
                abilityAnimation = "MewgicGeneric";
                targetAnimation = "CombatAnimation-Eat Garbage";
                KeepSpriteDirection = false;
                HPStrength = Item.item.EffectStrength.Good;
        }
    }

    /// <summary>
    /// Enemy-targeted Charm attack that never misses; power 50 differs from BasePower 25.
    /// </summary>
    [Serializable]
    public class GetTrashed : mewgic{
        public GetTrashed(Combatant me)
            : base(me, "Get Trashed"){
                power = 50;
                BasePower = 25;
                CanMiss = false;
                effortCost = 10;
                type = abilityType.Bludgeoning;
                stat = governingStat.Charm;
                targets = targets.OneEnemy;
                abilityAnimation = "MewgicGeneric";
                targetAnimation = "CombatAnimation-Get Trashed";
                KeepSpriteDirection = true;
        }
    }

    /// <summary>
    /// Contract the concrete bases declare. ability's public execute and getName satisfy it, so
    /// subclasses add nothing to implement it.
    /// </summary>
    public interface IAbility{
        void execute(List<Combatant> targets);
        string getName();
    }

}
