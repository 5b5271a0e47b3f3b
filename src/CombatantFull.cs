using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// the Serializable property of this class allows it to take place in the editor
// the following line must be here before the class declaration
[System.Serializable()]
public class CombatantFull // this class has to be called CombatantFull
{
    // this class produces an object to be found in the ProduceCombatant function of the CombatantFull class
    [System.Serializable()]
    public abstract class combatantFull
    {
        // protected combatantFull constructor because this class cannot be instantiated on its own
        protected combatantFull() { }

        public double Exposure;
        public double ExposureBonus;
        public double Sturdiness;
        public float ExposureRate = 0.1f; // this is the rate of exposure gain. tbh this is something that can have a huge impact on gameplay. at the moment, it is influenced by the proximity mechanic, but i think that the rate can change if it is not in a favorable position
        public int MaxHealth;
        public int MaxEffort;
        public int health, effort; // for an actual combatant instance, these values will always be equal to max health and effort; these are used for saving the amount of effort and health left in between fights
        public int HealthConstant;
        public int HealthBase;
        public int EffortConstant;
        public int EffortBase;

        public string Name; // display name for intro output
        public double Dodge, Guard, Parry; // percentage values (1-100) the higher the better. Dodge is a percentage chance of evading any attack. Guard is the percentage change of guarding any attack. Parry is how well this combatant responds to being guarded against; parrying attacks is always risky, but a higher parry value means recieving more damage during a successful parry, which is generally always half of the damage dealt, if successful. Dodging halves all damage if successful, but has a an effort cost. Guarding deals 0-3% of the damage received to the guardee. Parrying deals 5-15% of damage received depeding on the stat "Courage" which will be discussed later
        public Weakness[] Weaknesses; // which ability types are more and less effective against this combatant
        public CombatantFull.stance PreferredStance; // which stances are more likely to be used by this combatant. The various stances as they currently are are in the file Stance.cs
        /// <summary>
        /// All six-slot stat arrays share the _stat layout: Strength, Finesse, Speed, Defense,
        /// Charm, Courage.
        /// </summary>
        public int[] StatsBase = new int[6]; // starting BASE values for stat
        public int[] StatsCurrent = new int[6]; // current BASE values, differs from Statsbase due to level up
        public int[] StatsEquipBoost = new int[6]; // values for how much a stat is boosted from an equipped item
        public int[] StatsPermaBoost = new int[6]; // values for how much a stat is boosted from an permanent status effect
        public int[] StatsBuffBoost = new int[6];

        public int Level;
        public int[] StatIncreaseConstant = new int[6]; // how much does the stat level up each level?
        public CombatantFull._faction faction; // this value determines whether someone is an enemy or a friend uwu

        public List<CombatantFull.stance> Stances = new List<CombatantFull.stance>(); // list of available stances. The various stances as they currently are are in the file Stance.cs
        public bool player;

        public List<Ability.ability> abilities = new List<Ability.ability>(); // a list of abilities derived from a combatants currently worn items 
        public List<Ability.ability> baseAbilities = new List<Ability.ability>(); // abilities that the combatant always has in battle, aside from abilites granted by equipment. This is used for animals that do not carry items, such as enemies. this is used for VERY few character presently
        public List<Ability.ability> canLearn = new List<Ability.ability>(); // abilities this combatant can learn
        public Dictionary<StatusEffect.statusEffect, int> statusEffects = new Dictionary<StatusEffect.statusEffect, int>(); // status effect objects and times in this battle turn
        public List<StatusEffect.statusEffect> immunities = new List<StatusEffect.statusEffect>();
        public CombatantFull.animalType Type; // Determines what sounds are produced in battle, as well as information in the bestiary
        public int Experience; // how much experience does this combatant contain
        public int AbilityOrbs; // unlocking abilities costs a particular amount of orbs as well as canLearn slots (cats only have two canLearn slots)
        public Dictionary<string, int> Rewards = new Dictionary<string, int>(); // list of rewards for winning battle
        public int MaxLevel; // how level they can level up to
        public string OutputName; // what they are called, redundant but whatever
        public Item.item.Collar EquippedCollar; // the equipped collar
        public Item.item.Headwear EquippedHeadwear; // equipped headwear

        public Item.item.Body EquippedBody; // equipped bodywear

        public int shinies; // money, nuff said
        public string DefaultAttackSoundEvent; // common attack sound event for class
        public string FaintSoundEvent; // common faint sound event for class
        public string GeneralSoundEvent; // common general sound event for class
        public string HurtSoundEvent; // common hurt sound event for class

        public string AnimationExemption = ""; // IF we want to have a specific animation set AT ALL TIMES, we have to specify that animation here. this modifies the root animation method in the AnimationManagerVX class

        // don't even fucking know why we'd want this but i'm leaving it here just in case we want to pad some levels out or something
        public void AddAbilityOrbs(int abilityOrbs, combatantFull player)
        {
            // Adds to the combatant passed in, not to this instance. A negative amount subtracts
            // with no lower bound.
            player.AbilityOrbs += abilityOrbs;
        }

        // this probably shouldn't have been a function but OH WELL, this is the end of the project, sorry about this fella!
        public int getStat (_stat stat)
        {
            // Returns the enum's ordinal, Strength 0 through Courage 5, which is the index into
            // every six-slot stat array.
            return (int)stat;
        }

        // get level-relative experience value
        public int LevelExp(int Level)
        {
            int expvalue = 0;
            // Level 1 and anything below it need 0 experience, which also ends the recursion; the
            // recursion depth equals Level.
            if (Level > 1)
            {
                // Experience is cumulative: each level's step is added to the total for the level
                // below, and the int cast truncates after every addition. Level 2 is 10^0.5 × 56/6
                // ≈ 29.5, giving 29. Level 3 adds 10^0.75 × 8 ≈ 45.0, giving 73. Level 4 adds 10 ×
                // 7 = 70, giving 143. The total fits in an int through level 35 and passes
                // int.MaxValue from level 36 on.
                expvalue = (int)(Math.Pow(10, Level/4.0) * (56.0/(Level + 4)) + LevelExp(Level-1));
                // i built this curve from the ground up for something i did in college and it's really neat look it up
            }
            return expvalue;
        }

