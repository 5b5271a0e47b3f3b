/*
 * Debug panel whose Start hooks named buttons to game-state changes: reset, shift every
 * combatant's health by a percentage, grant experience, and add items. Amounts are read from
 * InputField children found by name directly under this object. Item additions go through
 * Item.item.GimmeStuff.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DebugMenu : MonoBehaviour{
    private Dropdown ItemDropdown;
    private Dropdown QuestDropdown;
    public void Reset(){
        CurrentGameState.ResetGame();
    }

    /// <summary>
    /// Changes every combatant's health by Amount percent of its max, truncated toward zero. For
    /// example, MaxHealth 80 with input 33 adds 26, and -50 subtracts 40. Text that isn't a number
    /// makes TryParse set Amount to 0.
    /// </summary>
    public void HealthChange(){
        int Amount = 0;
        foreach (Transform child in transform){
            if(child.name == "HealthToChange"){
                int.TryParse(child.GetComponent<InputField>().text, out Amount);
            }
        }
        foreach(CombatantFull.CatSave character in CurrentGameState.combatants)
        {
            character.Health += (int)((character.MaxHealth/100f)*Amount);
        }
    }

    /// <summary>
    /// Gives every combatant Amount experience through AddExperience; text that can't be parsed
    /// counts as 0.
    /// </summary>
    public void XPChange(){
        int Amount = 0;
        foreach (Transform child in transform){
            if(child.name == "ExperienceToChange"){
                int.TryParse(child.GetComponent<InputField>().text, out Amount);
            }
        }
        foreach(CombatantFull.CatSave character in CurrentGameState.combatants)
        {
            character.AddExperience(Amount, character);
        }
    }

    /// <summary>
    /// Appends one option per inventory entry, so calling it again duplicates them. ItemDropdown
    /// must already be found.
    /// </summary>
    public void PopulateDebugItem()
    {
        foreach(KeyValuePair<Item.item, int> kvp in CurrentGameState.inventory){
            ItemDropdown.options.Add(new Dropdown.OptionData(kvp.Key.Name));
        }
    }

    
    public void AddItem(string name, int count){
        Item.item.GimmeStuff(name, count);
    }
    public void AddItem(int count){
        Item.item.GimmeStuff(count);
    }
    /// <summary>
    /// The item name comes from the SelectedItem label. int.Parse throws a FormatException on count
    /// text that isn't a number.
    /// </summary>
    public void AddItemChange(){
        int Amount = 0;
        string name = GameObject.Find("SelectedItem").GetComponent<Text>().text;
        foreach (Transform child in transform){
            if(child.name == "ItemCountToAdd"){
                Amount = int.Parse(child.GetComponent<InputField>().text);
            }
        }
        AddItem(name, Amount);
    }
    /// <summary>
    /// Sends only a count, through the other GimmeStuff overload.
    /// </summary>
    public void AddItemsChange(){
        int Amount = 0;
        foreach (Transform child in transform){
            if(child.name == "ItemsCountToAdd"){
                Amount = int.Parse(child.GetComponent<InputField>().text);
            }
        }
        AddItem(Amount);
    }
    
    /// <summary>
    /// The dropdowns are looked up before PopulateDebugItem, which needs ItemDropdown.
    /// </summary>
    private void Start() {
        ItemDropdown = GameObject.Find("AddItemDropdown").GetComponent<Dropdown>();
        QuestDropdown = GameObject.Find("Dropdown-Quests").GetComponent<Dropdown>();
        GameObject.Find("Button-Reset").GetComponent<Button>().onClick.AddListener(Reset);
        GameObject.Find("Button-AddItem").GetComponent<Button>().onClick.AddListener(AddItemChange);
        GameObject.Find("Button-AddItems").GetComponent<Button>().onClick.AddListener(AddItemsChange);
        GameObject.Find("Button-HealthChange").GetComponent<Button>().onClick.AddListener(HealthChange);
        GameObject.Find("Button-ExperienceToChange").GetComponent<Button>().onClick.AddListener(XPChange);
        PopulateDebugItem();
    }
}
