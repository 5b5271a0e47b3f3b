/*
 * Defines every item the player can own as a subclass of the nested abstract item type, plus
 * static helpers that read and change item quantities in CurrentGameState. InitializeInventory
 * fills CurrentGameState.inventory with one fresh instance of each item class and its starting
 * quantity. From then on the quantity lives as the dictionary value, not in the item object. Items
 * compare by reference, so each helper finds its key with a linear scan on Name and then reads or
 * writes through the dictionary indexer. AddItem and GimmeStuff(int) cap totals at 99 through
 * CapItem, and the shop helpers apply the same lookup pattern to Shops or ShopsSpecial.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only static helpers and the nested item hierarchy and has no instance state of its own, so
/// every quantity these helpers change lives in CurrentGameState.
/// </summary>
[Serializable]
public class Item
{
    /// <summary>
    /// Scans the player's inventory keys in enumeration order and returns the first whose Name
    /// equals name under ordinal, case-sensitive string comparison, or null if none matches. The
    /// scan is needed because item does not override Equals or GetHashCode, so dictionary keys
    /// match by object reference and a new instance of the same class would not find the stored
    /// entry. Example: "Tasty Fish" returns the instance added by InitializeInventory, while "tasty
    /// fish" returns null.
    /// </summary>
    public static Item.item GetItemByName(string name)
    {
        Item.item itemByName = null;
        foreach (KeyValuePair<Item.item, int> keyValuePair in CurrentGameState.inventory)
        {
            if (keyValuePair.Key.Name == name)
            {
                itemByName = keyValuePair.Key;
                // Stopping at the first match means that if two keys ever shared a name, only the
                // first one the enumeration yields could be returned.
                break;
            }
        }
        return itemByName;
    }

    /// <summary>
    /// Seeds the player's inventory with a new instance of every item class and its starting
    /// quantity. The value stored with each key, not the item's own Count field, is the quantity
    /// the helpers below read and change. Every call builds new instances, which never equal
    /// existing keys by reference, so a second call would not throw on Add but would leave two
    /// entries per name, and name lookups would reach only one of them; run it against an empty
    /// inventory.
    /// </summary>
    public static void InitializeInventory()
    {
        // Only Tasty Fish (3), Old Milk (3), Lemon Wedge (3) and Nugget's Beret (1) start above
        // zero. Every other entry is added with 0 so that it is present for name lookups, which
        // lets AddItem update it in place instead of taking its add-new branch.
        CurrentGameState.inventory.Add(new Item.item.OldFish(), 0);
        CurrentGameState.inventory.Add(new Item.item.TastyFish(), 3);
        CurrentGameState.inventory.Add(new Item.item.DeliciousFish(), 0);
        CurrentGameState.inventory.Add(new Item.item.OldMilk(), 3);
        CurrentGameState.inventory.Add(new Item.item.TastyMilk(), 0);
        CurrentGameState.inventory.Add(new Item.item.DeliciousMilk(), 0);
        CurrentGameState.inventory.Add(new Item.item.Catnip(), 0);
        CurrentGameState.inventory.Add(new Item.item.Firecracker(), 0);
        CurrentGameState.inventory.Add(new Item.item.LemonWedge(), 3);
        CurrentGameState.inventory.Add(new Item.item.WornCollar(), 0);
        CurrentGameState.inventory.Add(new Item.item.DirtyCollar(), 0);
        CurrentGameState.inventory.Add(new Item.item.SharkTreat(), 0);
        CurrentGameState.inventory.Add(new Item.item.KnifefishTreat(), 0);
        CurrentGameState.inventory.Add(new Item.item.SailfishTreat(), 0);
        CurrentGameState.inventory.Add(new Item.item.TunaTreat(), 0);
        CurrentGameState.inventory.Add(new Item.item.PufferfishTreat(), 0);
        CurrentGameState.inventory.Add(new Item.item.SalmonTreat(), 0);
        CurrentGameState.inventory.Add(new Item.item.SharkCharm(), 0);
        CurrentGameState.inventory.Add(new Item.item.KnifefishCharm(), 0);
        CurrentGameState.inventory.Add(new Item.item.SailfishCharm(), 0);
        CurrentGameState.inventory.Add(new Item.item.TunaCharm(), 0);
        CurrentGameState.inventory.Add(new Item.item.PufferfishCharm(), 0);
        CurrentGameState.inventory.Add(new Item.item.SalmonCharm(), 0);
        CurrentGameState.inventory.Add(new Item.item.Stick(), 0);
        CurrentGameState.inventory.Add(new Item.item.Pebble(), 0);
        CurrentGameState.inventory.Add(new Item.item.MetalScrap(), 0);
        CurrentGameState.inventory.Add(new Item.item.HeftyStone(), 0);
        CurrentGameState.inventory.Add(new Item.item.FishyCollar(), 0);
        CurrentGameState.inventory.Add(new Item.item.BellCollar(), 0);
        CurrentGameState.inventory.Add(new Item.item.StuddedCollar(), 0);
        CurrentGameState.inventory.Add(new Item.item.LuxuryCollar(), 0);
        CurrentGameState.inventory.Add(new Item.item.SpikedCollar(), 0);
        CurrentGameState.inventory.Add(new Item.item.TeaPot(), 0);
        CurrentGameState.inventory.Add(new Item.item.LimeHelmet(), 0);
        CurrentGameState.inventory.Add(new Item.item.PinkBunnyEars(), 0);
        CurrentGameState.inventory.Add(new Item.item.WhiteBunnyEars(), 0);
        CurrentGameState.inventory.Add(new Item.item.RedBow(), 0);
        CurrentGameState.inventory.Add(new Item.item.AppleHat(), 0);
        CurrentGameState.inventory.Add(new Item.item.LionMane(), 0);
        CurrentGameState.inventory.Add(new Item.item.CaticornHorn(), 0);
        CurrentGameState.inventory.Add(new Item.item.Beret(), 0);
        CurrentGameState.inventory.Add(new Item.item.NuggetsBeret(), 1);
        CurrentGameState.inventory.Add(new Item.item.FluffleBeret(), 0);
        CurrentGameState.inventory.Add(new Item.item.BananaSuit(), 0);
        CurrentGameState.inventory.Add(new Item.item.Planks(), 0);

        CurrentGameState.inventory.Add(new Item.item.ChocolateDonut(), 0);
        CurrentGameState.inventory.Add(new Item.item.StrawberryDonut(), 0);
        CurrentGameState.inventory.Add(new Item.item.ShrimpNigiri(), 0);
        CurrentGameState.inventory.Add(new Item.item.SalmonNigiri(), 0);
        CurrentGameState.inventory.Add(new Item.item.TamagoNigiri(), 0);

        CurrentGameState.inventory.Add(new Item.item.Jackhammer(), 0);
        CurrentGameState.inventory.Add(new Item.item.Wirecutters(), 0);
        CurrentGameState.inventory.Add(new Item.item.NuggetsGodCollar(), 0);

        CurrentGameState.inventory.Add(new Item.item.RubberTire(), 0);
        CurrentGameState.inventory.Add(new Item.item.Rope(), 0);
        CurrentGameState.inventory.Add(new Item.item.Saw(), 0);
        CurrentGameState.inventory.Add(new Item.item.RubberArmour(), 0);
        CurrentGameState.inventory.Add(new Item.item.RubberHelmet(), 0);
        CurrentGameState.inventory.Add(new Item.item.LightHelmet(), 0);
        CurrentGameState.inventory.Add(new Item.item.HardHat(), 0);
        CurrentGameState.inventory.Add(new Item.item.JackOLantern(), 0);
        CurrentGameState.inventory.Add(new Item.item.Goggles(), 0);
        CurrentGameState.inventory.Add(new Item.item.FetchsHat(), 0);
        CurrentGameState.inventory.Add(new Item.item.OrangeVest(), 0);
        CurrentGameState.inventory.Add(new Item.item.JackHammersBelt(), 0);
        CurrentGameState.inventory.Add(new Item.item.BrokenBelt(), 0);
        CurrentGameState.inventory.Add(new Item.item.Radio(), 0);
    }

    /// <summary>
    /// Base of every item. Field initializers below run before each subclass constructor body, so
    /// each instance starts with its own empty lists, uses and OriginalUses of 1, and HP, EP and EX
    /// at EffectStrength.None, which the constructor may then override. No equality override
    /// exists, so two instances of the same class are distinct dictionary keys.
    /// </summary>
    [Serializable]
    public abstract class item
    {
        /// <summary>
        /// Constructors assign the backing field name directly, which is equivalent to this setter
        /// since it only stores the value. Name is what every lookup helper compares, so the string
        /// set here, not the class name, decides which entry a lookup reaches.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Radio switches this text between OriginalDescription and BrokenDescription through
        /// ChangeDescription and ResetUses; every other item sets it once in its constructor, or
        /// not at all.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Per-instance counter, separate from the quantities stored as dictionary values; none of
        /// the static inventory helpers here reads or writes it.
        /// </summary>
        public int Count
        {
            get
            {
                return this.count;
            }
            set
            {
                this.count = value;
            }
        }

        /// <summary>
        /// Set in each constructor, from 0 for key items and Radio up to 10000 for Spiked Collar;
        /// no helper in this class reads it.
        /// </summary>
        public int ItemValue
        {
            get
            {
                return this.itemValue;
            }
            set
            {
                this.itemValue = value;
            }
        }

        /// <summary>
        /// Magnitude handed to a usable item's ability constructor. Because it is an int passed by
        /// value, the ability receives whatever EffectSize holds at that moment. Example: Old Fish
        /// sets 20, then passes 20 to BasicItemHeal, and changing EffectSize afterwards would not
        /// alter the number already passed.
        /// </summary>
        public int EffectSize
        {
            get
            {
                return this.effectSize;
            }
            set
            {
                this.effectSize = value;
            }
        }

        /// <summary>
        /// Set true by the fish, milks and treats, and false by thrown, status, key and Radio
        /// items; equipment never assigns it and keeps the default false.
        /// </summary>
        public bool Menu
        {
            get
            {
                return this.menu;
            }
            set
            {
                this.menu = value;
            }
        }

        /// <summary>
        /// The single action a usable item or treat performs. Equipment and key items leave it
        /// null; equipment lists its abilities in the Abilities collection instead.
        /// </summary>
        public Ability.ability Ability
        {
            get
            {
                return this.ability;
            }
            set
            {
                this.ability = value;
            }
        }

        /// <summary>
        /// Switches the description to BrokenDescription once uses is zero or below. It does not
        /// change uses itself, so whatever spends a use must decrement uses first and then call
        /// this. Example for Radio: uses goes 4, 3, 2, 1, 0, and only a call made at 0 changes the
        /// text.
        /// </summary>
        public void ChangeDescription()
        {
            if (this.uses <= 0)
            {
                this.description = this.BrokenDescription;
            }
        }

        /// <summary>
        /// Undoes ChangeDescription by restoring uses from OriginalUses and the text from
        /// OriginalDescription; for Radio that gives 4 uses and its long description again. Both
        /// come from constructor fields, so the result does not depend on how many uses were spent.
        /// </summary>
        public void ResetUses()
        {
            this.uses = this.OriginalUses;
            this.description = this.OriginalDescription;
        }
        /// <summary>
        /// Clamps a quantity to at most 99 with no lower bound: CapItem(150) gives 99, CapItem(99)
        /// gives 99, and CapItem(-3) gives -3. AddItem and GimmeStuff(int) pass their totals
        /// through it; GimmeStuff(string, int), AddItemGeneral and LoseItem do not, so their
        /// results are not limited to 99.
        /// </summary>
        public static int CapItem(int Count)
        {
            // The ceiling is a local constant, so changing it here changes the limit for every
            // caller at once.
            int num = 99;
            if (num < Count)
            {
                return num;
            }
            else
            {
                return Count;
            }
        }

        /// <summary>
        /// Adds count to every inventory quantity and caps each at 99. Example: with count 5, Tasty
        /// Fish at 3 becomes 8 and an item at 97 becomes 99 rather than 102. A negative count
        /// lowers every quantity with no floor.
        /// </summary>
        public static void GimmeStuff(int count)
        {
            // New totals go into a separate dictionary instead of being written into the one being
            // enumerated, and the whole reference is then replaced. Code still holding the old
            // dictionary object keeps seeing the old values.
            Dictionary<Item.item, int> dictionary = new Dictionary<Item.item, int>();
            foreach (KeyValuePair<Item.item, int> keyValuePair in CurrentGameState.inventory)
            {
                // Keys are carried over as the same instances, so item references obtained earlier
                // through GetItemByName are still valid keys in the new dictionary.
                dictionary.Add(keyValuePair.Key, Item.item.CapItem(count + keyValuePair.Value));
            }
            CurrentGameState.inventory = dictionary;
        }

        /// <summary>
        /// Sets, rather than adds to, the quantity of the item whose name matches, with no cap, so
        /// GimmeStuff("Pebble", 150) stores 150. It reads the private name field directly, which
        /// gives the same result as the Name property because that property only returns the field.
        /// </summary>
        public static void GimmeStuff(string name, int count)
        {
            Item.item itemByName = null;
            foreach (KeyValuePair<Item.item, int> keyValuePair in CurrentGameState.inventory)
            {
                if(keyValuePair.Key.name == name)
                {
                    itemByName = keyValuePair.Key;
                    break;
                }
            }
            if (itemByName != null)
            {
                // Writing through the indexer keeps the existing key instance, so the item object
                // and its per-instance state, such as uses, stay the same.
                CurrentGameState.inventory[itemByName] = count;
            }
            else
            {
                CurrentGameState.inventory.Add(Item.GetItemByName(name), count);
            }
        }

        /// <summary>
        /// Adds count to the named item's quantity and caps the result at 99. Example: 98 plus 5
        /// gives 103, which the next assignment lowers to 99. A negative count removes stock and is
        /// not floored at zero.
        /// </summary>
        public static void AddItem(string name, int count)
        {
            Item.item itemByName = null;
            foreach (KeyValuePair<Item.item, int> keyValuePair in CurrentGameState.inventory)
            {
                if (keyValuePair.Key.Name == name)
                {
                    itemByName = keyValuePair.Key;
                    break;
                }
            }
            if (itemByName != null)
            {
                CurrentGameState.inventory[itemByName] = CurrentGameState.inventory[itemByName] + count;
                // Capping in a separate step after the addition means an item pushed above 99 by
                // GimmeStuff(string, int) is pulled back to 99 by any AddItem call, even one
                // adding 0: 150 plus 0 is stored as 99.
                CurrentGameState.inventory[itemByName] = Item.item.CapItem(CurrentGameState.inventory[itemByName]);
            }
            else
            {
                CurrentGameState.inventory.Add(Item.GetItemByName(name), Item.item.CapItem(count));
            }
        }

        /// <summary>
        /// Adds count to an item's quantity in one shop's inventory, picked by the key inventory
        /// from ShopsSpecial when special is true and from Shops otherwise. No cap is applied, so
        /// shop stock can pass 99. The search covers only the chosen shop, but a new entry takes
        /// its key from the player's inventory through GetItemByName, so the shop and the player
        /// then hold the same item instance as a key.
        /// </summary>
        public static void AddItemGeneral(string name, int count, string inventory, bool special)
        {
            Dictionary<Item.item, int> dictionary = new Dictionary<Item.item, int>();
            if (special)
            {
                dictionary = CurrentGameState.ShopsSpecial[inventory];
            }
            else
            {
                dictionary = CurrentGameState.Shops[inventory];
            }
            Item.item itemByName = null;
            foreach (KeyValuePair<Item.item, int> keyValuePair in dictionary)
            {
                if (keyValuePair.Key.Name == name)
                {
                    itemByName = keyValuePair.Key;
                    break;
                }
            }
            // special is tested again so the write goes to the same table the search ran on; an
            // item found in one table must not be written into the other, where it would be a
            // different key.
            if (special)
            {
                if (itemByName != null)
                {
                    CurrentGameState.ShopsSpecial[inventory][itemByName] = CurrentGameState.ShopsSpecial[inventory][itemByName] + count;
                }
                else
                {
                    CurrentGameState.ShopsSpecial[inventory].Add(Item.GetItemByName(name), count);
                }
            }
            else if (itemByName != null)
            {
                CurrentGameState.Shops[inventory][itemByName] = CurrentGameState.Shops[inventory][itemByName] + count;
            }
            else
            {
                CurrentGameState.Shops[inventory].Add(Item.GetItemByName(name), count);
            }
        }
        /// <summary>
        /// Returns the stored quantity of the first key in the given dictionary whose Name equals
        /// name. It takes any item dictionary, so the player inventory and a shop table can both be
        /// passed. The value comes back exactly as stored, with no cap applied.
        /// </summary>
        public static int GetItemCountGeneral(string name, Dictionary<Item.item, int> inventory)
        {
            Item.item itemByName = null;
            foreach (KeyValuePair<Item.item, int> keyValuePair in inventory)
            {
                if (keyValuePair.Key.Name == name)
                {
                    itemByName = keyValuePair.Key;
                    break;
                }
            }
            return inventory[itemByName];
        }

        /// <summary>
        /// Removes one of the named item by decrementing its stored quantity in place. It never
        /// removes the entry, so an item at 1 stays listed with 0 and later name lookups still find
        /// it.
        /// </summary>
        public static void LoseItem(string name)
        {
            Item.item itemByName = null;
            foreach (KeyValuePair<Item.item, int> keyValuePair in CurrentGameState.inventory)
            {
                if (keyValuePair.Key.Name == name)
                {
                    itemByName = keyValuePair.Key;
                    break;
                }
            }
            CurrentGameState.inventory[itemByName]--;
        }
        /// <summary>
        /// Backing fields for the properties above. Subclass constructors write several of them
        /// directly, which C# allows because those classes are nested inside item and can reach its
        /// private members.
        /// </summary>
        private string name;
        private int count;
        private int itemValue;
        private int effectSize;
        private string description;
        private bool menu;
        private int id;
        private Ability.ability ability;
        /// <summary>
        /// Statuses an item clears; only Lemon Wedge adds to it here, with Down.
        /// </summary>
        public List<StatusEffect.statusEffect> RemovesStatus = new List<StatusEffect.statusEffect>();
        /// <summary>
        /// Statuses equipment grants immunity to: Bell Collar adds Sleep, Fishy Collar adds
        /// Distracted, and Nugget's God Collar adds Sleep, Bleeding and Distracted.
        /// </summary>
        public List<StatusEffect.statusEffect> Immunities = new List<StatusEffect.statusEffect>();
        /// <summary>
        /// Equipment lists its stat effects here, such as DefensePlus(5) on Light Helmet; Stick,
        /// Catnip and Radio fill it before passing it to their ability constructor. Each instance
        /// gets its own list from this initializer, so an Add in one constructor never reaches
        /// another item.
        /// </summary>
        public List<StatusEffect.statusEffect> StatusEffects = new List<StatusEffect.statusEffect>();
        /// <summary>
        /// Abilities listed by equipment; usable items keep their single action in the ability
        /// field instead.
        /// </summary>
        public List<Ability.ability> Abilities = new List<Ability.ability>();
        /// <summary>
        /// Target names an item is tied to, compared as exact strings; Stick lists five dog names
        /// and Radio lists Barkplug.
        /// </summary>
        public List<string> OnlyWorksOn = new List<string>();
        /// <summary>
        /// Remaining uses, defaulting to 1 with OriginalUses matching; Radio raises both to 4.
        /// ChangeDescription compares uses with zero, and ResetUses copies OriginalUses back into
        /// it.
        /// </summary>
        public int uses = 1;
        public int OriginalUses = 1;
        /// <summary>
        /// ResetUses restores OriginalDescription and ChangeDescription applies BrokenDescription;
        /// only Radio assigns either.
        /// </summary>
        private string OriginalDescription;
        private string BrokenDescription;
        /// <summary>
        /// The stat a treat targets; each of the six treats names a different one, from Strength
        /// through Courage.
        /// </summary>
        public Combatant._stat StatAffected;
        /// <summary>
        /// Strength tags for an item's HP, EP and EX effects; any the constructor leaves unset read
        /// as EffectStrength.None, the enum's first member.
        /// </summary>
        public Item.item.EffectStrength HP;
        public Item.item.EffectStrength EP;
        public Item.item.EffectStrength EX;
        /// <summary>
        /// Set true only by Light Helmet, Hard Hat, Jack-o'-Lantern, Goggles, Fetch's Hat and Jack
        /// Hammer's Belt; every other item keeps false.
        /// </summary>
        public bool EquipmentPrefab;
        /// <summary>
        /// Set only by Radio, together with its four uses.
        /// </summary>
        public bool reusable;
        /// <summary>
        /// Sound name for a usable item. Items with the same kind of effect share one: the fish and
        /// milks use "Heal Item", and Pebble, Metal Scrap, Hefty Stone and Firecracker use "Damage
        /// Item".
        /// </summary>
        public string ItemSound;
        private string thingAffected;
        /// <summary>
        /// Protected so that only subclasses create items; it does nothing, leaving the field
        /// initializers as every item's defaults.
        /// </summary>
        protected item()
        {
        }

        /// <summary>
        /// Category for the fish, milks, thrown items, Catnip, Lemon Wedge and Radio; each builds
        /// its effect into the ability field.
        /// </summary>
        [Serializable]
        public class Usable : Item.item
        {
            public Usable()
            {
            }
        }

        /// <summary>
        /// Category used only by the six treats.
        /// </summary>
        public class MenuUsable : Item.item
        {
            public MenuUsable()
            {
            }
        }

        /// <summary>
        /// Category for story items, which set only a name, a value of 0, a description and menu
        /// false.
        /// </summary>
        [Serializable]
        public class Key : Item.item
        {
            public Key()
            {
            }
        }

        [Serializable]
        public class Equipment : Item.item
        {
            /// <summary>
            /// Defaults to true for all equipment. Most headwear sets it false, while every body
            /// item except Jack Hammer's Belt sets it true, and collars and charms keep the
            /// default.
            /// </summary>
            public bool ShouldFlip = true;
            public Equipment()
            {

            }
        }

        [Serializable]
        public class CatSnap : Item.item
        {
            public CatSnap()
            {

            }
        }

        /// <summary>
        /// Collars hold charms in the charm array, whose length each subclass fixes: 1 for Worn,
        /// Dirty and Nugget's God Collar, 2 for Bell and Fishy, and 3 for Luxury, Studded and
        /// Spiked. The base constructor leaves charm null until a subclass assigns it.
        /// </summary>
        [Serializable]
        public class Collar : Item.item.Equipment
        {
            public int charmSlots;
            public Item.item.Charm[] charm;
            /// <summary>
            /// Slot1 to Slot3 read and write charm[0] to charm[2] directly, so only slots below
            /// charm.Length exist. For example, Slot2 on a one-slot collar indexes past the end and
            /// throws IndexOutOfRangeException.
            /// </summary>
            public Item.item.Charm Slot1
            {
                get
                {
                    return this.charm[0];
                }
                set
                {
                    this.charm[0] = value;
                }
            }

            public Item.item.Charm Slot2
            {
                get
                {
                    return this.charm[1];
                }
                set
                {
                    this.charm[1] = value;
                }
            }

            public Item.item.Charm Slot3
            {
                get
                {
                    return this.charm[2];
                }
                set
                {
                    this.charm[2] = value;
                }
            }

            public Collar()
            {
            }
        }

        /// <summary>
        /// Charms are equipment that go into a collar's slots; each subclass below adds a single
        /// stat status effect.
        /// </summary>
        [Serializable]
        public class Charm : Item.item.Equipment
        {
            public Charm()
            {
            }
        }

        [Serializable]
        public class Headwear : Item.item.Equipment
        {
            public Headwear()
            {
            }
        }

        [Serializable]
        public class Body : Item.item.Equipment
        {
            public Body()
            {
            }
        }

        [Serializable]
        public class LimeHelmet : Item.item.Headwear
        {
            /// <summary>
            /// Every ability in this file is built with a null argument, and each helmet instance
            /// creates its own ability objects, so no two items share one.
            /// </summary>
            public LimeHelmet()
            {
                this.name = "Lime Helmet";
                this.ItemValue = 500;
                this.Abilities.Add(new Ability.BraveMeow(null));
                this.Abilities.Add(new Ability.SultryMeow(null));
                this.Abilities.Add(new Ability.CreepyFace(null));
                this.Description = "This fashionable lime helmet can make any cat more charming";
                this.ShouldFlip = false;
            }
        }

        [Serializable]
        public class LightHelmet : Item.item.Headwear
        {
            public LightHelmet()
            {
                this.name = "Light Helmet";
                this.ItemValue = 500;
                this.Abilities.Add(new Ability.BlindingLight(null));
                this.Abilities.Add(new Ability.Enslashen(null));
                this.Abilities.Add(new Ability.ImpatientMeow(null));
                // Defence on headwear rises from Light Helmet's 5 to Hard Hat's 8, and Orange Vest
                // on the body gives 10.
                this.StatusEffects.Add(new StatusEffect.DefensePlus(5));
                this.Description = "Bats hate it! Provides some defense, while also scaring bats.";
                this.EquipmentPrefab = true;
                this.ShouldFlip = false;
            }
        }
        [Serializable]
        public class HardHat : Item.item.Headwear
        {
            public HardHat()
            {
                this.name = "Hard Hat";
                this.ItemValue = 500;
                this.Abilities.Add(new Ability.CautiousMeow(null));
                this.Abilities.Add(new Ability.GroupPound(null));
                this.Abilities.Add(new Ability.DevastatingMockery(null));
                this.StatusEffects.Add(new StatusEffect.DefensePlus(8));
                this.Description = "Provides some excellent defense. Safety first!";
                this.EquipmentPrefab = true;
                this.ShouldFlip = false;
            }
        }
        [Serializable]
        public class JackOLantern : Item.item.Headwear
        {
            public JackOLantern()
            {
                this.name = "Jack-o'-Lantern";
                this.ItemValue = 500;
                this.Abilities.Add(new Ability.CreepyFace(null));
                this.Abilities.Add(new Ability.DevastatingMockery(null));
                this.StatusEffects.Add(new StatusEffect.StrengthPlus(5));
                this.StatusEffects.Add(new StatusEffect.CharmPlus(5));
                this.Description = "Oooh, very spooky. Careful not to scare anyone.";
                this.EquipmentPrefab = true;
                this.ShouldFlip = false;
            }
        }
        [Serializable]
        public class Goggles : Item.item.Headwear
        {
            public Goggles()
            {
                this.name = "Goggles";
                this.ItemValue = 500;
                this.Abilities.Add(new Ability.Roadkiller(null));
                this.Abilities.Add(new Ability.Bat(null));
                this.Abilities.Add(new Ability.Swat(null));
                this.StatusEffects.Add(new StatusEffect.FinessePlus(5));
                this.Description = "Zero in on your targets with extra precision!";
                this.EquipmentPrefab = true;
                this.ShouldFlip = true;
            }
        }
        [Serializable]
        public class FetchsHat : Item.item.Headwear
        {
            public FetchsHat()
            {
                this.name = "Fetch's Hat";
                this.ItemValue = 500;
                this.Abilities.Add(new Ability.Inspire(null));
                this.Abilities.Add(new Ability.HealingLickPlus(null));
                this.Abilities.Add(new Ability.SultryMeow(null));
                this.Abilities.Add(new Ability.BraveMeow(null));
                this.StatusEffects.Add(new StatusEffect.CharmPlus(10));
                this.Description = "Well now, don't y'all look dapper?";
                this.EquipmentPrefab = true;
                this.ShouldFlip = false;
            }
        }
        [Serializable]
        public class PinkBunnyEars : Item.item.Headwear
        {
            public PinkBunnyEars()
            {
                this.name = "Pink Bunny Ears";
                this.ItemValue = 100;
                this.Abilities.Add(new Ability.GrossLick(null));
                this.Abilities.Add(new Ability.Inspire(null));
                this.Description = "Imitate the noble bunny with these cute pink ears.";
                this.ShouldFlip = true;
            }
        }

        [Serializable]
        public class WhiteBunnyEars : Item.item.Headwear
        {
            public WhiteBunnyEars()
            {
                this.name = "White Bunny Ears";
                this.ItemValue = 100;
                this.Abilities.Add(new Ability.Sleepysong(null));
                this.Abilities.Add(new Ability.FangFlash(null));
                this.Description = "Imitate the noble bunny with these regal white ears.";
                this.ShouldFlip = true;
            }
        }

        [Serializable]
        public class RedBow : Item.item.Headwear
        {
            public RedBow()
            {
                this.name = "Red Bow";
                this.ItemValue = 100;
                this.Abilities.Add(new Ability.Lacerate(null));
                this.Abilities.Add(new Ability.OmNomNom(null));
                this.Description = "In cat culture, only the strongest of cats are allowed the honour" +
                    " of distinguishing themselves with a red bow.";
                this.ShouldFlip = false;
            }
        }
        [Serializable]
        public class AppleHat : Item.item.Headwear
        {
            public AppleHat()
            {
                this.name = "Apple Hat";
                this.ItemValue = 100;
                this.Abilities.Add(new Ability.WarMeow(null));
                this.Abilities.Add(new Ability.TacticalMeow(null));
                this.Description = "Cry 'Havoc!,' and let slip the cats of war.";

                this.ShouldFlip = false;
            }
        }

        [Serializable]
        public class LionMane : Item.item.Headwear
        {
            /// <summary>
            /// Sets only a name and a value, so it keeps a null description, empty ability and
            /// effect lists, and the default ShouldFlip of true.
            /// </summary>
            public LionMane()
            {
                this.name = "Lion Mane";
                this.ItemValue = 500;
            }
        }
        [Serializable]
        public class CaticornHorn : Item.item.Headwear
        {
            public CaticornHorn()
            {
                this.name = "Caticorn Horn";
                this.ItemValue = 500;
                this.Abilities.Add(new Ability.PoisonNick(null));
                this.Abilities.Add(new Ability.LaceratingPoke(null));
                this.Abilities.Add(new Ability.SavageSlash(null));
                this.ShouldFlip = true;
                this.Description = "Live the legend of the Caticorn: a glorious cat with a single horn.";
            }
        }
        [Serializable]
        public class NuggetsBeret : Item.item.Headwear
        {
            /// <summary>
            /// Shares its description text with Beret below but has a different name and different
            /// abilities, so name lookups still tell them apart; it is the one headwear the
            /// starting inventory holds one of.
            /// </summary>
            public NuggetsBeret()
            {
                this.name = "Nugget's Beret";
                this.ItemValue = 50;
                this.Abilities.Add(new Ability.Enslashen(null));
                this.Abilities.Add(new Ability.SinkTeeth(null));
                this.ShouldFlip = false;
                this.Description = "Every Catmando is issued one of these berets.";
            }
        }
        [Serializable]
        public class Beret : Item.item.Headwear
        {
            /// <summary>
            /// The class is Beret, but the name string, which every lookup uses, is "Catmando
            /// Beret"; likewise FluffleBeret below is found by "Sergeant Beret".
            /// </summary>
            public Beret()
            {
                this.name = "Catmando Beret";
                this.ItemValue = 50;
                this.Abilities.Add(new Ability.BodySmash(null));
                this.Abilities.Add(new Ability.PrecisionStrike(null));
                this.ShouldFlip = false;
                this.Description = "Every Catmando is issued one of these berets.";
            }
        }
        [Serializable]
        public class FluffleBeret : Item.item.Headwear
        {
            public FluffleBeret()
            {
                this.name = "Sergeant Beret";
                this.ItemValue = 100;
                this.Abilities.Add(new Ability.FangFlash(null));
                this.Abilities.Add(new Ability.SavageSlash(null));
                this.ShouldFlip = false;
                this.Description = "A beret issued to Catmando sergeants. Just don't tell anyone about this, okay?";
            }
        }
        [Serializable]
        public class RubberHelmet : Item.item.Headwear
        {
            /// <summary>
            /// Passes a negative amount, -5, to SpeedPlus and pairs it with ElectricShield; Rubber
            /// Armour below uses the same pair.
            /// </summary>
            public RubberHelmet()
            {
                name = "Rubber Helmet";
                this.ItemValue = 500;
                this.StatusEffects.Add(new StatusEffect.SpeedPlus(-5));
                this.ShouldFlip = false;
                this.StatusEffects.Add(new StatusEffect.ElectricShield());
                this.Description = "I'd like to see electricity hurt me now!";
            }
        }

        [Serializable]
        public class BananaSuit : Item.item.Body
        {
            public BananaSuit()
            {
                this.name = "Banana Suit";
                this.ItemValue = 100;
                this.Abilities.Add(new Ability.CautiousMeow(null));
                this.Abilities.Add(new Ability.ImpatientMeow(null));
                this.ShouldFlip = true;
                this.Description = "A fierce banana suit worn by Fort Pawprint's most brilliant tacticians!";
            }
        }
        [Serializable]
        public class OrangeVest : Item.item.Body
        {
            public OrangeVest()
            {
                this.name = "Orange Vest";
                this.ItemValue = 500;
                this.StatusEffects.Add(new StatusEffect.DefensePlus(10));
                this.StatusEffects.Add(new StatusEffect.CouragePlus(10));
                this.Abilities.Add(new Ability.WarMeow(null));
                this.Abilities.Add(new Ability.TacticalMeow(null));
                this.Abilities.Add(new Ability.ImpatientMeow(null));
                this.Abilities.Add(new Ability.CautiousMeow(null));
                this.Abilities.Add(new Ability.SultryMeow(null));
                this.Abilities.Add(new Ability.BraveMeow(null));
                this.ShouldFlip = true;
                this.Description = "Just wearing this puts you at ease. It feels so very safe.";
            }
        }
        [Serializable]
        public class RubberArmour : Item.item.Body
        {
            public RubberArmour()
            {
                name = "Rubber Armour";
                this.ItemValue = 500;
                this.StatusEffects.Add(new StatusEffect.SpeedPlus(-5));
                this.StatusEffects.Add(new StatusEffect.ElectricShield());
                this.ShouldFlip = true;
                this.Description = "Heavy, but this should reduce the damage from electricity.";
            }
        }
        /// <summary>
        /// The donuts and nigiri are Body equipment rather than usable food: they add abilities and
        /// set no ability field, menu flag or HP tag.
        /// </summary>
        [Serializable]
        public class ChocolateDonut : Item.item.Body
        {
            public ChocolateDonut()
            {
                this.name = "Chocolate Donut";
                this.ItemValue = 100;
                this.Abilities.Add(new Ability.Bat(null));
                this.Abilities.Add(new Ability.Swat(null));
                this.ShouldFlip = true;
                this.Description = "Probably not a flotation device.";
            }
        }
        [Serializable]
        public class StrawberryDonut : Item.item.Body
        {
            public StrawberryDonut()
            {
                this.name = "Strawberry Donut";
                this.ItemValue = 500;
                this.Abilities.Add(new Ability.NotwithstandingClaws(null));
                this.Abilities.Add(new Ability.DevastatingMockery(null));
                this.ShouldFlip = true;
                this.Description = "Definitely not a flotation device.";
            }
        }
        [Serializable]
        public class ShrimpNigiri : Item.item.Body
        {
            public ShrimpNigiri()
            {
                this.name = "Shrimp Nigiri";
                this.ItemValue = 100;
                this.Abilities.Add(new Ability.GroupPound(null));
                this.Abilities.Add(new Ability.HealingLickPlus(null));
                this.ShouldFlip = true;
                this.Description = "Embody the mighty shrimp.";
            }
        }
        [Serializable]
        public class SalmonNigiri : Item.item.Body
        {
            public SalmonNigiri()
            {
                this.name = "Salmon Nigiri";
                this.ItemValue = 100;
                this.Abilities.Add(new Ability.RenewingGroom(null));
                this.Abilities.Add(new Ability.SelfCare(null));
                this.ShouldFlip = true;
                this.Description = "Any cat possessing the combat acumen to not eat the salmon is rewarded with" +
                    " unmatched utility in combat.";
            }
        }
        [Serializable]
        public class TamagoNigiri : Item.item.Body
        {
            public TamagoNigiri()
            {
                this.name = "Tamago Nigiri";
                this.ItemValue = 100;
                this.Abilities.Add(new Ability.HealingLick(null));
                this.Abilities.Add(new Ability.Envenomate(null));
                this.ShouldFlip = true;
                this.Description = "Mmm. Eggy.";
            }
        }
        [Serializable]
        public class JackHammersBelt : Item.item.Body
        {
            public JackHammersBelt()
            {
                this.name = "Jack Hammer's Belt";
                this.ItemValue = 100;
                this.StatusEffects.Add(new StatusEffect.StrengthPlus(10));
                this.Abilities.Add(new Ability.Collapse(null));
                this.Abilities.Add(new Ability.WarMeow(null));
                this.Abilities.Add(new Ability.BodySmash(null));
                this.EquipmentPrefab = true;
                this.ShouldFlip = false;
                this.Description = "Wearing a jackhammer? It's insane, but you learned a few tricks from Jack Hammer.";
            }
        }
        [Serializable]
        public class NuggetsGodCollar : Item.item.Collar
        {
            /// <summary>
            /// Adds a long ability list, three immunities and four status effects built with a
            /// strength of 0; its single charm slot means only Slot1 is valid.
            /// </summary>
            public NuggetsGodCollar()
            {
                this.name = "Nugget's God Collar";
                this.charm = new Item.item.Charm[1];
                this.ItemValue = 500;
                this.Abilities.Add(new Ability.Obliterate(null));
                this.Abilities.Add(new Ability.SpikeMissile(null));
                this.Abilities.Add(new Ability.PoisonNick(null));
                this.Abilities.Add(new Ability.Lacerate(null));
                this.Abilities.Add(new Ability.Sleepysong(null));
                this.Abilities.Add(new Ability.HealingLick(null));
                this.Abilities.Add(new Ability.HealingLickPlus(null));
                this.Abilities.Add(new Ability.WarMeow(null));
                this.Abilities.Add(new Ability.TacticalMeow(null));
                this.Abilities.Add(new Ability.CautiousMeow(null));
                this.Abilities.Add(new Ability.SultryMeow(null));
                this.Abilities.Add(new Ability.BraveMeow(null));
                this.Abilities.Add(new Ability.ImpatientMeow(null));
                this.Abilities.Add(new Ability.GrossLick(null));
                this.Abilities.Add(new Ability.Enslashen(null));
                this.Abilities.Add(new Ability.LaceratingPoke(null));
                this.Abilities.Add(new Ability.Envenomate(null));
                this.Abilities.Add(new Ability.PrecisionStrike(null));
                this.Abilities.Add(new Ability.SavageSlash(null));
                this.Abilities.Add(new Ability.SinkTeeth(null));
                this.Abilities.Add(new Ability.BodySmash(null));
                this.Abilities.Add(new Ability.GroupPound(null));
                this.Abilities.Add(new Ability.FangFlash(null));
                this.Abilities.Add(new Ability.SelfCare(null));
                this.Abilities.Add(new Ability.Inspire(null));
                this.Abilities.Add(new Ability.DevastatingMockery(null));
                this.Abilities.Add(new Ability.RenewingGroom(null));
                this.Abilities.Add(new Ability.CreepyFace(null));
                this.Abilities.Add(new Ability.OmNomNom(null));
                this.Abilities.Add(new Ability.Swat(null));
                this.Abilities.Add(new Ability.Bat(null));
                this.Abilities.Add(new Ability.NotwithstandingClaws(null));
                this.Immunities.Add(new StatusEffect.Sleep());
                this.Immunities.Add(new StatusEffect.Bleeding());
                this.Immunities.Add(new StatusEffect.Distracted());
                this.StatusEffects.Add(new StatusEffect.StrengthPlus(0));
                this.StatusEffects.Add(new StatusEffect.DefenseMinus(0));
                this.StatusEffects.Add(new StatusEffect.SpeedPlus(0));
                this.StatusEffects.Add(new StatusEffect.FinessePlus(0));
                this.Description = "This magnificent collar is for testing only.";
            }
        }

        [Serializable]
        public class WornCollar : Item.item.Collar
        {
            public WornCollar()
            {
                this.name = "Worn Collar";
                this.charm = new Item.item.Charm[1];
                this.ItemValue = 50;
                this.Description = "Nugget's had this old thing for a long time.";
            }
        }

        [Serializable]
        public class BellCollar : Item.item.Collar
        {
            public BellCollar()
            {
                this.name = "Bell Collar";
                this.charm = new Item.item.Charm[2];
                this.Immunities.Add(new StatusEffect.Sleep());
                this.ItemValue = 100;
                this.Description = "Pretty good. It's comfy and a little shiny. The bell keeps you awake.";
            }
        }

        [Serializable]
        public class DirtyCollar : Item.item.Collar
        {
            public DirtyCollar()
            {
                this.name = "Dirty Collar";
                this.charm = new Item.item.Charm[1];
                this.ItemValue = 50;
                this.Description = "So ratty you worry it's going to fall right off and disintegrate";
            }
        }

        [Serializable]
        public class FishyCollar : Item.item.Collar
        {
            public FishyCollar()
            {
                this.name = "Fishy Collar";
                this.charm = new Item.item.Charm[2];
                this.Immunities.Add(new StatusEffect.Distracted());
                this.ItemValue = 500;
                this.Description = "Tough and... squeaky? Reminds you of the fish you wish you were eating.";
            }
        }

        [Serializable]
        public class LuxuryCollar : Item.item.Collar
        {
            public LuxuryCollar()
            {
                this.name = "Luxury Collar";
                this.charm = new Item.item.Charm[3];
                this.StatusEffects.Add(new StatusEffect.CharmPlus(5));
                this.ItemValue = 500;
                this.Description = "Oh ho. This is a collar befitting the most luxurious of cats. Very fancy indeed.";
            }
        }
        [Serializable]
        public class StuddedCollar : Item.item.Collar
        {
            public StuddedCollar()
            {
                this.name = "Studded Collar";
                this.charm = new Item.item.Charm[3];
                this.StatusEffects.Add(new StatusEffect.DefensePlus(5));
                this.ItemValue = 500;
                this.Description = "Practical, defence-oriented collar with three charm slots!";
            }
        }
        [Serializable]
        public class SpikedCollar : Item.item.Collar
        {
            public SpikedCollar()
            {
                this.name = "Spiked Collar";
                this.charm = new Item.item.Charm[3];
                this.Abilities.Add(new Ability.SpikeMissile(null));
                this.StatusEffects.Add(new StatusEffect.StrengthPlus(5));
                // At 10000 this has the highest ItemValue of any item.
                this.ItemValue = 10000;
                this.Description = "Ripped from the electric menace, Barkplug himself. Allows you to steal his Spike Missile attack.";
            }
        }

        [Serializable]
        public class SharkCharm : Item.item.Charm
        {
            /// <summary>
            /// Each charm adds one status effect with a strength of 5, except Knifefish Charm,
            /// which passes 1.
            /// </summary>
            public SharkCharm()
            {
                this.name = "Shark Charm";
                this.description = "Has six rows of teeth. Slight boost to Strength.";
                this.StatusEffects.Add(new StatusEffect.StrengthPlus(5));
                this.ItemValue = 100;
            }
        }

        [Serializable]
        public class KnifefishCharm : Item.item.Charm
        {
            public KnifefishCharm()
            {
                this.name = "Knifefish Charm";
                this.description = "Is this thing electric? Slight boost to Finesse.";
                this.StatusEffects.Add(new StatusEffect.FinessePlus(1));
                this.ItemValue = 500;
            }
        }

        [Serializable]
        public class SailfishCharm : Item.item.Charm
        {
            public SailfishCharm()
            {
                this.name = "Sailfish Charm";
                this.description = "By the spirit of the sailfish, enjoy a slight boost to Speed.";
                this.StatusEffects.Add(new StatusEffect.SpeedPlus(5));
                this.ItemValue = 100;
            }
        }

        [Serializable]
        public class TunaCharm : Item.item.Charm
        {
            public TunaCharm()
            {
                this.name = "Tuna Charm";
                this.description = "Smells delicious. Slight boost to Defense.";
                this.StatusEffects.Add(new StatusEffect.DefensePlus(5));
                this.ItemValue = 100;
            }
        }

        [Serializable]
        public class PufferfishCharm : Item.item.Charm
        {
            public PufferfishCharm()
            {
                this.name = "Pufferfish Charm";
                this.description = "Increases in size when danger's near! Slight boost to Charm.";
                this.StatusEffects.Add(new StatusEffect.CharmPlus(5));
                this.ItemValue = 100;
            }
        }

        [Serializable]
        public class SalmonCharm : Item.item.Charm
        {
            public SalmonCharm()
            {
                this.name = "Salmon Charm";
                this.description = "Smells slightly smokey. Slight boost to Courage.";
                this.StatusEffects.Add(new StatusEffect.CouragePlus(5));
                this.ItemValue = 100;
            }
        }

        [Serializable]
        public class OldFish : Item.item.Usable
        {
            /// <summary>
            /// Heal and effort items follow one pattern: set EffectSize, pass it with the item's
            /// name to BasicItemHeal or BasicItemEffort, set menu true, and tag HP or EP as Poor,
            /// Good or High by tier.
            /// </summary>
            public OldFish()
            {
                this.name = "Old Fish";
                this.ItemValue = 10;
                this.EffectSize = 20;
                // EffectSize is assigned on the line above so that the ability receives 20; every
                // usable constructor keeps this order.
                this.ability = new Ability.BasicItemHeal(null, this.EffectSize, "Old Fish");
                this.Description = "It's old, but it's edible. Heals 25 HP.";
                this.menu = true;
                this.count = 0;
                this.HP = Item.item.EffectStrength.Poor;
                this.ItemSound = "Heal Item";
            }
        }

        [Serializable]
        public class TastyFish : Item.item.Usable
        {
            public TastyFish()
            {
                this.name = "Tasty Fish";
                this.ItemValue = 50;
                this.EffectSize = 50;
                this.ability = new Ability.BasicItemHeal(null, this.EffectSize, "Tasty Fish");
                this.Description = "Looks pretty good! Heals 50 HP.";
                this.menu = true;
                this.count = 0;
                this.HP = Item.item.EffectStrength.Good;
                this.ItemSound = "Heal Item";
            }
        }

        [Serializable]
        public class DeliciousFish : Item.item.Usable
        {
            public DeliciousFish()
            {
                this.name = "Delicious Fish";
                this.ItemValue = 400;
                this.EffectSize = 200;
                this.ability = new Ability.BasicItemHeal(null, this.EffectSize, "Delicious Fish");
                this.Description = "Mmmm delicious fish. Heals 75 HP.";
                this.menu = true;
                this.count = 0;
                this.HP = Item.item.EffectStrength.High;
                this.ItemSound = "Heal Item";
            }
        }

        [Serializable]
        public class OldMilk : Item.item.Usable
        {
            /// <summary>
            /// Milks use BasicItemEffort and tag EP instead of HP; their EffectSize runs 10, 50 and
            /// 200 across the three tiers.
            /// </summary>
            public OldMilk()
            {
                this.name = "Old Milk";
                this.ItemValue = 100;
                this.EffectSize = 10;
                this.ability = new Ability.BasicItemEffort(null, this.EffectSize, "Old Milk");
                this.Description = "Gross. But you can stomach it. Heals 10 EP.";
                this.menu = true;
                this.count = 0;
                this.EP = Item.item.EffectStrength.Poor;
                this.ItemSound = "Heal Item";
            }
        }

        [Serializable]
        public class TastyMilk : Item.item.Usable
        {
            public TastyMilk()
            {
                this.name = "Tasty Milk";
                this.ItemValue = 300;
                this.EffectSize = 50;
                this.ability = new Ability.BasicItemEffort(null, this.EffectSize, "Tasty Milk");
                this.Description = "A serving of nice milk. Heals 15 EP.";
                this.menu = true;
                this.count = 0;
                this.EP = Item.item.EffectStrength.Good;
                this.ItemSound = "Heal Item";
            }
        }

        [Serializable]
        public class DeliciousMilk : Item.item.Usable
        {
            public DeliciousMilk()
            {
                this.name = "Delicious Milk";
                this.ItemValue = 700;
                this.EffectSize = 200;
                this.ability = new Ability.BasicItemEffort(null, this.EffectSize, "Delicious Milk");
                this.Description = "This is some premium stuff. Heals 20 EP.";
                this.menu = true;
                this.count = 0;
                this.EP = Item.item.EffectStrength.High;
                this.ItemSound = "Heal Item";
            }
        }

        [Serializable]
        public class Stick : Item.item.Usable
        {
            public Stick()
            {
                this.name = "Stick";
                this.ItemValue = 50;
                this.EffectSize = 1;
                // Distracted is added before the ability is built, so the list handed to
                // BasicItemStatusEnemy already holds it.
                this.StatusEffects.Add(new StatusEffect.Distracted());
                this.ability = new Ability.BasicItemStatusEnemy(null, this.EffectSize, "Stick", StatusEffects);
                this.Description = "Should distract most dogs!";
                this.menu = false;
                // Names are exact strings, so Labradolt and LabradoltV2 need separate entries.
                this.OnlyWorksOn.Add("Lost Dog");
                this.OnlyWorksOn.Add("Noisy Dog");
                this.OnlyWorksOn.Add("Vicious Mutt");
                this.OnlyWorksOn.Add("Labradolt");
                this.OnlyWorksOn.Add("LabradoltV2");
                this.ItemSound = "Stick Item";
            }
        }

        [Serializable]
        public class Pebble : Item.item.Usable
        {
            /// <summary>
            /// Thrown items all use BasicItemDamage and differ by EffectSize: Pebble 30, Metal
            /// Scrap 60, Hefty Stone 200 and Firecracker 100.
            /// </summary>
            public Pebble()
            {
                this.name = "Pebble";
                this.ItemValue = 50;
                this.EffectSize = 30;
                this.ability = new Ability.BasicItemDamage(null, this.EffectSize, "Pebble");
                this.Description = "Throw it at your enemies for a little damage.";
                this.menu = false;
                this.HP = Item.item.EffectStrength.Poor;
                this.ItemSound = "Damage Item";
            }
        }

        [Serializable]
        public class MetalScrap : Item.item.Usable
        {
            public MetalScrap()
            {
                this.name = "Metal Scrap";
                this.ItemValue = 150;
                this.EffectSize = 60;
                this.ability = new Ability.BasicItemDamage(null, this.EffectSize, "Metal Scrap");
                this.Description = "Not too useful, but you can throw it at stuff for some damage.";
                this.menu = false;
                this.HP = Item.item.EffectStrength.Good;
                this.ItemSound = "Damage Item";
            }
        }

        [Serializable]
        public class HeftyStone : Item.item.Usable
        {
            public HeftyStone()
            {
                this.name = "Hefty Stone";
                this.ItemValue = 500;
                this.EffectSize = 200;
                this.ability = new Ability.BasicItemDamage(null, this.EffectSize, "Hefty Stone");
                this.Description = "What are you gonna do with a stone this hefty? Chuck it at an enemy for some decent damage.";
                this.menu = false;
                this.HP = Item.item.EffectStrength.Good;
                this.ItemSound = "Damage Item";
            }
        }

        [Serializable]
        public class Catnip : Item.item.Usable
        {
            public Catnip()
            {
                this.name = "Catnip";
                this.ItemValue = 1000;
                this.EffectSize = 100;
                // As with Stick, Buzzed goes into StatusEffects before the list is passed, here to
                // BasicItemStatus rather than the enemy-targeted variant.
                this.StatusEffects.Add(new StatusEffect.Buzzed());
                this.ability = new Ability.BasicItemStatus(null, this.EffectSize, "Catnip", StatusEffects);
                this.Description = "Ooooh what is this? Use it use it use it. Regenerates Effort.";
                this.menu = false;
                this.ItemSound = "Effect Item";
            }
        }

        [Serializable]
        public class Firecracker : Item.item.Usable
        {
            public Firecracker()
            {
                this.name = "Firecracker";
                this.ItemValue = 1000;
                this.EffectSize = 100;
                this.ability = new Ability.BasicItemDamage(null, this.EffectSize, "Firecracker");
                this.Description = "Throw this to disarm your enemy's defenses! Instantly Exposes them!";
                this.menu = false;
                // The only item here that sets EX, leaving HP at None.
                this.EX = Item.item.EffectStrength.Extreme;
                this.ItemSound = "Damage Item";
            }
        }

        [Serializable]
        public class TeaPot : Item.item.Key
        {
            /// <summary>
            /// Key items carry no ability, effect or sound, and their ItemValue is 0.
            /// </summary>
            public TeaPot()
            {
                this.name = "Tea Pot";
                this.ItemValue = 0;
                this.Description = "A hot pot of tea made for Sergeant Fluffles by Coriander.";
                this.menu = false;
            }
        }

        [Serializable]
        public class RubberTire : Item.item.Key
        {
            public RubberTire()
            {
                this.name = "Rubber Tire";
                this.ItemValue = 0;
                this.Description = "Found near an abandoned vehicle. Springy.";
                this.menu = false;
            }
        }

        [Serializable]
        public class Saw : Item.item.Key
        {
            public Saw()
            {
                this.name = "Saw";
                this.ItemValue = 0;
                this.Description = "A saw. This could be used to cut stuff.";
                this.menu = false;
            }
        }

        [Serializable]
        public class Rope : Item.item.Key
        {
            public Rope()
            {
                this.name = "Rope";
                this.ItemValue = 0;
                this.Description = "A length of rope. Tie stuff together!";
                this.menu = false;
            }
        }

        [Serializable]
        public class Planks : Item.item.Key
        {
            public Planks()
            {
                this.name = "Planks";
                this.ItemValue = 0;
                this.Description = "Water is yucky. Traverse it with these planks.";
                this.menu = false;
            }
        }
        [Serializable]
        public class Jackhammer : Item.item.Key
        {
            public Jackhammer()
            {
                this.name = "Jackhammer";
                this.ItemValue = 0;
                this.Description = "This mystical artifact can smash some boulders!";
                this.menu = false;
            }
        }
        [Serializable]
        public class Wirecutters : Item.item.Key
        {
            public Wirecutters()
            {
                this.name = "Wirecutters";
                this.ItemValue = 0;
                this.Description = "These legendary blades can cut through any (weak) fence!";
                this.menu = false;
            }
        }

        [Serializable]
        public class BrokenBelt : Item.item.Key
        {
            public BrokenBelt()
            {
                this.name = "Broken Belt";
                this.ItemValue = 0;
                this.Description = "Jack Hammer dropped this, but it's broken...";
                this.menu = false;
            }
        }

        [Serializable]
        public class SharkTreat : Item.item.MenuUsable
        {
            /// <summary>
            /// Treats pass EffectSize 1 to BasicItemBoost and record their target stat in
            /// StatAffected; Knifefish Treat is priced at 500, the others at 100.
            /// </summary>
            public SharkTreat()
            {
                this.name = "Shark Treat";
                this.ItemValue = 100;
                this.EffectSize = 1;
                this.ability = new Ability.BasicItemBoost(null, this.EffectSize, "Shark Treat");
                this.Description = "By the power of the Shark, enjoy a permanent boost to Strength.";
                this.menu = true;
                this.count = 0;
                this.StatAffected = Combatant._stat.Strength;
            }
        }

        [Serializable]
        public class KnifefishTreat : Item.item.MenuUsable
        {
            public KnifefishTreat()
            {
                this.name = "Knifefish Treat";
                this.ItemValue = 500;
                this.EffectSize = 1;
                this.ability = new Ability.BasicItemBoost(null, this.EffectSize, "Knifefish Treat");
                this.Description = "Channel the Knifefish, enjoy a permanent boost to Finesse.";
                this.menu = true;
                this.count = 0;
                this.StatAffected = Combatant._stat.Finesse;
            }
        }

        [Serializable]
        public class SailfishTreat : Item.item.MenuUsable
        {
            public SailfishTreat()
            {
                this.name = "Sailfish Treat";
                this.ItemValue = 100;
                this.EffectSize = 1;
                this.ability = new Ability.BasicItemBoost(null, this.EffectSize, "Sailfish Treat");
                this.Description = "Absorb the swiftness of the Sailfish, enjoy a permanent boost to Speed.";
                this.menu = true;
                this.count = 0;
                this.StatAffected = Combatant._stat.Speed;
            }
        }

        [Serializable]
        public class TunaTreat : Item.item.MenuUsable
        {
            public TunaTreat()
            {
                this.name = "Tuna Treat";
                this.ItemValue = 100;
                this.EffectSize = 1;
                this.ability = new Ability.BasicItemBoost(null, this.EffectSize, "Tuna Treat");
                this.Description = "A scrap of the hardy tuna, enjoy a permanent boost to Defense.";
                this.menu = true;
                this.count = 0;
                this.StatAffected = Combatant._stat.Defense;
            }
        }

        [Serializable]
        public class PufferfishTreat : Item.item.MenuUsable
        {
            public PufferfishTreat()
            {
                this.name = "Pufferfish Treat";
                this.ItemValue = 100;
                this.EffectSize = 1;
                this.ability = new Ability.BasicItemBoost(null, this.EffectSize, "Pufferfish Treat");
                this.Description = "Bloat up and enjoy a permanent boost to Charm.";
                this.menu = true;
                this.count = 0;
                this.StatAffected = Combatant._stat.Charm;
            }
        }

        [Serializable]
        public class SalmonTreat : Item.item.MenuUsable
        {
            public SalmonTreat()
            {
                this.name = "Salmon Treat";
                this.ItemValue = 100;
                this.EffectSize = 1;
                this.ability = new Ability.BasicItemBoost(null, this.EffectSize, "Salmon Treat");
                this.Description = "Good for you and tasty to boot, enjoy a permanent boost to Courage.";
                this.menu = true;
                this.count = 0;
                this.StatAffected = Combatant._stat.Courage;
            }
        }

        [Serializable]
        public class LemonWedge : Item.item.Usable
        {
            /// <summary>
            /// Lists Down in RemovesStatus, adds nothing to StatusEffects, and tags HP as Good.
            /// </summary>
            public LemonWedge()
            {
                this.name = "Lemon Wedge";
                this.ItemValue = 200;
                this.EffectSize = 1;
                this.ability = new Ability.BasicItemStatus(null, this.EffectSize, "Lemon Wedge", StatusEffects);
                this.Description = "Eurgh. One squirt of this is enough to get you back up from Down.";
                this.menu = false;
                this.count = 0;
                this.RemovesStatus.Add(new StatusEffect.Down());
                this.HP = Item.item.EffectStrength.Good;
                this.ItemSound = "Revive Item";
            }
        }
        [Serializable]
        public class Radio : Item.item.Usable
        {
            /// <summary>
            /// The only item with more than one use: uses and OriginalUses start at 4 and reusable
            /// is true. It also sets OriginalDescription and BrokenDescription, which ResetUses and
            /// ChangeDescription switch between.
            /// </summary>
            public Radio()
            {
                this.name = "Radio";
                this.ItemValue = 0;
                this.EffectSize = 1;
                this.Description = "A mysterious radio from a broken vehicle. May distract Barkplug as long as the power holds out.";
                // This must match the starting Description so that ResetUses brings back the same
                // text the item began with.
                this.OriginalDescription = "A mysterious radio from a broken vehicle. May distract Barkplug as long as the power holds out.";
                this.BrokenDescription = "Oh no! It's out of power! It won't be any use now!";
                this.menu = false;
                this.count = 0;
                this.reusable = true;
                // uses and OriginalUses are set together; if only uses changed, the first
                // ResetUses would put the count back to OriginalUses.
                this.uses = 4;
                this.OriginalUses = 4;
                this.StatusEffects.Add(new StatusEffect.Distracted());
                // Distracted is already in StatusEffects when the list is passed, the same order
                // Stick uses.
                this.ability = new Ability.BasicItemStatusEnemy(null, this.EffectSize, "Radio", StatusEffects);
                this.OnlyWorksOn.Add("Barkplug");
                this.ItemSound = "Radio";
            }
        }

        /// <summary>
        /// Members take the implicit values 0 to 4 in the order listed, with None as 0, so an
        /// unassigned HP, EP or EX field reads as None. Reordering the members would change what
        /// unassigned fields and any stored numbers mean.
        /// </summary>
        [Serializable]
        public enum EffectStrength
        {
            None,
            Poor,
            Good,
            High,
            Extreme
        }

        [Serializable]
        public enum SubType
        {
            Healing,
            Status,
            Throwing,
            StatIncrease,
            Buff,
            Headwear,
            Body,
            CollarCharm,
            Cat,
            Dog,
            Raccoon,
            Bird,
            Prop,
            None
        }

        [Serializable]
        public enum Type
        {
            Consumable,
            Accessory,
            KeyItem,
            CatSnap
        }
    }
}
