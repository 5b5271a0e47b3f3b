using UnityEngine;
using System.Collections.Generic;
using System.Linq;


/// <summary>
/// Drives the status phase of the current combatant's turn. StatusDisplay is called once per step.
/// The first call ticks and queues effects, and each later call applies one queued effect. The
/// phase ends by showing the menu or passing the turn.
/// </summary>
public class TurnCycle : MonoBehaviour {

	/// <summary>
	/// Must be true when a combatant's phase starts, because only then is the queue left by the
	/// previous combatant cleared.
	/// </summary>
	public bool FirstTimeInCycle;
	public List<StatusEffect.statusEffect> StatusEffects = new List<StatusEffect.statusEffect>();
	bool canAct = true;
	bool Proceed = false;

	public void NextCombatant() {
		CombatManager.CheckCombatEventsEndOfTurn();


	}

	public void StatusDisplay() {


// if this the first round allow check for existing status and sets it up.
		if (FirstTimeInCycle == true) {
			StatusEffects.Clear ();
			FirstTimeInCycle = false;


// apply any turn cycle status ticker like health gain or loss etc
			CombatManager.initiativeTracker.Current.StatusTicker ();

// check for additional status turned from the above statustickers
			CombatManager.initiativeTracker.Current.StatusChange ();

// since that might increase a stat, adjust the status accordingly
			CombatManager.initiativeTracker.Current.StatsRefresh ();

// refresh the health bar accordingly
			CombatManager.healthRefresh ();

// check if the combatant will act at all this turn
			canAct = true;
// if this combatant has active status effects
			if(CombatManager.initiativeTracker.Current.StatusEffects.Any()){
// run through the status effects and checks for anything that would destroy their turn
				foreach(KeyValuePair<StatusEffect.statusEffect, int> status in CombatManager.initiativeTracker.Current.StatusEffects){
				//	first check if they are down
					if (status.Key is StatusEffect.Down){
						// Down wins over everything: the turn passes before any queued tick runs.
						// Any entries already queued and canAct are reset on the next first call.
						GetComponent<Animator>().SetBool("Status", false);
						NextCombatant ();
						return;
					}
				// next that they cannot act
					if (status.Key.CanAct == false){
						canAct = false;
					}
					bool skip = false;
				// finally if they can act, add their status effects to the list of effects to run through
					foreach(StatusEffect.statusEffect strip in StatusEffects){
						// Effects with an equal Name are queued only once.
						if(strip.Name == status.Key.Name){
							skip = true;
							break;
						}
					}
					if(skip == false && status.Key.TurnCycle == true){
						StatusEffects.Add(status.Key);
					}
				}
			} else {
// or if there are no status effect, just make the proceed bool true
				Proceed = true;
			}

// if this combatant has any active status effects
		} else if (StatusEffects.Count>0){
// load run through the status effects and apply the healing or draining if there are any
			StatusEffect.statusEffect temp = StatusEffects.First ();
			int HealthIncrease = 0;
			int EffortIncrease = 0;
			if(temp.HealthPercentChange != 0){
				HealthIncrease += temp.HealthPercentChange;
				}
			if(temp.EffortPercentChange != 0){
				EffortIncrease += temp.EffortPercentChange;
			}
			CombatManager.initiativeTracker.Current.DisplayDamage(CombatManager.initiativeTracker.Current, temp.BattleText);
			if(HealthIncrease != 0){
				// Example: -7 on MaxHealth 150 calls IncreaseHealth(-10), and the display shows 10
				// through Mathf.Abs.
				CombatManager.initiativeTracker.Current.IncreaseHealth((int)(HealthIncrease/100f * CombatManager.initiativeTracker.Current.MaxHealth));
				CombatManager.initiativeTracker.Current.DisplayDamage(CombatManager.initiativeTracker.Current, (int)Mathf.Abs(HealthIncrease/100f * CombatManager.initiativeTracker.Current.MaxHealth));
			}
			if(EffortIncrease != 0){
				CombatManager.initiativeTracker.Current.IncreaseEffort((int)(EffortIncrease/100f * CombatManager.initiativeTracker.Current.MaxEffort));
			}
			// Removes temp, the effect just applied, so the next call moves on to the following
			// one.
			StatusEffects.Remove (StatusEffects.First());
			// A combatant at 0 health or below passes its turn. Proceed is still false on this
			// path, so the menu is not shown and the rest of the queue is dropped at the next
			// first call.
			if (CombatManager.initiativeTracker.Current.Health <= 0){
				GetComponent<Animator>().SetBool("Status", false);
				NextCombatant();
			}

// or if this is not the first time and there are no more status effects. just finish
		} else {
			// Also reached on the call after a first call that queued nothing, because no active
			// effect had TurnCycle set. That first call leaves Proceed false.
			Proceed = true;
		}
// if this combatant can act. then show the menu
			if(Proceed == true && canAct == true){
				Proceed = false;
				GetComponent<Animator>().SetBool("Status",false);
				CombatManager.ShowMenu();
// if this combatant cannot act, essentially skip their turn
			} else if (Proceed == true && canAct == false){
				Proceed = false;
				canAct = true;
				GetComponent<Animator>().SetBool("Status",false);
				NextCombatant();
			}
		}
	
}
