/*
 * Plain record of a battle's result: win flag, experience, currency and item names.
 */
using System.Collections.Generic;

public class BattleReward
{
    public bool victory;
	public int experience;
	public int currency;
	public List<string> items = new List<string>();

	public BattleReward(bool Victory, int Experience, int Currency, List<string> Items){
		this.currency = Currency;
		this.experience = Experience;
		this.victory = Victory;
		// Keeps the caller's list reference, so a null argument replaces the empty default with
		// null.
		this.items = Items;
	}
}