        //adjust stats based on new level
        public void StatsCurrentAdjust(combatantFull player)
        {
            // Works on the combatant passed in, not on this instance. Health and effort grow with
            // the square of (Level - 1) in double arithmetic and are truncated once. At MaxLevel
            // the gain is Constant × (MaxLevel - 1) / 2. For Nugget that is 97 + 100 × 361 / 2 /
            // 19 = 1047 at level 20, and 97 + 100 × 0.5 / 19 ≈ 99.6, so 99, at level 2. A MaxLevel
            // of 1 makes the divisor 0.
            player.MaxHealth = (int)( player.HealthBase + (player.HealthConstant * (Math.Pow(player.Level - 1, 2) / 2) / (player.MaxLevel- 1)));
            player.MaxEffort = (int)( player.EffortBase + (player.EffortConstant * (Math.Pow(player.Level - 1, 2) /2) / (player.MaxLevel- 1)));
            // Health and Effort are refilled to the new maxima on every adjustment. They are set
            // after the maxima because their setters bound them by MaxHealth and MaxEffort.
            player.Health = player.MaxHealth;
            player.Effort = player.MaxEffort;
            // Stat growth is integer arithmetic: StatIncreaseConstant × (Level - 1) is divided by
            // (MaxLevel - 1) and the remainder dropped, so the constant is the total gain from
            // level 1 to MaxLevel. Nugget's Strength is 30 + 18 × 1 / 19 = 30 at level 2 and 30 +
            // 18 × 19 / 19 = 48 at level 20. A MaxLevel of 1 throws DivideByZeroException here.
            player.StatsCurrent[getStat(_stat.Strength)] = (int)(player.StatsBase[getStat(_stat.Strength)] + ((player.StatIncreaseConstant[getStat(_stat.Strength)]) * (player.Level-1))/ (player.MaxLevel - 1));
            player.StatsCurrent[getStat(_stat.Finesse)] = (int)(player.StatsBase[getStat(_stat.Finesse)] + ((player.StatIncreaseConstant[getStat(_stat.Finesse)]) * (player.Level-1)) / (player.MaxLevel - 1));
            player.StatsCurrent[getStat(_stat.Speed)] = (int)(player.StatsBase[getStat(_stat.Speed)] + ((player.StatIncreaseConstant[getStat(_stat.Speed)]) * (player.Level-1)) / (player.MaxLevel - 1));
            player.StatsCurrent[getStat(_stat.Defense)] = (int)(player.StatsBase[getStat(_stat.Defense)] + ((player.StatIncreaseConstant[getStat(_stat.Defense)]) * (player.Level-1)) / (player.MaxLevel - 1));
            player.StatsCurrent[getStat(_stat.Charm)] = (int)(player.StatsBase[getStat(_stat.Charm)] + ((player.StatIncreaseConstant[getStat(_stat.Charm)]) * (player.Level-1)) / (player.MaxLevel - 1));
            player.StatsCurrent[getStat(_stat.Courage)] = (int)(player.StatsBase[getStat(_stat.Courage)] + ((player.StatIncreaseConstant[getStat(_stat.Courage)]) * (player.Level-1)) / (player.MaxLevel - 1));
        }

