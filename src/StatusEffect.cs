/*
 * Defines the combat status effects as nested classes. An abstract statusEffect holds every
 * tunable field. Seven category bases (Skipping, Buffing, ItemBuff, Damaging, Disabling,
 * Executing, Targeting) set shared defaults in their constructors, and each concrete effect's
 * constructor overrides a few of them. C# runs the base constructor first, so a concrete
 * constructor's assignments win over the category defaults. The objects only carry data:
 * TurnCycle.StatusDisplay reads Name, CanAct, TurnCycle, the percent-change fields and BattleText
 * from the current combatant's active effects, queues those with TurnCycle set, and applies one
 * queued effect's health and effort change per call.
 */
using UnityEngine;
using System.Linq;
using System;
using System.Runtime.CompilerServices;


/// <summary>
/// Has no fields or methods of its own; it only groups the nested effect types, so they are
/// referenced as StatusEffect.Name, for example StatusEffect.Sleep.
/// </summary>
[System.Serializable]
public class StatusEffect {

	[System.Serializable]
	//Abstract class status effects will inherit from
	public abstract class statusEffect{
		/// <summary>
		/// The initializer runs before any constructor body. The category bases then overwrite it,
		/// and the Minus, Down, Decharged and Exposure effects set it false.
		/// </summary>
		public bool Positive = true;
		/// <summary>
		/// TurnCycle.StatusDisplay skips queuing an effect whose Name matches one already queued.
		/// For example, two active Poison entries drain 5 percent once per turn, not 10.
		/// </summary>
		public string Name;
		/// <summary>
		/// Only Lazy sets this (to a new Sleep, with ChangeToEffectChance 50); every other effect
		/// leaves it null.
		/// </summary>
		public StatusEffect.statusEffect ChangeToEffect;
		/// <summary>
		/// Only Amped sets this, to a new Decharged; it is null for all other effects.
		/// </summary>
		public StatusEffect.statusEffect ChangeOnEnd;
		/// <summary>
		/// Only Amped sets this to true.
		/// </summary>
		public bool ChangeIcon;
		public string EffectText; //how it appears on Combat Window
		/// <summary>
		/// TurnCycle.StatusDisplay queues an effect for its per-turn health and effort tick only
		/// when this is true. Skipping and Damaging default it to true, and Buzzed sets it; the
		/// other category bases leave it false.
		/// </summary>
		public bool TurnCycle; //each combatant applies
		public int ChangeToEffectChance; //The Percent Chance that an effect can be turned into another
		public bool RemoveEffectOnChange; //does effect remain after it can be changed
		public int RoundTicker; //how many times left the effect skips rounds. Set to 0 for infinite
		public int FinalRound; //the last round this will show up for, so it can gradually stack, default 0
		public int EffectChance; //the chance the effect will occur
		/// <summary>
		/// TurnCycle applies (int)(value / 100f * MaxHealth). Bleeding's -7 at MaxHealth 200 gives
		/// -14, and Poison's -5 at MaxHealth 90 gives -4.5, which the int cast truncates toward
		/// zero to -4.
		/// </summary>
		public int HealthPercentChange; //The Percent Health Recovered Per Round if any
		/// <summary>
		/// Scaled the same way against MaxEffort. Sleep's 15 at MaxEffort 40 adds 6, and Shocked's
		/// -50 at MaxEffort 40 removes 20.
		/// </summary>
		public int EffortPercentChange; //The Percent Effort Recovered Per Round if any
		public int StopEffortIf; // if effort recovered reaches at this percent, it stops regaining. If this value is negative, then the status is removed when attacked
		public int BuffStrength;//The percent Change on Stats
		public int BuffDefense;
		public int BuffSpeed;
		public int BuffFinesse;
		public int BuffCharm;
		public int BuffCourage;
		public int BuffEffort;
		public int BuffHealth;//percent change for the health points
		/// <summary>
		/// In TurnCycle.StatusDisplay, one active effect with this false is enough to skip the
		/// whole turn once the queued ticks have run. Sleep, Distracted, Afraid and Down have it
		/// false.
		/// </summary>
		public bool CanAct; //should this skip their turn
		public bool CanScratch; //disables a regular attack
		public bool CanBite;
		public bool CanPounce;
		public bool CanDodge;//disables full guard
		public bool CanGuard;//disables guard
		public bool CanParry;//disables parry
		public bool CanMewgic; //can cast Mewgics
		public bool CanMelee; //can use items or weapons in attack
		public bool CanItem; //can use items in inventory
		/// <summary>
		/// Only Enrage fills this, from its constructor argument; it is null otherwise.
		/// </summary>
		public Combatant MustTarget; //Can this combatant ONLY attack one specific target
		/// <summary>
		/// Only Afraid fills this, from its constructor argument; it is null otherwise.
		/// </summary>
		public Combatant NoTarget; //Can this force the combatant to never attack another
		public bool PostBattle; //effect persists after battle
		/// <summary>
		/// TurnCycle passes this string to DisplayDamage when the effect's queued tick runs.
		/// </summary>
		public string BattleText; //what appears on battle log instead
		/// <summary>
		/// Every category base sets this to 1. Shocked raises it to 2 and ElectricShield lowers it
		/// to .5.
		/// </summary>
		public float ElectricBoost;
	}

