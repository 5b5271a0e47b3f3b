using UnityEngine;
using static Make;

// The scripted battles' events ("CombatEvents/<list>", each a CombatEvents asset listing its CombatEvent assets) and the
// objects they create ("CombatEvents/Objects/<name>"): the yard's ambush, and the tutorial's six steps.
public static class ScriptedEvents
{
    static readonly string[] tutorial = { "Tap Scratch, then the dog.", "Tap Pounce, then the dog.",
        "Open Mewgic, pick Enslashen, then the dog.", "Open Item, pick the Pebble, then the dog.",
        "Tap Bite, then the dog.", "Tap Run, then a cat: in training you always get away." };

    public static void Register()
    {
        Engine.Asset("CombatEvents/Yard Ambush", () => List("Yard Ambush",
            // the magpie keeps behind the raccoon while it stands
            new CombatEvent { name = "Magpie Hides", IfEnemyPresent = "Hungry Raccoon", RemoveTarget = "Mean Magpie" },
            new CombatEvent { name = "Raccoon Calls", OnTotalRound = 2, InstantiateObject = "Raccoon Calls" },
            new CombatEvent { name = "Raccoon Rages", OnEndOfTurn = true, OnEnemyHealthPercentName = "Hungry Raccoon",
                OnEnemyHealthPercentNumber = 50, FireOnce = true, InstantiateObject = "Raccoon Rages" },
            new CombatEvent { name = "Raccoon Dizzy", OnEnemyExposed = "Hungry Raccoon", FireOnce = true, HoldNextCombatant = true,
                AnimationTargetName = "Hungry Raccoon", AnimationBoolName = "Dizzy", AnimationBoolValue = true, InstantiateObject = "Raccoon Dizzy" },
            new CombatEvent { name = "Magpie Flees", OnEnemyDefeat = "Hungry Raccoon", DefeatEnemy = "Mean Magpie" },
            new CombatEvent { name = "Dog Flees", OnEnemyDefeat = "Hungry Raccoon", DefeatEnemy = "Lost Dog" }));
        Engine.Asset("CombatEvents/Objects/Raccoon Calls", () =>
        {
            GameObject call = Banner("Raccoon Calls", "The raccoon calls for help: a Lost Dog joins the fight!");
            call.AddComponent<CombatAnimation>();
            Engine.OnceAnimation(call.Get<Animator>(), 1f, "SummonEnemy", "Lost Dog");
            return call;
        });
        Engine.Asset("CombatEvents/Objects/Raccoon Rages", () => Banner("Raccoon Rages", "The raccoon is hurt and furious!"));
        Engine.Asset("CombatEvents/Objects/Raccoon Dizzy", () => Banner("Raccoon Dizzy", "The raccoon is exposed and dizzy!"));

        CombatEvent[] steps = new CombatEvent[tutorial.Length];
        for (int i = 0; i < tutorial.Length; i++)
        {
            string name = "Tutorial" + (i + 1);
            steps[i] = new CombatEvent { name = name, OnPlayerRound = i + 1, InstantiateObject = name };
            string text = tutorial[i];
            Engine.Asset("CombatEvents/Objects/" + name, () => Step(name, text));
        }
        Engine.Asset("CombatEvents/Tutorial Events", () => List("Tutorial Events", steps));
    }

    static CombatEvents List(string name, params CombatEvent[] events)
    {
        CombatEvents list = new CombatEvents { CombatEventsName = name };
        list.CombatEventsList.AddRange(events);
        return list;
    }

    // A line across the screen for a few seconds.
    static GameObject Banner(string name, string text)
    {
        GameObject banner = Obj(name, null, typeof(Canvas));
        Label("Text-" + name, banner, text);
        return Combat.Fading(banner, 3f);
    }

    // A tutorial step: its clip frees one button (Tutorial1), then the next thing to tap (Tutorial2, Tutorial3) as the
    // cat taps them, and goes when a target is tapped.
    static GameObject Step(string name, string text)
    {
        GameObject step = Obj(name, null, typeof(Canvas), typeof(Animator), typeof(CombatTutorialEvents));
        Label("Text-Tutorial", step, text);
        Animator clip = step.Get<Animator>();
        Engine.OnceAnimation(clip, 0.6f, "Tutorial1");
        Engine.OnAnimation(clip, "Stage2", 0.1f, "Tutorial2");
        Engine.OnAnimation(clip, "Stage3", 0.1f, "Tutorial3");
        Engine.OnAnimation(clip, "Exit", 0.1f, "DestroySelf");
        return step;
    }
}
