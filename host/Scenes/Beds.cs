/*
 * Builds one bed of the nap network at (x, y) with its nap button and nap exit, plus a
 * day-and-night pair of scene notes. The bed carries NapNetwork, which is handed the button, its
 * text and the exit as it is built. Each call also makes its own unparented Sunbeam, Fireflies and
 * DayAndNight objects.
 */
using FMODUnity;
using PixelCrushers.DialogueSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Make;

// A level's bed of the nap network ("Bed-<name>": claim it, or nap in it) and what shows by day or by night.
public static class Beds
{
    // napExit: the exit of this scene that the bed's NapExit pairs with.
    public static void Build(string bedName, float x, float y, string napExit)
    {
        GameObject bed = Obj("Bed-" + bedName, null, typeof(NapNetwork), typeof(Animator), typeof(DialogueInteract),
            typeof(DialogueSystemTrigger)).At(x, y);
        NapNetwork network = bed.Get<NapNetwork>();
        network.BedName = bedName;
        GameObject canvas = Obj("BedCanvas", bed, typeof(Canvas));
        GameObject button = Obj("NapButton", canvas, typeof(Button), typeof(StudioEventEmitter), typeof(PlaySoundOnClick));
        button.Get<StudioEventEmitter>().Event = "event:/UI/Click";
        network.NapButton = button.Get<Button>();
        network.ButtonText = Obj("NapButtonText", button, typeof(TextMeshProUGUI)).Get<TextMeshProUGUI>();
        // The nap exit is not a walk-through exit. It pairs with the scene active while Build
        // runs, so napping arrives at napExit in this same scene.
        LevelExit exit = Obj("NapExit", bed, typeof(LevelExit), typeof(Animator)).Get<LevelExit>();
        exit.NotExit = true;
        exit.PairedScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        exit.PairedExit = napExit;
        network.NapExit = exit;
        Minimap.Icon(bed);

        GameObject sunbeam = Obj("Sunbeam", null, typeof(Canvas));
        Label("Text-Sunbeam", sunbeam, "A warm sunbeam on the floor");
        GameObject fireflies = Obj("Fireflies", null, typeof(Canvas));
        Label("Text-Fireflies", fireflies, "Fireflies blink in the dark");
        // The two lists sit on different components: TimeOfDayGate hides the sunbeam at night, and
        // DisableOnTimeOfDay hides the fireflies by day.
        GameObject gate = Obj("DayAndNight", null, typeof(TimeOfDayGate), typeof(DisableOnTimeOfDay));
        gate.Get<TimeOfDayGate>().DisableAtNight.Add(sunbeam);
        gate.Get<DisableOnTimeOfDay>().DisableAtDay.Add(fireflies);
    }
}