	[System.Serializable]
	//short turn skipping status effects
	public class Skipping: statusEffect
	{
		/// <summary>
		/// CanAct defaults to false here, so any Skipping effect that should still let the
		/// combatant act (Lazy, Shocked) must set it back to true. TurnCycle is true, so these
		/// effects get ticked.
		/// </summary>
		public Skipping()
		{
			ChangeToEffectChance = 0;
			HealthPercentChange = 0;
			EffortPercentChange = 0;
			RoundTicker = 0;
			StopEffortIf = 0;
			CanAct = false;
			CanScratch = true;
			CanBite = true;
			CanPounce = true;
			CanDodge = true;
			CanGuard = true;
			CanParry = true;
			CanMewgic = true;
			CanMelee = true;
			MustTarget = null;
			NoTarget = null; 
			PostBattle = false;
			TurnCycle = true;
			ElectricBoost = 1;
			Positive = false;
		}
	}

	[System.Serializable]
	//Buffing Status Effects last for two rounds and do not interfere with each other
	public class Buffing: statusEffect
	{
		/// <summary>
		/// TurnCycle is false, so Buffing effects are not queued for per-turn ticks unless a
		/// subclass sets it, as Buzzed does.
		/// </summary>
		public Buffing()
		{
			ChangeToEffectChance = 0;
			HealthPercentChange = 0;
			EffortPercentChange = 0;
			RoundTicker = 0;
			StopEffortIf = 0;
			CanAct = true;
			CanScratch = true;
			CanBite = true;
			CanPounce = true;
			CanDodge = true;
			CanGuard = true;
			CanParry = true;
			CanMewgic = true;
			CanMelee = true;
			MustTarget = null;
			NoTarget = null;
			PostBattle = false;
			TurnCycle = false;
			ElectricBoost = 1;
			Positive = true;
		}
	}

	[System.Serializable]
	//item buff status effects are different so they can increase instead
	public class ItemBuff: statusEffect
	{
		/// <summary>
		/// The defaults are identical to Buffing's; the two bases differ only by type.
		/// </summary>
		public ItemBuff()
		{
			ChangeToEffectChance = 0;
			HealthPercentChange = 0;
			EffortPercentChange = 0;
			RoundTicker = 0;
			StopEffortIf = 0;
			CanAct = true;
			CanScratch = true;
			CanBite = true;
			CanPounce = true;
			CanDodge = true;
			CanGuard = true;
			CanParry = true;
			CanMewgic = true;
			CanMelee = true;
			MustTarget = null;
			NoTarget = null;
			PostBattle = false;
			TurnCycle = false;
			ElectricBoost = 1;
			Positive = true;
		}
	}

	[System.Serializable]
	//Status effects that last until a certain round, many do not interfere with each other
	public class Damaging: statusEffect
	{
		/// <summary>
		/// TurnCycle is true, so Bleeding and Poison get their HealthPercentChange applied each
		/// turn through TurnCycle.
		/// </summary>
		public Damaging()
		{
			ChangeToEffectChance = 0;
			HealthPercentChange = 0;
			EffortPercentChange = 0;
			RoundTicker = 0;
			StopEffortIf = 0;
			CanAct = true;
			CanScratch = true;
			CanBite = true;
			CanPounce = true;
			CanDodge = true;
			CanGuard = true;
			CanParry = true;
			CanMewgic = true;
			CanMelee = true;
			MustTarget = null;
			NoTarget = null;
			PostBattle = false;
			TurnCycle = true;
			ElectricBoost = 1;
			Positive = false;
		}
	}

