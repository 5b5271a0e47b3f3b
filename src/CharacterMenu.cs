/*
 * Drives a character screen. characterChanger picks a combatant from CurrentGameState.combatants
 * by name, stores it in currentPlayer, and repaints the ability lists, equipment slots and stat
 * labels, finding each scene object by name. Buttons spawned for abilities and items route back
 * through SelectAbility and SelectEquip. Those methods read the clicked object from the event
 * system's current selection and match its name against ability or item names, so a spawned
 * object's name must equal that name. Start shows one character and wires the toggles and slot
 * buttons. EquipStatsBoost recomputes the equipment totals that characterChanger only prints, so
 * it has to run first for those labels to be current.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharacterMenu : MonoBehaviour{
    public string selectedCharacter;
    /// <summary>
    /// Character currently on screen. Every populate and display method reads it, so
    /// characterChanger must set it before they run.
    /// </summary>
    public CombatantFull.CatSave currentPlayer;
    /// <summary>
    /// Ability shown in the detail panel. It is set by SelectAbility, or to the first owned ability
    /// when the lists are rebuilt, and PurchaseAbility buys it.
    /// </summary>
    public Ability.ability selectedAbility;
    public Item.item selectedEquip;
    /// <summary>
    /// Slot last chosen by OpenEquipment: Headwear, Collar, Slot1, Slot2 or Slot3. A click from any
    /// other button leaves it unchanged.
    /// </summary>
    public string selectedEquipment;

    /// <summary>
    /// Resets every slot label to None and locks slots 2 and 3 before filling anything in, so
    /// nothing from the previously shown character survives a switch.
    /// </summary>
    public void populateCurrent(){
        GameObject.Find("Text-Slot1E").GetComponent<Text>().text = "None";
        GameObject.Find("Text-Slot2E").GetComponent<Text>().text = "None";
        GameObject.Find("Text-Slot3E").GetComponent<Text>().text = "None";
        GameObject.Find("Text-CollarE").GetComponent<Text>().text = "None";
        GameObject.Find("Text-HeadwearE").GetComponent<Text>().text = "None";
        GameObject.Find("Button-Slot2").GetComponent<Button>().interactable = false;
        GameObject.Find("Button-Slot3").GetComponent<Button>().interactable = false;
        if(currentPlayer.EquippedHeadwear != null)
        {
            GameObject.Find("Text-HeadwearE").GetComponent<Text>().text = currentPlayer.EquippedHeadwear.Name;
        }
        if(currentPlayer.EquippedCollar != null)
        {
            // Slot 1 opens whenever a collar is worn. Slot 2 needs a charm array longer than 1 and
            // slot 3 one longer than 2; for example, a collar with charm.Length 2 unlocks slots 1
            // and 2 only.
            GameObject.Find("Button-Slot1").GetComponent<Button>().interactable = true;
            GameObject.Find("Text-CollarE").GetComponent<Text>().text = currentPlayer.EquippedCollar.Name;
            if(currentPlayer.EquippedCollar.Slot1 != null)
            {
                GameObject.Find("Text-Slot1E").GetComponent<Text>().text = currentPlayer.EquippedCollar.Slot1.Name;
            }
            if(currentPlayer.EquippedCollar.charm.Length > 1){
                GameObject.Find("Button-Slot2").GetComponent<Button>().interactable = true;
                if(currentPlayer.EquippedCollar.Slot2 != null)
                {
                    GameObject.Find("Text-Slot2E").GetComponent<Text>().text = currentPlayer.EquippedCollar.Slot2.Name;
                }
                if(currentPlayer.EquippedCollar.charm.Length > 2){
                    GameObject.Find("Button-Slot3").GetComponent<Button>().interactable = true;
                    if(currentPlayer.EquippedCollar.Slot3 != null)
                    {
                        GameObject.Find("Text-Slot3E").GetComponent<Text>().text = currentPlayer.EquippedCollar.Slot3.Name;
                    }
                }    
            }
        }
        else
        {
            // With no collar, slot 1 is locked too, so no charm slot can be opened.
            GameObject.Find("Button-Slot1").GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Rebuilds both scroll lists from scratch. It removes the old entries, then spawns one button
    /// per owned ability into Content-Abilities and one per learnable ability into Content-Learn.
    /// It does nothing unless an object named CharacterAbility exists in the scene.
    /// </summary>
    public void populateAbilities(){
        Debug.Log("Populating abilities");
        if(GameObject.Find("CharacterAbility") != null){
            // Destroy only takes effect at the end of the frame, so it is fine to iterate the
            // children while destroying them.
            foreach(Transform ScrollAbility in GameObject.Find("Content-Abilities").transform)
            {
                Destroy(ScrollAbility.gameObject);
            }
            foreach(Transform ScrollAbility in GameObject.Find("Content-Learn").transform)
            {
                Destroy(ScrollAbility.gameObject);
            }
            // first starts at 0 and grows by 40 per owned button, so it only marks whether a
            // button has been placed yet. This means only the first owned ability is
            // auto-selected.
            int first = 0;
            currentPlayer.RefreshAbilities();
            foreach(Ability.ability ability in currentPlayer.Abilities)
            {
                GameObject CharacterAbility = (GameObject)Instantiate(Resources.Load("UI Prefabs/Button-AbilityInScroll"));
                 //needs to be parent of where the ability menu will be.
                CharacterAbility.transform.SetParent(GameObject.Find("Content-Abilities").transform, false);
                // The button's name is the ability name, which SelectAbility matches on later.
                CharacterAbility.name = ability.name;
                CharacterAbility.GetComponent<Button>().onClick.AddListener(SelectAbility);
                foreach (Transform child in CharacterAbility.transform)
                {
                    if(child.name == "AbilityName"){
                        child.GetComponent<Text>().text = "  " + ability.name;
                    }
                    else if(child.name == "AbilityCost"){
                        child.GetComponent<Text>().text = ability.effortCost.ToString();
                    }
                }
                if(first == 0)
                {
                    selectedAbility = ability;
                    // Owned abilities pass true, so the purchase button shows Owned and is
                    // disabled.
                    DisplayAbility(true);
                }
                first += (10*4);
            }
            // Learnable entries look up their labels directly. Both loops need the prefab to have
            // children named AbilityName and AbilityCost.
            foreach(Ability.ability ability in currentPlayer.canLearn)
            {
                GameObject LearnAbility = (GameObject)Instantiate(Resources.Load("UI Prefabs/Button-AbilityInScroll"));
                LearnAbility.transform.SetParent(GameObject.Find("Content-Learn").transform, false);
                LearnAbility.name = ability.name;
                LearnAbility.GetComponent<Button>().onClick.AddListener(SelectAbility);
                LearnAbility.transform.Find("AbilityName").GetComponent<Text>().text = "  " + ability.name;
                LearnAbility.transform.Find("AbilityCost").GetComponent<Text>().text = ability.effortCost.ToString();
            }
        }
    }

    /// <summary>
    /// Shows selectedAbility in the detail panel. owned decides whether the purchase button is
    /// locked with Owned or enabled with the orb price; for example, abilityOrbCost 3 shows
    /// Purchase for 3 orbs.
    /// </summary>
    public void DisplayAbility(bool owned){
        GameObject.Find("Text-AbilityName").GetComponent<Text>().text = selectedAbility.name;
        GameObject.Find("Text-AbilityDescription").GetComponent<Text>().text = selectedAbility.description;
        if(owned == true)
        {
            GameObject.Find("Button-AbilityPurchase").GetComponent<Button>().interactable = false;
            GameObject.Find("Button-AbilityPurchase").GetComponentInChildren<Text>().text = "Owned";
        }
        else
        {
            GameObject.Find("Button-AbilityPurchase").GetComponent<Button>().interactable = true;
            GameObject.Find("Button-AbilityPurchase").GetComponentInChildren<Text>().text = "Purchase for "+selectedAbility.abilityOrbCost.ToString() + " orbs";
        }
    }

    /// <summary>
    /// Shows selectedEquip's name and description, so selectedEquip must be set first.
    /// </summary>
    public void DisplayEquip(){
        GameObject.Find("Text-EquipName").GetComponent<Text>().text = selectedEquip.Name;
        GameObject.Find("Text-EquipDescription").GetComponent<Text>().text = selectedEquip.Description;
    }

    /// <summary>
    /// Tells owned from learnable by the clicked button's parent container, then looks for the
    /// button's name in the matching list. If no name matches, the selection and the panel stay as
    /// they were.
    /// </summary>
    public void SelectAbility(){
        if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.parent.name == "Content-Abilities"){
            currentPlayer.RefreshAbilities();
            foreach(Ability.ability ability in currentPlayer.Abilities)
            {
                if(ability.name == UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name)
                {
                    selectedAbility = ability;
                    DisplayAbility(true);
                    break;
                }
            }
        }
        else{
            foreach(Ability.ability ability in currentPlayer.canLearn)
            {
                currentPlayer.RefreshAbilities();
                if(ability.name == UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name)
                {
                    selectedAbility = ability;
                    DisplayAbility(false);
                    break;
                }
            }
        }
    }


    /// <summary>
    /// Looks for the clicked button's name among the inventory keys. The first item with that Name
    /// wins, and nothing changes when none matches.
    /// </summary>
    public void SelectEquip(){
        foreach(KeyValuePair<Item.item, int> kvp in CurrentGameState.inventory){
            if(kvp.Key.Name == UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name){
                selectedEquip = kvp.Key;
                DisplayEquip();
                break;
            }
        }
    }

    public void OpenEquipment(){
        // Reads the clicked slot button from the event system's selection. Start gives all five
        // slot buttons this same listener.
        string selected = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
        if(selected == "Button-Headwear"){
            selectedEquipment = "Headwear";
        }
        else if(selected == "Button-Collar"){
            selectedEquipment = "Collar";
        }
        else if(selected == "Button-Slot1"){
            selectedEquipment = "Slot1";
        }
        else if(selected == "Button-Slot2"){
            selectedEquipment = "Slot2";
        }
        else if(selected == "Button-Slot3"){
            selectedEquipment = "Slot3";
        }
    }

    /// <summary>
    /// Buys selectedAbility through the character, then rebuilds both lists, which also re-selects
    /// the first owned ability.
    /// </summary>
    public void PurchaseAbility(){
        currentPlayer.PurchaseAbility(selectedAbility);
        populateAbilities();
    }


    public void CharacterEquip(){
    }

    /// <summary>
    /// Recomputes StatsEquipBoost from zero by summing the buffs of every status effect on the
    /// headwear, body, collar and each non-null charm. The array is replaced first so that repeated
    /// calls don't stack. Indices run strength, finesse, speed, defense, charm, courage.
    /// </summary>
    public void EquipStatsBoost(CombatantFull.CatSave character){
        character.StatsEquipBoost = new int[6]{0,0,0,0,0,0};
        if(character.EquippedHeadwear != null)
        {
            foreach(StatusEffect.statusEffect statusEffect in character.EquippedHeadwear.StatusEffects){
                 AddStatsEquipBoost(statusEffect, character);
            }
        }
        if(character.EquippedBody != null)
        {
            foreach(StatusEffect.statusEffect statusEffect in character.EquippedBody.StatusEffects){
                 AddStatsEquipBoost(statusEffect, character);
            }
        }
        if(character.EquippedCollar != null)
        {
            foreach(StatusEffect.statusEffect statusEffect in character.EquippedCollar.StatusEffects){
                 AddStatsEquipBoost(statusEffect, character);
            }
            // Empty charm entries are null and are skipped. The body item counts here even though
            // the menu shows no label for it.
            foreach(Item.item.Charm c in character.EquippedCollar.charm){
                if(c != null)
                {
                    foreach(StatusEffect.statusEffect statusEffect in c.StatusEffects){
                        AddStatsEquipBoost(statusEffect, character);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Adds one effect's six buffs into fixed indices. For example, BuffSpeed 2 and BuffDefense -1
    /// raise index 2 by 2 and lower index 3 by 1.
    /// </summary>
    public void AddStatsEquipBoost(StatusEffect.statusEffect StatusEffect, CombatantFull.CatSave character){
        character.StatsEquipBoost[0] += StatusEffect.BuffStrength;
        character.StatsEquipBoost[1] += StatusEffect.BuffFinesse;
        character.StatsEquipBoost[2] += StatusEffect.BuffSpeed;
        character.StatsEquipBoost[3] += StatusEffect.BuffDefense;
        character.StatsEquipBoost[4] += StatusEffect.BuffCharm;
        character.StatsEquipBoost[5] += StatusEffect.BuffCourage;
    }

    /// <summary>
    /// Switches to the combatant whose Name equals Character and repaints everything. If none
    /// matches, nothing changes. If several share the name, each is applied in turn and the last
    /// one stays on screen.
    /// </summary>
    public void characterChanger(string Character){
        foreach(CombatantFull.CatSave character in CurrentGameState.combatants){
            if(character.Name==Character){
                currentPlayer=character;
                populateAbilities();
                populateCurrent();
                GameObject.Find("Text-CharacterName").GetComponent<Text>().text = character.Name;
                GameObject.Find("Text-CharacterLevel").GetComponent<Text>().text = "" + character.Level;
                // Each stat shows base plus permanent boost, indexed through getStat, followed by
                // the equipment boost at a fixed index. For example, current 10, perma 2 and equip
                // 3 show "12 + 3".
                GameObject.Find("Text-StrengthS").GetComponent<Text>().text = (character.StatsCurrent[character.getStat(CombatantFull._stat.Strength)]+character.StatsPermaBoost[character.getStat(CombatantFull._stat.Strength)]).ToString() + " + " + character.StatsEquipBoost[0].ToString();
                GameObject.Find("Text-FinesseS").GetComponent<Text>().text = (character.StatsCurrent[character.getStat(CombatantFull._stat.Finesse)]+character.StatsPermaBoost[character.getStat(CombatantFull._stat.Finesse)]).ToString() + " + " + character.StatsEquipBoost[1].ToString();
                GameObject.Find("Text-SpeedS").GetComponent<Text>().text = (character.StatsCurrent[character.getStat(CombatantFull._stat.Speed)]+character.StatsPermaBoost[character.getStat(CombatantFull._stat.Speed)]).ToString() + " + " + character.StatsEquipBoost[2].ToString();
                GameObject.Find("Text-DefenseS").GetComponent<Text>().text = (character.StatsCurrent[character.getStat(CombatantFull._stat.Defense)]+character.StatsPermaBoost[character.getStat(CombatantFull._stat.Defense)]).ToString() + " + " + character.StatsEquipBoost[3].ToString();
                GameObject.Find("Text-CharmS").GetComponent<Text>().text = (character.StatsCurrent[character.getStat(CombatantFull._stat.Charm)]+character.StatsPermaBoost[character.getStat(CombatantFull._stat.Charm)]).ToString() + " + " + character.StatsEquipBoost[4].ToString();
                GameObject.Find("Text-CourageS").GetComponent<Text>().text = (character.StatsCurrent[character.getStat(CombatantFull._stat.Courage)]+character.StatsPermaBoost[character.getStat(CombatantFull._stat.Courage)]).ToString() + " + " + character.StatsEquipBoost[5].ToString();
                GameObject.Find("Text-HealthS").GetComponent<Text>().text = (character.Health + " / " + character.MaxHealth);
                GameObject.Find("Text-EffortS").GetComponent<Text>().text = (character.Effort + " / " + character.MaxEffort);
                // Experience is shown against LevelExp of the next level.
                GameObject.Find("Text-ExperienceS").GetComponent<Text>().text = (character.Experience + " / " + character.LevelExp(character.Level+1));
                GameObject.Find("Text-AbilityOrbS").GetComponent<Text>().text = ("" + character.AbilityOrbs);
                GeneralFunctions.RefreshPanelCat(Character);
            }
        }
    }

    /// <summary>
    /// Opens on a fixed character, then wires each child toggle to switch to the character named
    /// like the toggle's object.
    /// </summary>
    private void Start() {
        selectedCharacter = "Nugget";
        characterChanger(selectedCharacter);
        Toggle[] toggles = GetComponentsInChildren<Toggle>();
        for(int i = 0; i < toggles.Length; i++) {
            // Copying into a local on each pass gives every lambda its own toggle rather than a
            // shared loop variable.
            var toggle = toggles[i];
            toggle.GetComponent<Toggle>().onValueChanged.AddListener((bool value) => {
                // onValueChanged fires on both on and off, so only a toggle turning on causes a
                // switch. A toggle group change therefore reloads only once.
                if(toggle.GetComponent<Toggle>().isOn) {
                    characterChanger(toggle.gameObject.name);
                }
                return;
            });
        }
        // All five slot buttons share OpenEquipment, which tells them apart by object name.
        GameObject.Find("Button-Headwear").GetComponent<Button>().onClick.AddListener(OpenEquipment);
        GameObject.Find("Button-Collar").GetComponent<Button>().onClick.AddListener(OpenEquipment);
        GameObject.Find("Button-Slot1").GetComponent<Button>().onClick.AddListener(OpenEquipment);
        GameObject.Find("Button-Slot2").GetComponent<Button>().onClick.AddListener(OpenEquipment);
        GameObject.Find("Button-Slot3").GetComponent<Button>().onClick.AddListener(OpenEquipment);


    }

}