        // might as well keep this here, purchasing abilities
        public void PurchaseAbility(Ability.ability ability)
        {
            // With too few orbs nothing changes and the refusal is not reported.
            if (AbilityOrbs >= ability.abilityOrbCost)
            {
                AbilityOrbs -= ability.abilityOrbCost;
                // move ability from canlearn to allowed
                foreach (Ability.ability thing in canLearn)
                {
                    // The object casts compare references and bypass any == overload on the
                    // ability types. Only the exact instance held in canLearn matches, not an
                    // equal-looking new one.
                    if ((object)ability == (object)thing)
                    {
                        // Removing from canLearn while enumerating it only works because of the
                        // break right after; carrying on with the loop would throw
                        // InvalidOperationException.
                        canLearn.Remove(thing);
                        abilities.Add(ability);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Works on player, not on this instance; this instance only supplies LevelExp and
        /// StatsCurrentAdjust, which read no state of their own.
        /// </summary>
        public void LevelUpCheck(combatantFull player, bool FirstTime)
        {
            bool leveledUp = false;
            // This compares against the cumulative threshold, so Experience is a running total,
            // not progress within the current level. Only one level is gained per call; the
            // recursive call below handles the rest.
            if (player.Experience >= LevelExp(player.Level + 1))
            {
                player.Level++; // increase level
                StatsCurrentAdjust(player); // adjust dependent on level
                leveledUp = true;
                //ability shows as available automatically because abilities.ability checks for all level requirements
            }
            // Each gained level calls again with FirstTime false, so a large award climbs several
            // levels one after another. The popup only appears on the call that finds no further
            // level and has FirstTime false. That gives one popup after one or more levels are
            // gained, and none when the first call gains nothing.
            if (leveledUp) LevelUpCheck(player, false); // recursion to ensure enough exp for one level doesn't carry over to next level
            else if (!FirstTime) // no level in panel whatsoever if this is the first time being called i.e the first idle animation of the battle panel
            {
                // Nugget gets its own level-up prefab; every other name, not only Sausage, gets
                // the sidekick one. Both paths are loaded through Resources, so the prefabs have
                // to stay under a Resources folder.
                if (player.Name == "Nugget")
                {
                    GameObject lvlup = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Tools/LevelUpNugget"));
                    lvlup.GetComponentInChildren<LevelUpInfo>().SetInfo(player.Name, player.Level.ToString());
                }
                else
                {
                    GameObject lvlup = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Tools/LevelUpSidekick"));
                    lvlup.GetComponentInChildren<LevelUpInfo>().SetInfo(player.Name, player.Level.ToString());
                }
            }
        }

        // likelihood is that we won't be using "Experience" in game and it will go away with marketing, so FOR NOW: if there isn't enough time for Experience, just set level to max
        public void AddExperience(int experience, combatantFull player)
        {
            player.Experience += experience;
            // Passing true means an award that gains no level shows no popup.
            LevelUpCheck(player, true);
        }

        public int Effort // portable amount of effort that allows it to stay between animations; must be changed in one-place 
        {
            get { return effort; }
            // Every write goes through Utils.Clamp with 0 and MaxEffort as bounds, so MaxEffort
            // has to be set before Effort or the stored value is bounded by the old maximum.
            set { effort = Utils.Clamp(value, 0, MaxEffort); }
        }

        public int Health 
        {
            get { return health; }
            // Bounded by 0 and MaxHealth the same way, so MaxHealth has to be set first.
            set { health = Utils.Clamp(value, 0, MaxHealth); }
        }

        // this is what allows the game to know what abilities a combatant (player and enemy) is capable of
        public void RefreshAbilities()
        {
            // The list is rebuilt from scratch in a fixed order: baseAbilities first, then
            // headwear, body, collar and the collar's charms. Duplicates are kept, so an ability
            // granted by two sources appears twice.
            abilities.Clear();
            foreach (Ability.ability thisthing in baseAbilities)
            {
                abilities.Add(thisthing);
            }

            if (EquippedHeadwear != null)
            {
                foreach (Ability.ability thisthing in EquippedHeadwear.Abilities)
                {
                    abilities.Add(thisthing);
                }
            }

            if (EquippedBody != null)
            {
                foreach (Ability.ability thisthing in EquippedBody.Abilities)
                {
                    abilities.Add(thisthing);
                }
            }

            if (EquippedCollar != null)
            {
                foreach (Ability.ability thisthing in EquippedCollar.Abilities)
                {
                    abilities.Add(thisthing);
                }

                // Slot1 is read whenever a collar is worn. Slot2 needs charmSlots above 1 and
                // Slot3 needs it above 2, so a charm left in a slot the collar does not have adds
                // nothing.
                if(EquippedCollar.Slot1 != null)
                {
                    foreach (Ability.ability thisthing in EquippedCollar.Slot1.Abilities)
                    {
                        abilities.Add(thisthing);
                    }
                }

                if(EquippedCollar.charmSlots > 1)
                {
                    if(EquippedCollar.Slot2 != null)
                    {
                        foreach (Ability.ability thisthing in EquippedCollar.Slot2.Abilities)
                        {
                            abilities.Add(thisthing);
                        }
                    }

                    if(EquippedCollar.charmSlots > 2)
                    {
                        if(EquippedCollar.Slot3 != null)
                        {
                            foreach (Ability.ability thisthing in EquippedCollar.Slot3.Abilities)
                            {
                                abilities.Add(thisthing);
                            }
                        }
                    }
                }
            }
        }

        // refreshes the abilities from equipment every time they are read
        public List<Ability.ability> Abilities
        {
            get
            {
                // Every read rebuilds the list. Abilities written straight into the field, or
                // assigned through the setter, last only until the next read of this property. The
                // same list object is returned each time, so a caller holding an earlier result
                // sees it cleared and refilled.
                RefreshAbilities();
                return abilities;
            }
            set { abilities = value; }
        }

        // ditto with abilities
        public Item.item.Headwear SetHeadwear
        {
            get { return EquippedHeadwear; }
            set
            {
                // The item is stored first, so it is kept even when no scene object is found
                // below.
                EquippedHeadwear = value;
                GameObject gameObject = null;
                GameObject canvasObject = null;
                // Only Nugget and Sausage have a scene object to dress; for any other Name the
                // setter just stores the item. GameObject.Find returns null when no active object
                // named "sidekick" exists, which also skips the visual update.
                if (Name == "Nugget")
                {
                    gameObject = GameManager.instance.player;
                    canvasObject = GameObject.Find("playerCatPanel");
                }
                else if (Name == "Sausage")
                {
                    gameObject = GameObject.Find("sidekick");
                    canvasObject = GameObject.Find("sidekickPanel");
                }
                if (gameObject != null)
                {
                    // When headwear is removed, an empty name is passed, so the scene component
                    // gets "" rather than null.
                    string itemName = "";
                    if (EquippedHeadwear != null)
                    {
                        itemName = EquippedHeadwear.Name;
                    }
                    gameObject.GetComponentInChildren<Headwear>().EquippedHeadwear = itemName;
                    gameObject.GetComponentInChildren<Headwear>().SetHeadwearNoGet();
                }
            }
        }

        // ditto with abilities
        public Item.item.Body SetBody
        {
            get { return EquippedBody; }
            set
            {
                EquippedBody = value;
                GameObject gameObject = null;
                GameObject canvasObject = null;
                if (Name == "Nugget")
                {
                    gameObject = GameManager.instance.player;
                    canvasObject = GameObject.Find("playerCatPanel");
                }
                else if (Name == "Sausage")
                {
                    gameObject = GameObject.Find("sidekick");
                    canvasObject = GameObject.Find("sidekickPanel");
                }
                if (gameObject != null)
                {
                    // An empty name is passed on removal, as with headwear.
                    string itemName = "";
                    if (EquippedBody != null)
                    {
                        itemName = EquippedBody.Name;
                        // ShouldFlip is copied only when an item is equipped; on removal it keeps
                        // the last item's value.
                        gameObject.GetComponentInChildren<Bodywear>().ShouldFlip = EquippedBody.ShouldFlip;
                    }
                    else Debug.Log("Removing");
                    gameObject.GetComponentInChildren<Bodywear>().EquippedBodywear = itemName;
                    gameObject.GetComponentInChildren<Bodywear>().SetBodyNoGet();
                }
            }
        }

        // produces a combatant by name // bad coding practice, should have used ints, but hey, better latex than never, and now we'll call it a feature: the names displayed in game are what each enemy is programmed to, even if the player is in their save file as zooped. to change that, do this. you could also likely add this to the load game function if you saved the combatant and just loaded them up. still why have redundancy when principle of diminishing returns apply?
        public static combatantFull ProduceCombatant(string name)
        {
            // CATS are the only fucking combatants in this spaghetti ass code that already have their enemy stats in the file CombatantFull, because we had this as the CatSave save class first. in order to put it into the combatantFull spoek, you have to do the combatantFull.enemy_)cat_CatSave. LATEX
            if (name == "Nugget" || name == "Sausage")
            {
                // Cats are built from a fresh CatSave, so this returns the level-1 defaults for
                // that name and never a loaded save.
                return new Cat(new CatSave(name));
            }
            // sorry for the mess, and i hate if else statements too,, other than the one exposed one we have the rest of the bestiary all ready to go though, .:) this function basically runs the program through the list of possible enemies until it finds one that is called lol equal. crazy, brome.
            if (name == "Lost Dog")
            {
                // Names are matched exactly and case-sensitively. An unknown name returns null,
                // and each call returns a new instance.
                return new LostDog();
            }
            else if (name == "Noisy Dog")
            {
                return new NoisyDog();
            }
            else if (name == "Vicious Mutt")
            {
                return new ViciousMutt();
            }
            else if (name == "Mean Magpie")
            {
                return new MeanMagpie();
            }
            else if (name == "Scavenging Pigeon")
            {
                return new ScavengingPigeon();
            }
            else if (name == "Ornery Owl")
            {
                return new OrneryOwl();
            }
            else if (name == "Hungry Raccoon")
            {
                return new HungryRaccoon();
            }
            else if (name == "Labradolt")
            {
                return new Labradolt();
            }
            else if (name == "Fabrador")
            {
                return new Fabrador();
            }
            else if (name == "Harambe")
            {
                return new Harambe();
            }
            else if (name == "Barkplug")
            {
                return new Barkplug();
            }
            else if (name == "LabradoltV2")
            {
                // The V2 keys differ from the Name those classes set ("Labradolt", "Fabrador"), so
                // producing a combatant from a V2 instance's Name gives the first version instead.
                return new LabradoltV2();
            }
            else if (name == "FabradorV2")
            {
                return new FabradorV2();
            }
            else if (name == "Scratching Post")
            {
                return new ScratchingPost();
            }
            else if (name == "Bulldozer")
            {
                // "Bulldozer" and "Bull Dozer" are different entries: the first builds the
                // InObject Bulldozer, the second the Dog BullDozer.
                return new Bulldozer();
            }
            else if (name == "Bull Dozer")
            {
                return new BullDozer();
            }
            else if (name == "Jack Hammer")
            {
                return new JackHammer();
            }
            else if (name == "Stompy Dog")
            {
                return new StompyDog();
            }
            else if (name == "Boinky Mutt")
            {
                return new BoinkyMutt();
            }
            else if (name == "Demolition Beagle")
            {
                return new DemolitionBeagle();
            }
            else if (name == "Intrepid Raccoon")
            {
                return new IntrepidRaccoon();
            }
            else if (name == "Slab Wall")
            {
                return new SlabWall();
            }
            else return null;
        }

    } // end of the function to produce combatants by name; in this way, enemies can be more portable. note this also means any multidimensionality, altering attributes, etc. will not be contained inside of enemies instances. have to add it each time you call the enemy, which you can do in a function which we have multiple ones of



    // more crossover from previous project, but this class produces the unique CatSave object prior to starting a game, as well as once a game has been loaded up when a user selects a CatUser slot in the mainmenu
    [System.Serializable()]
    public class CatSave : combatantFull
    {
        // constructor input is either Nugget or Sausage
        public CatSave (string name)
        {
            // if input is nugget, produce Nugget object
            if (name == "Nugget")
            {
                // A name other than Nugget or Sausage matches neither branch and leaves every
                // field at its default.
                Name = "Nugget";
                Type = animalType.Cat;
                StatsBase = new int[] { 30, 7, 10, 10, 10, 10 };
                StatIncreaseConstant = new int[] { 18, 3, 10, 10, 15, 30};
                // Cloned so that StatsCurrentAdjust writing StatsCurrent leaves StatsBase intact.
                StatsCurrent = (int[])StatsBase.Clone();
                Exposure = 0;
                Sturdiness = 0;
                ExposureBonus = 1;
                Level = 1;
                MaxLevel = 20;
                HealthBase = 97;
                HealthConstant = 100;
                // At Level 1 the growth term is 0, so MaxHealth equals HealthBase (97) and
                // MaxEffort equals EffortBase (20).
                MaxHealth = (int)(HealthBase + (HealthConstant * (Math.Pow(Level - 1, 2) / 2) / (MaxLevel - 1)));
                EffortBase = 20;
                EffortConstant = 20;
                MaxEffort = (int)(EffortBase + (EffortConstant * (Math.Pow(Level - 1, 2) / 2) / (MaxLevel - 1)));
                // Set after the maxima because the setters bound them by MaxHealth and MaxEffort.
                Health = MaxHealth;
                Effort = MaxEffort;
                Weaknesses = null;
                Dodge = 0;
                Guard = 0.40;
                Parry = 0;
                faction = _faction.Friendly;
                Experience = 0;
                AbilityOrbs = 0;
                baseAbilities = new List<Ability.ability>() { new Ability.Scratch(null), new Ability.Bite(null), new Ability.Pounce(null) };
                // The as cast yields null when the item found is not headwear, leaving the slot
                // empty.
                EquippedHeadwear = (Item.GetItemByName("Nugget's Beret") as Item.item.Headwear);
                EquippedCollar = (Item.GetItemByName("Worn Collar") as Item.item.Collar);
                OutputName = "Player";
            }
            // if input is sausage, produce Sausage object
            else if (name == "Sausage")
            {
                Name = "Sausage";
                Type = animalType.Cat;
                StatsBase = new int[] { 30, 5, 10, 10, 10, 10 };
                StatIncreaseConstant = new int[] { 25, 1, 10, 10, 15, 30 };
                StatsCurrent = (int[])StatsBase.Clone();
                Exposure = 0;
                Sturdiness = 0;
                ExposureBonus = 1;
                Level = 1;
                MaxLevel = 20;
                HealthBase = 120;
                HealthConstant = 200;
                // At Level 1 this gives MaxHealth 120 and, below, MaxEffort 10.
                MaxHealth = (int)( HealthBase + (HealthConstant * (Math.Pow(Level - 1, 2) / 2) / (MaxLevel - 1)));
                EffortBase = 10;
                EffortConstant = 12;
                MaxEffort = (int)( EffortBase + (EffortConstant *(Math.Pow(Level - 1, 2) /2) / (MaxLevel - 1)));
                Health = MaxHealth;
                Effort = MaxEffort;
                Weaknesses = null;
                Dodge = 0;
                Guard = 0.60;
                Parry = 0;
                faction = _faction.Friendly;
                Experience = 0;
                AbilityOrbs = 0;
                baseAbilities = new List<Ability.ability>() { new Ability.Scratch(null), new Ability.Bite(null), new Ability.Pounce(null) };
                EquippedHeadwear = (Item.GetItemByName("Catmando Beret") as Item.item.Headwear);
                EquippedCollar = (Item.GetItemByName("Dirty Collar") as Item.item.Collar);
                OutputName = "Player";
            }
        }
    }

    [System.Serializable()]
    // this is what allows us to create Nugget and Sausage into combatants when loaded into a battle (production of previously saved instances)
    public class Cat : combatantFull
    {
        /// <summary>
        /// Only part of the save is copied. Experience, AbilityOrbs, canLearn, Type, Exposure,
        /// ExposureBonus, Sturdiness, Rewards, OutputName and the sound events are not copied and
        /// keep their defaults here.
        /// </summary>
        public Cat(CatSave cat)
        {
            Name = cat.Name;
            // These arrays, lists and items are shared with the CatSave, not copied. Level-ups or
            // ability changes made through this Cat also change the save object.
            StatsBase = cat.StatsBase;
            StatsCurrent = cat.StatsCurrent;
            // MaxHealth and MaxEffort are copied before Health and Effort so that the bounded
            // setters accept the saved values.
            MaxHealth = cat.MaxHealth;
            MaxEffort = cat.MaxEffort;
            Health = cat.Health;
            Effort = cat.Effort;
            Level = cat.Level;
            Weaknesses = null;
            Dodge = cat.Dodge;
            Guard = cat.Guard;
            Parry = cat.Parry;
            faction = _faction.Friendly;
            abilities = cat.abilities;
            baseAbilities = cat.baseAbilities;
            EquippedHeadwear = cat.EquippedHeadwear;
            EquippedCollar = cat.EquippedCollar;
            EquippedBody = cat.EquippedBody;
            // Only Cat sets player to true.
            player = true;
            StatsEquipBoost = cat.StatsEquipBoost;
            StatIncreaseConstant = cat.StatIncreaseConstant;
            HealthBase = cat.HealthBase;
            HealthConstant = cat.HealthConstant;
            EffortBase = cat.EffortBase;
            EffortConstant = cat.EffortConstant;
            MaxLevel = cat.MaxLevel;
        }
    }

    [System.Serializable()]
    // this is what allows us to create Enemies and their pages in the bestiary
    public class Dog : combatantFull
    {
        /// <summary>
        /// The base constructor runs before each subclass constructor body. Subclasses overwrite
        /// what is set here, and their Stances.Add calls append to the two added here.
        /// </summary>
        public Dog()
        {
            faction = _faction.Enemy;
            StatIncreaseConstant = new int[] {10, 10, 10, 10, 10, 10}; // will never increase level, did this for casual metagame increase of level
            StatsEquipBoost = new int[] { 0, 0, 0, 0, 0, 0 }; // never changes
            health = MaxHealth;
            effort = MaxEffort;
            MaxLevel = 20;
            Dodge = 85;
            Guard = 60;
            Parry = 40;
            Weaknesses = new[]
                {
                    new Weakness(Ability.abilityType.Bludgeoning, 0.80, 0.90, 0.40),
                    new Weakness(Ability.abilityType.Piercing, 0.70, 0.50, 0.90),
                    new Weakness(Ability.abilityType.Slashing, 0.50, 0.70, 0.90)
                };
            Stances.Add(CombatantFull.stance.Balanced);
            Stances.Add(CombatantFull.stance.Reckless);
            PreferredStance = CombatantFull.stance.Balanced;
            Type = CombatantFull.animalType.Dog;
        }
    }

    [System.Serializable()]
    // all the same but for the different types of Enemies; meant to make it easier to program their stats and abilities
    public class Bird : combatantFull
    {
        /// <summary>
        /// Runs before each bird's constructor body; the birds shown add no stances of their own,
        /// so they keep Cautious and Balanced.
        /// </summary>
        public Bird()
        {
            faction = _faction.Enemy;
            StatIncreaseConstant = new int[] { 10, 10, 10, 10, 10, 10};// will never increase level, did this for casual metagame increase of level
            StatsEquipBoost = new int[] { 0, 0, 0, 0, 0, 0 }; // never changes
            health = MaxHealth;
            effort = MaxEffort;
            MaxLevel = 20;
            Dodge = 55;//skittish
            Guard = 90;
            Parry = 60;
            Weaknesses = new[]
                {
                    new Weakness(Ability.abilityType.Bludgeoning, 0.80, 0.50, 0.90),
                    new Weakness(Ability.abilityType.Piercing, 0.70, 0.70, 0.90),
                    new Weakness(Ability.abilityType.Slashing, 0.80, 0.90, 0.40)
                };
            Stances.Add(CombatantFull.stance.Cautious);
            Stances.Add(CombatantFull.stance.Balanced);
            PreferredStance = CombatantFull.stance.Cautious;
            Type = CombatantFull.animalType.Bird;
        }
    }

    [System.Serializable()]
    // all the same but for the different types of Enemies; meant to make it easier to program their stats and abilities
    public class Raccoon : combatantFull
    {
        /// <summary>
        /// Runs before each raccoon's constructor body; the raccoons shown keep Reckless and
        /// Cautious from here.
        /// </summary>
        public Raccoon()
        {
            faction = _faction.Enemy;
            StatIncreaseConstant = new int[] { 10, 10, 10, 10, 10, 10}; // will never increase level, did this for casual metagame increase of level
            StatsEquipBoost = new int[] { 0, 0, 0, 0, 0, 0 }; // never changes
            health = MaxHealth;
            effort = MaxEffort;
            MaxLevel = 20;
            Dodge = 80;
            Guard = 50;
            Parry = 90; //better at turning shit against enemies unlike dog or bird
            Weaknesses = new[]
                {
                    new Weakness(Ability.abilityType.Bludgeoning, 0.50, 0.70, 0.90),
                    new Weakness(Ability.abilityType.Piercing, 0.80, 0.90, 0.40),
                    new Weakness(Ability.abilityType.Slashing, 0.70, 0.50, 0.90)
                };
            Stances.Add(CombatantFull.stance.Reckless);
            Stances.Add(CombatantFull.stance.Cautious);
            PreferredStance = CombatantFull.stance.Reckless;
            Type = CombatantFull.animalType.Raccoon;
        }
    }

    [System.Serializable()]
    // all the same but for the different types of Enemies; meant to make it easier to program their stats and abilities
    public class InObject : combatantFull
    {
        /// <summary>
        /// Runs before each InObject's constructor body; Dodge, Guard and Parry are the same as
        /// Raccoon, and only the weakness values differ.
        /// </summary>
        public InObject()
        {
            faction = _faction.Enemy;
            StatIncreaseConstant = new int[] { 10, 10, 10, 10, 10, 10}; // will never increase level, did this for casual metagame increase of level
            StatsEquipBoost = new int[] { 0, 0, 0, 0, 0, 0 }; // never changes
            health = MaxHealth;
            effort = MaxEffort;
            MaxLevel = 20;
            Dodge = 80;
            Guard = 50;
            Parry = 90; //better at turning shit against enemies unlike dog or bird
            Weaknesses = new[]
                {
                    new Weakness(Ability.abilityType.Bludgeoning, 0.70, 0.20, 0.90),
                    new Weakness(Ability.abilityType.Piercing, 0.80, 0.90, 0.20),
                    new Weakness(Ability.abilityType.Slashing, 0.20, 0.70, 0.90) // not even weak to slashing m8
                };
            Stances.Add(CombatantFull.stance.Reckless);
            Stances.Add(CombatantFull.stance.Cautious);
            PreferredStance = CombatantFull.stance.Reckless;
            Type = CombatantFull.animalType.InObject;
        }
    }

    [System.Serializable()]
    public class Harambe : Dog
    {
        public Harambe()
        {
            Name = "Harambe";
            StatsBase = new int[] { 10, 7, 10, 10, 10, 10 };
            // StatsCurrent is the same array object as StatsBase here and in every enemy below, so
            // a write through either changes both.
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 1;
            MaxHealth = 250;
            MaxEffort = 100;
            // Written through the fields after MaxHealth and MaxEffort are set, so Harambe starts
            // full.
            health = MaxHealth;
            effort = MaxEffort;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 300;
            EffortConstant = 90;
            Dodge = 80;
            Guard = 50;
            Parry = 90;
            Experience = 5;
            // Rewards is a Dictionary, so adding the same item name twice in one constructor
            // throws ArgumentException.
            Rewards.Add("Tasty Fish", 100);
            shinies = 10;
            OutputName = "Harambe";
            // These are appended after the Dog base's Balanced and Reckless, so Harambe's list is
            // Balanced, Reckless, Reckless, Cautious.
            Stances.Add(CombatantFull.stance.Reckless);
            Stances.Add(CombatantFull.stance.Cautious);
            PreferredStance = CombatantFull.stance.Reckless;
            // These go into abilities, not baseAbilities. RefreshAbilities keeps only
            // baseAbilities and equipment, so these stay only while the Abilities property is not
            // read.
            abilities = new List<Ability.ability>() { new Ability.Scratch(null) };
        }
    }

    [System.Serializable()]
    public class LostDog : Dog
    {
        public LostDog()
        {
            Name = "Lost Dog";
            StatsBase = new int[] { 8, 7, 10, 5, 10, 10 };
            StatIncreaseConstant = new int[] { 10, 1, 10, 5, 12, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 4;
            MaxHealth = 150;
            MaxEffort = 10;
            HealthBase = 150;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 100;
            EffortConstant = 90;
            Experience = 5;
            // Each item name may appear only once, since Rewards.Add throws on a repeated key.
            Rewards.Add("Old Fish", 10);
            Rewards.Add("Tasty Fish", 5);
            Rewards.Add("Delicious Fish", 2);
            Rewards.Add("Old Milk", 10);
            Rewards.Add("Tasty Milk", 5);
            Rewards.Add("Delicious Milk", 2);
            Rewards.Add("Stick", 5);
            shinies = 10;
            abilities = new List<Ability.ability>() { new Ability.ToothyNip(null), new Ability.Charge(null), new Ability.BarkingOrders(null) };
            OutputName = "Lost Dog";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
        }
    }

    [System.Serializable()]
    public class NoisyDog : Dog
    {
        public NoisyDog()
        {
            Name = "Noisy Dog";
            StatsBase = new int[] { 8, 7, 10, 5, 10, 10 };
            StatIncreaseConstant = new int[] { 10, 1, 10, 5, 12, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 5;
            MaxHealth = 150;
            MaxEffort = 10;
            HealthBase = 150;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 100;
            EffortConstant = 90;
            Experience = 5;
            Rewards.Add("Old Fish", 10);
            Rewards.Add("Tasty Fish", 5);
            Rewards.Add("Delicious Fish", 2);
            Rewards.Add("Old Milk", 10);
            Rewards.Add("Tasty Milk", 5);
            Rewards.Add("Delicious Milk", 2);
            Rewards.Add("Hefty Stone", 5);
            shinies = 10;
            abilities = new List<Ability.ability>() { new Ability.MegaSlam(null), new Ability.Chomp(null), new Ability.YapAttack(null) };
            OutputName = "Noisy Dog";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
        }
    }

    [System.Serializable()]
    public class ViciousMutt : Dog
    {
        public ViciousMutt()
        {
            Name = "Vicious Mutt";
            StatsBase = new int[] { 8, 7, 10, 5, 10, 10 };
            StatIncreaseConstant = new int[] { 10, 2, 10, 5, 12, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 5;
            MaxHealth = 150;
            MaxEffort = 10;
            HealthBase = 150;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 100;
            EffortConstant = 90;
            Experience = 5;
            Rewards.Add("Old Fish", 10);
            Rewards.Add("Tasty Fish", 5);
            Rewards.Add("Delicious Fish", 2);
            Rewards.Add("Old Milk", 10);
            Rewards.Add("Tasty Milk", 5);
            Rewards.Add("Delicious Milk", 2);
            Rewards.Add("Stick", 5);
            shinies = 10;
            abilities = new List<Ability.ability>() { new Ability.RendingGnaw(null), new Ability.Slobberball(null), new Ability.TailSmack(null) };
            OutputName = "Vicious Mutt";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
        }
    }

    [System.Serializable()]
    public class DemolitionBeagle : Dog
    {
        public DemolitionBeagle()
        {
            Name = "Demolition Beagle";
            StatsBase = new int[] { 12, 7, 10, 5, 15, 10 };
            StatIncreaseConstant = new int[] { 15, 2, 10, 5, 18, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 5;
            MaxHealth = 150;
            MaxEffort = 10;
            HealthBase = 150;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 100;
            EffortConstant = 90;
            Experience = 5;
            Rewards.Add("Old Fish", 10);
            Rewards.Add("Tasty Fish", 5);
            Rewards.Add("Delicious Fish", 2);
            Rewards.Add("Old Milk", 10);
            Rewards.Add("Tasty Milk", 5);
            Rewards.Add("Delicious Milk", 2);
            Rewards.Add("Stick", 5);
            shinies = 10;
            abilities = new List<Ability.ability>() { new Ability.RendingGnaw(null), new Ability.Slobberball(null), new Ability.TailSmack(null) };
            OutputName = "Demolition Beagle";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
        }
    }

    [System.Serializable()]
    public class StompyDog : Dog
    {
        public StompyDog()
        {
            Name = "Stompy Dog";
            StatsBase = new int[] { 30, 7, 10, 5, 30, 10 };
            StatIncreaseConstant = new int[] { 30, 1, 10, 5, 30, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 5;
            MaxHealth = 150;
            MaxEffort = 10;
            HealthBase = 150;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 100;
            EffortConstant = 90;
            Experience = 5;
            Rewards.Add("Old Fish", 10);
            Rewards.Add("Tasty Fish", 5);
            Rewards.Add("Delicious Fish", 2);
            Rewards.Add("Old Milk", 10);
            Rewards.Add("Tasty Milk", 5);
            Rewards.Add("Delicious Milk", 2);
            Rewards.Add("Hefty Stone", 5);
            shinies = 10;
            abilities = new List<Ability.ability>() { new Ability.MegaSlam(null), new Ability.Chomp(null), new Ability.Stomp(null) };
            OutputName = "Stompy Dog";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
        }
    }

    [System.Serializable()]
    public class BoinkyMutt : Dog
    {
        public BoinkyMutt()
        {
            Name = "Boinky Mutt";
            StatsBase = new int[] { 30, 7, 10, 5, 30, 10 };
            StatIncreaseConstant = new int[] { 30, 2, 10, 5, 30, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 5;
            MaxHealth = 150;
            MaxEffort = 10;
            HealthBase = 150;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 100;
            EffortConstant = 90;
            Experience = 5;
            Rewards.Add("Old Fish", 10);
            Rewards.Add("Tasty Fish", 5);
            Rewards.Add("Delicious Fish", 2);
            Rewards.Add("Old Milk", 10);
            Rewards.Add("Tasty Milk", 5);
            Rewards.Add("Delicious Milk", 2);
            Rewards.Add("Stick", 5);
            shinies = 10;
            abilities = new List<Ability.ability>() { new Ability.Hammertime(null), new Ability.Slobberball(null), new Ability.TailSmack(null) };
            OutputName = "Boinky Mutt";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
        }
    }

    [System.Serializable()]
    public class Labradolt : Dog
    {
        public Labradolt()
        {
            Name = "Labradolt";
            StatsBase = new int[] { 10, 5, 8, 7, 8, 8 };
            StatIncreaseConstant = new int[] { 35, 1, 35, 10, 24, 24 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 1.65;
            MaxHealth = 250;
            MaxEffort = 400;
            HealthBase = 250;
            EffortBase = 400;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 200;
            EffortConstant = 90;
            Experience = 10;
            Rewards.Add("Shark Treat", 100);
            Rewards.Add("Shark Charm", 100);
            Rewards.Add("Firecracker", 100);
            shinies = 110;
            abilities = new List<Ability.ability>() { new Ability.BALL(null), new Ability.WALK(null), new Ability.ChewToy(null), new Ability.HowlCourage(null), new Ability.HowlDefense(null) };
            // Labradolt, Fabrador and both V2 classes all display as "Lab Boss", so OutputName
            // cannot tell them apart.
            OutputName = "Lab Boss";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
        }
    }

    [System.Serializable()]
    public class Fabrador : Dog
    {
        public Fabrador()
        {
            Name = "Fabrador";
            StatsBase = new int[] { 10, 6, 11, 6, 12, 12 };
            StatIncreaseConstant = new int[] { 25, 2, 35, 10, 35, 30 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 1.65;
            MaxHealth = 250;
            MaxEffort = 700;
            HealthBase = 250;
            EffortBase = 700;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 300;
            EffortConstant = 90;
            Experience = 12;
            Rewards.Add("Tea Pot", 100);
            Rewards.Add("Tuna Treat", 100);
            Rewards.Add("Tuna Charm", 100);
            Rewards.Add("Catnip", 100);
            shinies = 150;
            abilities = new List<Ability.ability>() { new Ability.GlamourousPose(null), new Ability.RazorScarf(null), new Ability.GivePaw(null), new Ability.HowlCourage(null), new Ability.HowlDefense(null) };
            OutputName = "Lab Boss";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
        }
    }

    [System.Serializable()]
    public class LabradoltV2 : Dog
    {
        public LabradoltV2()
        {
            Name = "Labradolt";
            StatsBase = new int[] { 12, 9, 20, 8, 12, 18 };
            // A zeroed growth array, together with a HealthConstant and EffortConstant of 0, keeps
            // stats, health and effort at their base values at any level.
            StatIncreaseConstant = new int[6];
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 5;
            MaxHealth = 400;
            MaxEffort = 400;
            HealthBase = 400;
            EffortBase = 400;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 0;
            EffortConstant = 0;
            Experience = 10;
            Rewards.Add("Salmon Treat", 100);
            Rewards.Add("Salmon Charm", 100);
            Rewards.Add("Firecracker", 100);
            shinies = 125;
            abilities = new List<Ability.ability>() { new Ability.BALL(null), new Ability.WALK(null), new Ability.Crunch(null), new Ability.HowlDefense(null) };
            OutputName = "Lab Boss";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
        }
    }

    [System.Serializable()]
    public class FabradorV2 : Dog
    {
        public FabradorV2()
        {
            Name = "Fabrador";
            StatsBase = new int[] { 12, 9, 20, 8, 12, 18 };
            StatIncreaseConstant = new int[6];
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 5;
            MaxHealth = 400;
            MaxEffort = 700;
            HealthBase = 400;
            EffortBase = 700;
            Level = 1;
            // This cap of 30 is higher than the 20 every other combatant uses; the experience
            // curve still fits in an int there.
            MaxLevel = 30;
            HealthConstant = 0;
            EffortConstant = 0;
            Experience = 10;
            Rewards.Add("Pufferfish Treat", 100);
            Rewards.Add("Pufferfish Charm", 100);
            Rewards.Add("Catnip", 100);
            shinies = 125;
            abilities = new List<Ability.ability>() { new Ability.GlamourousPose(null), new Ability.RazorScarf(null), new Ability.GivePaw(null), new Ability.TheRedDot(null) };
            OutputName = "Lab Boss";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
        }
    }

    [System.Serializable()]
    public class Barkplug : Dog
    {
        public Barkplug()
        {
            Name = "Barkplug";
            StatsBase = new int[] { 40, 6, 16, 10, 40, 20 };
            StatIncreaseConstant = new int[6];
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 5;
            MaxHealth = 500;
            MaxEffort = 700;
            HealthBase = 500;
            EffortBase = 700;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 0;
            EffortConstant = 0;
            Experience = 50;
            Rewards.Add("Spiked Collar", 100);
            shinies = 1000;
            abilities = new List<Ability.ability>() { new Ability.Spark(null), new Ability.BatterySwing(null), new Ability.AmpedUp(null), new Ability.Recharge(null), new Ability.SpikeMissile(null), new Ability.LightningWave(null), new Ability.ScorchedEarth(null) };
            immunities.Add(new StatusEffect.Distracted());
            immunities.Add(new StatusEffect.Sleep());
            OutputName = "Barkplug";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
        }
    }

    [System.Serializable()]
    public class BullDozer : Dog
    {
        public BullDozer()
        {
            Name = "Bull Dozer";
            StatsBase = new int[] { 40, 6, 16, 50, 60, 45 };
            StatIncreaseConstant = new int[6];
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 5;
            MaxHealth = 600;
            MaxEffort = 700;
            HealthBase = 600;
            EffortBase = 700;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 0;
            EffortConstant = 0;
            Experience = 50;
            shinies = 1000;
            abilities = new List<Ability.ability>() { new Ability.TouchUp(null), new Ability.Toolbox(null), new Ability.ExhaustingFumes(null), new Ability.BlindingLight(null) };
            immunities.Add(new StatusEffect.Distracted());
            immunities.Add(new StatusEffect.Sleep());
            immunities.Add(new StatusEffect.Poison());
            OutputName = "Bull Dozer";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
            // Only BullDozer and JackHammer set this; every other combatant keeps the empty
            // default.
            AnimationExemption = "Defeated";
        }
    }

    [System.Serializable()]
    public class JackHammer : Dog
    {
        public JackHammer()
        {
            Name = "Jack Hammer";
            StatsBase = new int[] { 120, 10, 16, 15, 170, 45 };
            StatIncreaseConstant = new int[6];
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 5;
            MaxHealth = 1000;
            MaxEffort = 700;
            HealthBase = 1000;
            EffortBase = 700;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 0;
            EffortConstant = 0;
            Experience = 50;
            shinies = 1000;
            abilities = new List<Ability.ability>() { new Ability.SlabWall(null), new Ability.Headache(null), new Ability.Collapse(null), new Ability.RubbleCannon(null) };
            immunities.Add(new StatusEffect.Distracted());
            immunities.Add(new StatusEffect.Sleep());
            immunities.Add(new StatusEffect.Bleeding());
            OutputName = "Jack Hammer";
            DefaultAttackSoundEvent = "Battle/Doggos/Attack Doggo";
            FaintSoundEvent = "Battle/Doggos/Doggo";
            GeneralSoundEvent = "Battle/Doggos/Angry Doggo";
            HurtSoundEvent = "Battle/Doggos/Hurt Doggo";
            AnimationExemption = "Defeated";
        }
    }

    [System.Serializable()]
    public class MeanMagpie : Bird
    {
        public MeanMagpie()
        {
            Name = "Mean Magpie";
            StatsBase = new int[] { 6, 7, 8, 5, 10, 10 };
            StatIncreaseConstant = new int[] { 10, 1, 10, 5, 12, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 3;
            MaxHealth = 100;
            MaxEffort = 10;
            HealthBase = 100;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 100;
            EffortConstant = 90;
            Experience = 5;
            Rewards.Add("Old Fish", 10);
            Rewards.Add("Tasty Fish", 5);
            Rewards.Add("Delicious Fish", 2);
            Rewards.Add("Old Milk", 10);
            Rewards.Add("Tasty Milk", 5);
            Rewards.Add("Delicious Milk", 2);
            Rewards.Add("Lemon Wedge", 5);
            shinies = 15;
            abilities = new List<Ability.ability>() { new Ability.Peck(null), new Ability.BeakDive(null), new Ability.Swoop(null) };
            OutputName = "Mean Magpie";
            // Birds set no HurtSoundEvent, so it stays null for Mean Magpie, Scavenging Pigeon and
            // Ornery Owl.
            DefaultAttackSoundEvent = "Battle/Magpie/Magpie Attack";
            FaintSoundEvent = "Battle/Magpie/Magpie Faint";
            GeneralSoundEvent = "Battle/Magpie/Magpie Caw";
        }
    }

    [System.Serializable()]
    public class ScavengingPigeon : Bird
    {
        public ScavengingPigeon()
        {
            Name = "Scavenging Pigeon";
            StatsBase = new int[] { 6, 7, 8, 5, 10, 10 };
            StatIncreaseConstant = new int[] { 10, 1, 10, 5, 12, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 3;
            MaxHealth = 100;
            MaxEffort = 10;
            HealthBase = 100;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 100;
            EffortConstant = 90;
            Experience = 5;
            Rewards.Add("Old Fish", 10);
            Rewards.Add("Tasty Fish", 5);
            Rewards.Add("Delicious Fish", 2);
            Rewards.Add("Old Milk", 10);
            Rewards.Add("Tasty Milk", 5);
            Rewards.Add("Delicious Milk", 2);
            Rewards.Add("Lemon Wedge", 5);
            shinies = 15;
            abilities = new List<Ability.ability>() { new Ability.Snip(null), new Ability.Breadcrumb(null), new Ability.WingImpact(null) };
            OutputName = "Scavenging Pigeon";
            DefaultAttackSoundEvent = "Battle/Magpie/Magpie Attack";
            FaintSoundEvent = "Battle/Scavenging Pigeon/Pigeon Death";
            GeneralSoundEvent = "Battle/Magpie/Magpie Caw";
        }
    }

    [System.Serializable()]
    public class OrneryOwl : Bird
    {
        public OrneryOwl()
        {
            Name = "Ornery Owl";
            StatsBase = new int[] { 6, 7, 8, 5, 10, 10 };
            StatIncreaseConstant = new int[] { 10, 2, 10, 5, 12, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 3;
            MaxHealth = 100;
            MaxEffort = 10;
            HealthBase = 100;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            HealthConstant = 100;
            EffortConstant = 90;
            Experience = 5;
            Rewards.Add("Old Fish", 10);
            Rewards.Add("Tasty Fish", 5);
            Rewards.Add("Delicious Fish", 2);
            Rewards.Add("Old Milk", 10);
            Rewards.Add("Tasty Milk", 5);
            Rewards.Add("Delicious Milk", 2);
            Rewards.Add("Lemon Wedge", 5);
            shinies = 15;
            abilities = new List<Ability.ability>() { new Ability.Regurgitation(null), new Ability.Glare(null), new Ability.TalonSlash(null) };
            OutputName = "Ornery Owl";
            DefaultAttackSoundEvent = "Battle/Magpie/Magpie Attack";
            FaintSoundEvent = "Battle/Ornery Owl/Owl Death";
            GeneralSoundEvent = "Battle/Magpie/Magpie Caw";
        }
    }

    [System.Serializable()]
    public class HungryRaccoon : Raccoon
    {
        public HungryRaccoon()
        {
            Name = "Hungry Raccoon";
            StatsBase = new int[] { 10, 7, 10, 5, 10, 10 };
            StatIncreaseConstant = new int[] { 10, 1, 10, 5, 12, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 5;
            MaxHealth = 125;
            HealthConstant = 100;
            EffortConstant = 100;
            MaxEffort = 10;
            HealthBase = 125;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            Rewards.Add("Old Fish", 10);
            Rewards.Add("Tasty Fish", 5);
            Rewards.Add("Delicious Fish", 2);
            Rewards.Add("Old Milk", 10);
            Rewards.Add("Tasty Milk", 5);
            Rewards.Add("Delicious Milk", 2);
            Rewards.Add("Metal Scrap", 5);
            Experience = 5;
            shinies = 15;
            abilities = new List<Ability.ability>() { new Ability.Swipe(null), new Ability.DousePaws(null), new Ability.Roadkiller(null) };
            // OutputName differs from Name here; ProduceCombatant matches Name, not OutputName.
            OutputName = "Raccoon";
            DefaultAttackSoundEvent = "Battle/Raccoons/Raccoon Attack";
            FaintSoundEvent = "Battle/Raccoons/Raccoon Faint";
            GeneralSoundEvent = "Battle/Raccoons/Raccoon Chirp";
            HurtSoundEvent = "Battle/Raccoons/Raccoon Hurt";
        }
    }

    [System.Serializable()]
    public class IntrepidRaccoon : Raccoon
    {
        public IntrepidRaccoon()
        {
            Name = "Intrepid Raccoon";
            StatsBase = new int[] { 30, 7, 10, 5, 30, 10 };
            StatIncreaseConstant = new int[] { 30, 1, 10, 5, 30, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 5;
            MaxHealth = 125;
            HealthConstant = 100;
            EffortConstant = 100;
            MaxEffort = 10;
            HealthBase = 125;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            Rewards.Add("Old Fish", 10);
            Rewards.Add("Tasty Fish", 5);
            Rewards.Add("Delicious Fish", 2);
            Rewards.Add("Old Milk", 10);
            Rewards.Add("Tasty Milk", 5);
            Rewards.Add("Delicious Milk", 2);
            Rewards.Add("Metal Scrap", 5);
            Experience = 5;
            shinies = 15;
            immunities.Add(new StatusEffect.Lazy());
            abilities = new List<Ability.ability>() { new Ability.GetTrashed(null), new Ability.EatGarbage(null), new Ability.Roadkiller(null) };
            OutputName = "Intrepid Raccoon";
            DefaultAttackSoundEvent = "Battle/Raccoons/Raccoon Attack";
            FaintSoundEvent = "Battle/Raccoons/Raccoon Faint";
            GeneralSoundEvent = "Battle/Raccoons/Raccoon Chirp";
            HurtSoundEvent = "Battle/Raccoons/Raccoon Hurt";
        }
    }

    [System.Serializable()]
    public class ScratchingPost : InObject
    {
        public ScratchingPost()
        {
            Name = "Scratching Post";
            StatsBase = new int[] { 10, 7, 0, 10, 10, 10 };
            StatIncreaseConstant = new int[] { 10, 1, 0, 5, 12, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 3;
            MaxHealth = 200;
            HealthConstant = 100;
            EffortConstant = 100;
            MaxEffort = 10;
            HealthBase = 200;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            Experience = 0;
            shinies = 0;
            abilities = new List<Ability.ability>() { new Ability.Nothing(null) };
            OutputName = "Scratching Post";
            // Every InObject uses the same Miss event for all three sounds, and HurtSoundEvent
            // stays null.
            DefaultAttackSoundEvent = "Battle/Attack/Miss";
            FaintSoundEvent = "Battle/Attack/Miss";
            GeneralSoundEvent = "Battle/Attack/Miss";
        }
    }

    public class Bulldozer : InObject
    {
        public Bulldozer()
        {
            Name = "Bulldozer";
            StatsBase = new int[] { 150, 7, 0, 10, 10, 10 };
            StatIncreaseConstant = new int[] { 10, 1, 0, 5, 12, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 3;
            MaxHealth = 200;
            HealthConstant = 100;
            EffortConstant = 100;
            MaxEffort = 10;
            HealthBase = 200;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            Experience = 0;
            shinies = 0;
            // Replaces the 0.1 default; SlabWall does the same.
            ExposureRate = 0f;
            abilities = new List<Ability.ability>() { new Ability.RollForward(null), new Ability.Scrape(null), new Ability.Nothing(null) };
            immunities.Add(new StatusEffect.Distracted());
            immunities.Add(new StatusEffect.Sleep());
            immunities.Add(new StatusEffect.Bleeding());
            OutputName = "Bulldozer";
            DefaultAttackSoundEvent = "Battle/Attack/Miss";
            FaintSoundEvent = "Battle/Attack/Miss";
            GeneralSoundEvent = "Battle/Attack/Miss";
        }
    }

    public class SlabWall : InObject
    {
        public SlabWall()
        {
            Name = "Slab Wall";
            StatsBase = new int[] { 10, 7, 0, 10, 10, 10 };
            StatIncreaseConstant = new int[] { 10, 1, 0, 5, 12, 12 };
            StatsCurrent = StatsBase;
            Exposure = 0;
            Sturdiness = 99;
            MaxHealth = 10;
            HealthConstant = 1;
            EffortConstant = 100;
            MaxEffort = 10;
            HealthBase = 10;
            EffortBase = 10;
            Level = 1;
            MaxLevel = 20;
            Experience = 0;
            shinies = 0;
            ExposureRate = 0f;
            abilities = new List<Ability.ability>() { new Ability.Nothing(null) };
            immunities.Add(new StatusEffect.Distracted());
            immunities.Add(new StatusEffect.Sleep());
            immunities.Add(new StatusEffect.Bleeding());
            OutputName = "Slab Wall";
            DefaultAttackSoundEvent = "Battle/Attack/Miss";
            FaintSoundEvent = "Battle/Attack/Miss";
            GeneralSoundEvent = "Battle/Attack/Miss";
        }
    }

    public enum _faction { Friendly, Enemy } // might be the same but allows us to add more enemy types later

    /// <summary>
    /// The member order is the slot order of every six-element stat array. Reordering or inserting
    /// a member shifts the meaning of every array literal in this file.
    /// </summary>
    public enum _stat { Strength, Finesse, Speed, Defense, Charm, Courage };
    // Strength will determine how much damage an ability deals for Bite, Pounce, Scratch, etc; or SmackEmWithTheSneakers
    // Finesse will be used for status-affecting trinkets like denying opponent's effort, dealing poison damage,
    // high finesse character is like(?)(???) all status-affecting things and utility trinkets
    // Speed is our mild RNG stat that allows us to sometimes deal damage twice and other times it will outlast the opponent's own use of speed and prevent them from such a use. There will be a lot of use-cases for speed as there is a lot of power behind capping these values and practially MAXING OUT your stats is our key endgame feature. In this way, your character has a lot of choice, and a lot of number-crunching to go through. Hopefully, once I program them, the stats will be balanced, have equal value such that they can be constantly foilded into each other, and most importantly, be fucking fun.
    // Defense: useful and used every attack, Lil stat that gives plenty of advantages if wholly maxed out. Intended to focused on and then sold after defense is maxed out. Defense in combination with some items creates high sturdiness values, which give both damage mitigation and an increased density gain.
    // Charm: Another defensive/ utility stat with minor mitigation qualities but packs some utility perks. high charm, your character is an important element of the player's team. Some combos with charm give them immunity to some status effects and high regen value. Characters with high charm are likely to thrive in the late game of the craft, but once you max out one charmy characters, they're pretty much top tier.

    public enum animalType { Cat, Dog, Bird, Raccoon, Squirrel, Skunk, Fox, Jackrabbit, Boss, InObject }

    public enum stance { Cautious, Balanced, Reckless }
}