	[System.Serializable]
	//Status effects that last until a certain round, but interfere with each other
	public class Disabling: statusEffect
	{
		/// <summary>
		/// Disabling, Executing and Targeting assign identical defaults and differ only by type;
		/// the restrictions come from the subclasses.
		/// </summary>
		public Disabling()
		{
			ChangeToEffectChance = 0;
			HealthPercentChange = 0;
			EffortPercentChange = 0;
			RoundTicker = 0;
			StopEffortIf = 0;
			CanAct = true;
			CanScratch = true;
			CanBite = true;
			CanPounce = true;
			CanDodge = true;
			CanGuard = true;
			CanParry = true;
			CanMewgic = true;
			CanMelee = true;
			MustTarget = null;
			NoTarget = null;
			PostBattle = false;
			TurnCycle = false;
			ElectricBoost = 1;
			Positive = false;
		}
	}

	[System.Serializable]
	//Status effects that last until a certain round, but interfere with each other
	public class Executing: statusEffect
	{
		public Executing()
		{
			ChangeToEffectChance = 0;
			HealthPercentChange = 0;
			EffortPercentChange = 0;
			RoundTicker = 0;
			StopEffortIf = 0;
			CanAct = true;
			CanScratch = true;
			CanBite = true;
			CanPounce = true;
			CanDodge = true;
			CanGuard = true;
			CanParry = true;
			CanMewgic = true;
			CanMelee = true;
			MustTarget = null;
			NoTarget = null;
			PostBattle = false;
			TurnCycle = false;
			ElectricBoost = 1;
			Positive = false;
		}
	}

	[System.Serializable]
	//Status effects that last until a certain round, but interfere with each other
	public class Targeting: statusEffect
	{
		public Targeting()
		{
			ChangeToEffectChance = 0;
			HealthPercentChange = 0;
			EffortPercentChange = 0;
			RoundTicker = 0;
			StopEffortIf = 0;
			CanAct = true;
			CanScratch = true;
			CanBite = true;
			CanPounce = true;
			CanDodge = true;
			CanGuard = true;
			CanParry = true;
			CanMewgic = true;
			CanMelee = true;
			MustTarget = null;
			NoTarget = null;
			PostBattle = false;
			TurnCycle = false;
			ElectricBoost = 1;
			Positive = false;
		}
	}

	//Development Statuses

	[System.Serializable]
	public class Down : StatusEffect.Skipping {
		/// <summary>
		/// TurnCycle checks for this type before anything else. If it finds one, it clears the
		/// animator's Status flag and ends the turn immediately, with no ticks and no menu. The
		/// CanAct = false here repeats the Skipping default.
		/// </summary>
		public Down ()
		{
			Name = "Down";
			EffectText = " is down!";
			FinalRound = 0;
			EffectChance = 100;
			CanAct = false;
			PostBattle = false;
			BattleText = "Down!";
		}
	}

	[System.Serializable]
	public class Lazy : StatusEffect.Skipping {
		/// <summary>
		/// CanAct = true overrides the Skipping default. Each Lazy builds its own new Sleep. Sleep
		/// builds no further effect, so construction stops there; if Sleep ever created a Lazy,
		/// constructing either one would recurse without end.
		/// </summary>
		public Lazy ()
		{
			Name = "Lazy";
			ChangeToEffect = new StatusEffect.Sleep();
			EffectText = " is getting sleepy!";
			ChangeToEffectChance = 50;
			EffectChance = 50;
			CanAct = true;
			PostBattle = false;
			BattleText = "Lazy!";
		}
	}


	[System.Serializable]
	public class Sleep : StatusEffect.Skipping {

		/// <summary>
		/// Combines a skipped turn (CanAct false) with a 15 percent effort gain that TurnCycle
		/// applies through its queued tick. The StopEffortIf assignment repeats the default of 0.
		/// </summary>
		public Sleep ()
		{
			Name = "Sleep";
			CanAct = false;
			EffectText = " is snoozin'!";
			FinalRound = 3;
			EffectChance = 100;
			EffortPercentChange = 15;
			StopEffortIf = 0;
			PostBattle = false;
			BattleText = "Snoozin'!";
		}

	}

	[System.Serializable]
	public class Distracted : StatusEffect.Skipping {

		/// <summary>
		/// Like Sleep, it skips the turn, but with EffectChance 50 and no effort change.
		/// </summary>
		public Distracted ()
		{
			Name = "Distracted";
			CanAct = false;
			EffectText = " is distracted!";
			FinalRound = 3;
			EffectChance = 50;
			PostBattle = false;
			BattleText = "Distracted!";
		}

	}

	[System.Serializable]
	public class Shocked : StatusEffect.Skipping {

		/// <summary>
		/// CanAct = true overrides Skipping, so the combatant still acts while losing half its
		/// MaxEffort per tick and carrying ElectricBoost 2.
		/// </summary>
		public Shocked ()
		{
			Name = "Shocked";
			CanAct = true;
			EffectText = " is shocked!";
			FinalRound = 3;
			EffectChance = 50;
			EffortPercentChange = -50;
			StopEffortIf = 0;
			PostBattle = false;
			BattleText = "Shocked!";
			ElectricBoost = 2f;
		}

	}


	[System.Serializable]
	public class Afraid : StatusEffect.Skipping {

		/// <summary>
		/// Stores the given combatant as NoTarget. CanAct is also false, so TurnCycle skips this
		/// combatant's turn while the effect is active.
		/// </summary>
		public Afraid(Combatant me)
		{
			Name = "Afraid";
			CanAct = false;
			EffectText = " is afraid!";
			FinalRound = 3;
			EffectChance = 100;
			NoTarget = me;
			PostBattle = false;
			BattleText = "Afraid!";
		}

	}

	[System.Serializable]
	public class Blinded : StatusEffect.Executing {

		/// <summary>
		/// Changes no stat, flag or percent field beyond the Executing defaults; only its type,
		/// Name, texts, FinalRound and EffectChance distinguish it.
		/// </summary>
		public Blinded ()
		{
			Name = "Blinded";
			CanAct = true;
			EffectText = " is blinded!";
			FinalRound = 3;
			EffectChance = 100;
			PostBattle = false;
			BattleText = "Blinded!";
		}

	}

	[System.Serializable]
	public class Bleeding : StatusEffect.Damaging {
		
		/// <summary>
		/// Lowers Strength and Defense by 15 percent and drains 7 percent of MaxHealth per tick.
		/// The CanMelee = true repeats the base default.
		/// </summary>
		public Bleeding ()
		{
			Name = "Bleeding";
			CanAct = true;
			EffectText = " is bleeding!";
			FinalRound = 3;
			EffectChance = 100;
			BuffStrength = -15;
			BuffDefense = -15;
			HealthPercentChange = -7;
			CanMelee = true;
			PostBattle = false;
			BattleText = "Bleeding!";
		}

	}

	[System.Serializable]
	public class Poison : StatusEffect.Damaging {

		/// <summary>
		/// Drains less per tick than Bleeding (5 percent against 7) but lists FinalRound 5 instead
		/// of 3, and has no stat penalty.
		/// </summary>
		public Poison ()
		{
			Name = "Poison";
			CanAct = true;
			EffectText = " is poisoned!";
			FinalRound = 5;
			EffectChance = 100;
			HealthPercentChange = -5;
			CanMelee = true;
			PostBattle = false;
			BattleText = "Poisoned!";
		}

	}

	[System.Serializable]
	public class Enrage : StatusEffect.Targeting {


		/// <summary>
		/// Stores the given combatant as MustTarget and trades Speed for Strength (+50, -50). The
		/// Targeting base has TurnCycle false, so TurnCycle never queues it.
		/// </summary>
		public Enrage(Combatant me)
		{
			Name = "Enrage";
			CanAct = true;
			EffectText = " is enraged!";
			FinalRound = 3;
			EffectChance = 100;
			MustTarget = me;
			BuffStrength = 50;
			BuffSpeed = -50;
			PostBattle = false;
			BattleText = "RAAAAGE!";
		}
	}
	//Disabling Statuses go here
	[System.Serializable]
	public class Nervous : StatusEffect.Disabling {
		
		/// <summary>
		/// Each Disabling subclass clears one or more Can flags; this one clears only CanMewgic.
		/// </summary>
		public Nervous()
		{
			Name = "Nervous";
			CanAct = true;
			EffectText = " is nervous!";
			FinalRound = 3;
			EffectChance = 100;
			CanMewgic = false;
			PostBattle = false;
			BattleText = "Nervous!";
		}
	}


	[System.Serializable]
	public class ScratchLock : StatusEffect.Disabling {
		
		public ScratchLock()
		{
			Name = "ScratchLock";
			CanAct = true;
			EffectText = " can't Scratch!";
			FinalRound = 3;
			EffectChance = 100;
			CanScratch = false;
			PostBattle = false;
			BattleText = "ScratchLock!";
		}
	}

	[System.Serializable]
	public class BiteLock : StatusEffect.Disabling {
		
		public BiteLock()
		{
			Name = "BiteLock";
			CanAct = true;
			EffectText = " can't Bite!";
			FinalRound = 3;
			EffectChance = 100;
			CanBite = false;
			PostBattle = false;
			BattleText = "Bitelock!";
		}
	}

	[System.Serializable]
	public class PounceLock : StatusEffect.Disabling {
		
		public PounceLock()
		{
			Name = "PounceLock";
			CanAct = true;
			EffectText = " can't Pounce!";
			FinalRound = 3;
			EffectChance = 100;
			CanPounce = false;
			PostBattle = false;
			BattleText = "PounceLock!";
		}
	}

	[System.Serializable]
	public class AttackLock : StatusEffect.Disabling {
		
		/// <summary>
		/// Clears all three attack flags at once, covering what ScratchLock, BiteLock and
		/// PounceLock do separately.
		/// </summary>
		public AttackLock()
		{
			Name = "AttackLock";
			CanAct = true;
			EffectText = " can't Attack!";
			FinalRound = 3;
			EffectChance = 100;
			CanScratch = false;
			CanBite = false;
			CanPounce = false;
			PostBattle = false;
			BattleText = "AttackLock!";
		}
	}

	[System.Serializable]
	public class DodgeLock : StatusEffect.Disabling {
		
		public DodgeLock()
		{
			Name = "DodgeLock";
			CanAct = true;
			EffectText = " can't Dodge!";
			FinalRound = 3;
			EffectChance = 100;
			CanDodge = false;
			PostBattle = false;
			BattleText = "DodgeLock!";
		}
	}

	[System.Serializable]
	public class GuardLock : StatusEffect.Disabling {
		
		public GuardLock()
		{
			Name = "GuardLock";
			CanAct = true;
			EffectText = " can't Guard!";
			FinalRound = 3;
			EffectChance = 100;
			CanGuard = false;
			PostBattle = false;
			BattleText = "GuardLock!";
		}
	}

	[System.Serializable]
	public class ParryLock : StatusEffect.Disabling {
		
		public ParryLock()
		{
			Name = "ParryLock";
			CanAct = true;
			EffectText = " can't Parry!";
			FinalRound = 3;
			EffectChance = 100;
			CanParry = false;
			PostBattle = false;
			BattleText = "ParryLock!";
		}
	}

	[System.Serializable]
	public class DefenseLock : StatusEffect.Disabling {
		
		/// <summary>
		/// Clears CanDodge, CanGuard and CanParry together, matching DodgeLock, GuardLock and
		/// ParryLock combined.
		/// </summary>
		public DefenseLock()
		{
			Name = "DefenseLock";
			CanAct = true;
			EffectText = " can't Defend!";
			FinalRound = 3;
			EffectChance = 100;
			CanDodge = false;
			CanGuard = false;
			CanParry = false;
			PostBattle = false;
			BattleText = "DefenseLock!";
		}
	}
	// Buffing Statuses go here
	[System.Serializable]
	public class StrengthPlus : StatusEffect.ItemBuff {

		/// <summary>
		/// Amount is stored as given in BuffStrength. The same pattern repeats for the Finesse,
		/// Speed, Defense, Charm and Courage variants below.
		/// </summary>
		public StrengthPlus(int Amount)
		{
			Name = "Strength+";
			EffectText = "\'s Strength rises!";
			FinalRound = 3;
			EffectChance = 100;
			BuffStrength = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Strength+ ";
		}
	}
	[System.Serializable]
	public class StrengthMinus : StatusEffect.ItemBuff {

		/// <summary>
		/// The constructor does not negate Amount, so the sign the caller passes is the sign
		/// stored, even though Positive is set false here.
		/// </summary>
		public StrengthMinus(int Amount)
		{
			Name = "Strength-";
			EffectText = "\'s Strength falls!";
			FinalRound = 3;
			EffectChance = 100;
			BuffStrength = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Strength-";
			Positive = false;
		}
	}

	[System.Serializable]
	public class StrengthUp : StatusEffect.Buffing {

		/// <summary>
		/// Sets the same fields as StrengthPlus; only the base class (Buffing rather than ItemBuff)
		/// and the Name differ.
		/// </summary>
		public StrengthUp(int Amount)
		{
			Name = "Strength Up";
			EffectText = "\'s Strength rises!";
			FinalRound = 3;
			EffectChance = 100;
			BuffStrength = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Strength+";
		}
	}

	[System.Serializable]
	public class StrengthDown : StatusEffect.Buffing {

		/// <summary>
		/// As with StrengthMinus, Amount keeps the caller's sign while Positive is false.
		/// </summary>
		public StrengthDown(int Amount)
		{
			Name = "Strength Down";
			EffectText = "\'s Strength falls!";
			FinalRound = 3;
			EffectChance = 100;
			BuffStrength = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Strength-";
			Positive = false;
		}
	}

// Finesse Statuses go here
	[System.Serializable]
	public class FinessePlus : StatusEffect.ItemBuff {

		/// <summary>
		/// Mirrors StrengthPlus on BuffFinesse.
		/// </summary>
		public FinessePlus(int Amount)
		{
			Name = "Finesse+";
			EffectText = "\'s Finesse rises!";
			FinalRound = 3;
			EffectChance = 100;
			BuffFinesse = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Finesse+";
		}
	}
	[System.Serializable]
	public class FinesseMinus : StatusEffect.ItemBuff {

		public FinesseMinus(int Amount)
		{
			Name = "Finesse-";
			EffectText = "\'s Finesse falls!";
			FinalRound = 3;
			EffectChance = 100;
			BuffFinesse = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Finesse-";
			Positive = false;
		}
	}
	[System.Serializable]
	public class FinesseUp : StatusEffect.Buffing {

		public FinesseUp(int Amount)
		{
			Name = "Finesse Up";
			EffectText = "\'s Finesse rises!";
			FinalRound = 3;
			EffectChance = 100;
			BuffFinesse = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Finesse+";
		}
	}

	[System.Serializable]
	public class FinesseDown : StatusEffect.Buffing {

		public FinesseDown(int Amount)
		{
			Name = "Finesse Down";
			EffectText = "\'s Finesse falls!";
			FinalRound = 3;
			EffectChance = 100;
			BuffFinesse = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Finesse-";
			Positive = false;
		}
	}
//Speed buffs go here
	[System.Serializable]
	public class SpeedPlus : StatusEffect.ItemBuff {

		/// <summary>
		/// Mirrors StrengthPlus on BuffSpeed.
		/// </summary>
		public SpeedPlus(int Amount)
		{
			Name = "Speed+";
			EffectText = "\'s Speed rises!";
			FinalRound = 3;
			EffectChance = 100;
			BuffSpeed = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Speed+";
		}
	}
	[System.Serializable]
	public class SpeedMinus : StatusEffect.ItemBuff {

		public SpeedMinus(int Amount)
		{
			Name = "Speed-";
			EffectText = "\'s Speed falls!";
			FinalRound = 3;
			EffectChance = 100;
			BuffSpeed = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Speed-";
			Positive = false;
		}
	}
	[System.Serializable]
	public class SpeedUp : StatusEffect.Buffing {

		public SpeedUp(int Amount)
		{
			Name = "Speed Up";
			EffectText = "\'s Speed rises!";
			FinalRound = 3;
			EffectChance = 100;
			BuffSpeed = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Speed+";
		}
	}

	[System.Serializable]
	public class SpeedDown : StatusEffect.Buffing {

		public SpeedDown(int Amount)
		{
			Name = "Speed Down";
			EffectText = "\'s Speed falls!";
			FinalRound = 3;
			EffectChance = 100;
			BuffSpeed = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Speed-";
			Positive = false;
		}
	}

	// Defense buffs go here
	[System.Serializable]
	public class DefensePlus : StatusEffect.ItemBuff {

		/// <summary>
		/// Mirrors StrengthPlus on BuffDefense.
		/// </summary>
		public DefensePlus(int Amount)
		{
			Name = "Defense+";
			EffectText = "\'s Defense rises!";
			FinalRound = 3;
			EffectChance = 100;
			BuffDefense = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Defense+";
		}
	}
	[System.Serializable]
	public class DefenseMinus : StatusEffect.ItemBuff {

		public DefenseMinus(int Amount)
		{
			Name = "Defense-";
			EffectText = "\'s Defense falls!";
			FinalRound = 3;
			EffectChance = 100;
			BuffDefense = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Defense-";
			Positive = false;
		}
	}
	[System.Serializable]
	public class DefenseUp : StatusEffect.Buffing {

		public DefenseUp(int Amount)
		{
			Name = "Defense Up";
			EffectText = "\'s Defense rises!";
			FinalRound = 3;
			EffectChance = 100;
			BuffDefense = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Defense+";
		}
	}

	[System.Serializable]
	public class DefenseDown : StatusEffect.Buffing {

		public DefenseDown(int Amount)
		{
			Name = "Defense Down";
			EffectText = "\'s Defense falls!";
			FinalRound = 3;
			EffectChance = 100;
			BuffDefense = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Defense-";
			Positive = false;
		}
	}
// Charm buffs go here
	[System.Serializable]
	public class CharmPlus : StatusEffect.ItemBuff {

		/// <summary>
		/// Mirrors StrengthPlus on BuffCharm.
		/// </summary>
		public CharmPlus(int Amount)
		{
			Name = "Charm+";
			EffectText = "\'s Charm rises!";
			FinalRound = 3;
			EffectChance = 100;
			BuffCharm = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Charm+";
		}
	}
	[System.Serializable]
	public class CharmMinus : StatusEffect.ItemBuff {

		public CharmMinus(int Amount)
		{
			Name = "Charm-";
			EffectText = "\'s Charm falls!";
			FinalRound = 3;
			EffectChance = 100;
			BuffCharm = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Charm-";
			Positive = false;
		}
	}
	[System.Serializable]
	public class CharmUp : StatusEffect.Buffing {

		public CharmUp(int Amount)
		{
			Name = "Charm Up";
			EffectText = "\'s Charm rises!";
			FinalRound = 3;
			EffectChance = 100;
			BuffCharm = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Charm+";
		}
	}

	[System.Serializable]
	public class CharmDown : StatusEffect.Buffing {

		public CharmDown(int Amount)
		{
			Name = "Charm Down";
			EffectText = "\'s Charm falls!";
			FinalRound = 3;
			EffectChance = 100;
			BuffCharm = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Charm-";
			Positive = false;
		}
	}


// Courage Buffs here
	[System.Serializable]
	public class CouragePlus : StatusEffect.ItemBuff {

		/// <summary>
		/// Mirrors StrengthPlus on BuffCourage; the following three Courage classes mirror the
		/// Strength Minus, Up and Down pattern.
		/// </summary>
		public CouragePlus(int Amount)
		{
			Name = "Courage+";
			EffectText = "\'s Courage rises!";
			FinalRound = 3;
			EffectChance = 100;
			BuffCourage = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Courage+";
		}
	}
	[System.Serializable]
	public class CourageMinus : StatusEffect.ItemBuff {

		public CourageMinus(int Amount)
		{
			Name = "Courage-";
			EffectText = "\'s Courage falls!";
			FinalRound = 3;
			EffectChance = 100;
			BuffCourage = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Courage-";
			Positive = false;
		}
	}
	[System.Serializable]
	public class CourageUp : StatusEffect.Buffing {

		public CourageUp(int Amount)
		{
			Name = "Courage Up";
			EffectText = "\'s Courage rises!";
			FinalRound = 3;
			EffectChance = 100;
			BuffCourage = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Courage+";
		}
	}

	[System.Serializable]
	public class CourageDown : StatusEffect.Buffing {

		public CourageDown(int Amount)
		{
			Name = "Courage Down";
			EffectText = "\'s Courage falls!";
			FinalRound = 3;
			EffectChance = 100;
			BuffCourage = Amount;
			CanAct = true;
			PostBattle = false;
			BattleText = "Courage-";
			Positive = false;
		}
	}

	[System.Serializable]
	public class Exposure : StatusEffect.Buffing {

		/// <summary>
		/// Sets no stat, percent or restriction field beyond the Buffing defaults; the CanMelee and
		/// CanMewgic assignments repeat them. It has the shortest FinalRound here, 2.
		/// </summary>
		public Exposure()
		{
			Name = "Exposure";
			EffectText = " is exposed!";
			FinalRound = 2;
			EffectChance = 100;
			CanAct = true;
			CanMelee = true;
			CanMewgic = true;
			PostBattle = false;
			BattleText = "EXPOSED!";
			Positive = false;
		}
	}

	[System.Serializable]
	public class Amped : StatusEffect.Buffing {

		/// <summary>
		/// Adds 25 percent Strength and Charm, and builds a Decharged that takes the same 25 back
		/// through ChangeOnEnd. The BuffDefense and BuffCourage zeros repeat the field defaults.
		/// </summary>
		public Amped()
		{
			Name = "Amped";
			EffectText = " is Amped!";
			FinalRound = 4;
			EffectChance = 100;
			BuffStrength = 25;
			BuffCharm = 25;
			BuffDefense = 0;
			BuffCourage = 0;
			CanAct = true;
			PostBattle = false;
			BattleText = "AMPED";
			ChangeOnEnd = new Decharged();
			ChangeIcon = true;
		}
	}

	[System.Serializable]
	public class Decharged : StatusEffect.Buffing {

		/// <summary>
		/// Builds no follow-up effect, so the Amped-to-Decharged chain stops here and constructing
		/// an Amped creates exactly two objects.
		/// </summary>
		public Decharged()
		{
			Name = "Decharged";
			EffectText = " is recovering!";
			FinalRound = 3;
			EffectChance = 100;
			BuffStrength = -25;
			BuffCharm = -25;
			BuffDefense = 0;
			BuffCourage = 0;
			CanAct = true;
			PostBattle = false;
			BattleText = "DECHARGED";
			Positive = false;
		}
	}

	[System.Serializable]
	public class Regen : StatusEffect.Buffing {

		/// <summary>
		/// Its 15 percent HealthPercentChange would heal 15 of 100 MaxHealth per tick. Because
		/// Buffing leaves TurnCycle false, though, TurnCycle.StatusDisplay does not queue it.
		/// </summary>
		public Regen()
		{
			Name = "Regen";
			EffectText = " regens health!";
			FinalRound = 3;
			EffectChance = 100;
			CanAct = true;
			HealthPercentChange = 15;
			PostBattle = false;
			BattleText = "Regen!";
		}
	}

	[System.Serializable]
	public class Buzzed : StatusEffect.Buffing {

		/// <summary>
		/// Sets TurnCycle true, unlike the other Buffing effects, so TurnCycle queues it. Its 50
		/// percent effort gain adds 20 at MaxEffort 40.
		/// </summary>
		public Buzzed()
		{
			Name = "Buzzed";
			EffectText = " is buzzed!";
			FinalRound = 3;
			EffectChance = 100;
			CanAct = true;
			EffortPercentChange = 50;
			PostBattle = false;
			BattleText = "Buzzed!";
			TurnCycle = true;
		}
	}
	[System.Serializable]
	public class ElectricShield : StatusEffect.Buffing {

		/// <summary>
		/// Only ElectricBoost (.5f) differs from the Buffing defaults.
		/// </summary>
		public ElectricShield()
		{
			Name = "Electric Shield";
			EffectText = " is shielded from electricity!";
			EffectChance = 100;
			CanAct = true;
			PostBattle = false;
			ElectricBoost = .5f;
			FinalRound = 3;
		}
	}
}
