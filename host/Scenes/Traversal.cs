using FMODUnity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Make;

// What the player meets on the way through the levels: a ledge (its boulder pushed down first, then jumped), a boulder
// to break, a fence to cut, and things to pick up. Each keeps its change in CurrentGameState.GeneralChanges by its id.
public static class Traversal
{
    /// <summary>
    /// The ids key saved changes in GeneralChanges; renaming one drops what an existing save holds
    /// for it.
    /// </summary>
    public static void FortPawprint()
    {
        Pickup("Jackhammer", "item-fp-1", -4, 3).GivesItemName = "Jackhammer";
        Pickup("Orders", "note-fp-1", -4, -3).GivesNote = "Fort Pawprint Orders";
        // Its talk area needs the Jackhammer, the pickup above.
        Boulder("boulder-fp-1", 0, 5);
        Ledge("jump-fp-1", 3, -3);
    }

    public static void TheYard()
    {
        Fence("fence-ww-1", 3, 0);
        Interactable<strawberry>("Strawberry", -4, 3);
        Interactable<ItemPickup>("Fish", -4, -3).ItemName = "Tasty Fish";
    }

    // The talk button over an object: its NameDisplay raises it while the player is near and has the item it needs.
    static GameObject TalkButton(GameObject parent, Object target, string method)
    {
        GameObject button = Button("TalkButton", Obj("TalkCanvas", parent, typeof(Canvas)), target, method);
        // With no hide parameter the button is off screen until "TalkUp" is true, and off again
        // when it is false.
        Engine.Shows(button.AddComponent<Animator>(), "TalkUp");
        return button;
    }

    static GameObject TalkArea(GameObject parent, string requiresItem)
    {
        GameObject area = Obj("TalkArea", parent, typeof(NameDisplay), typeof(CircleCollider2D));
        area.Get<CircleCollider2D>().isTrigger = true;
        area.Get<NameDisplay>().RequiresItem = requiresItem;
        return area;
    }

    // A thing the talk button takes (Interactable.Converse): the pickup is the trigger, under a spot of its own.
    static T Interactable<T>(string name, float x, float y) where T : Interactable
    {
        GameObject thing = Obj(name, Obj(name + "Spot").At(x, y), typeof(T), typeof(CircleCollider2D), typeof(NameDisplay));
        thing.Get<CircleCollider2D>().isTrigger = true;
        TalkButton(thing, thing.Get<T>(), "Converse");
        return thing.Get<T>();
    }

    // Given by the "take" clip's event (ReceiveItem), then gone for good; empty inspector texts are "".
    static GeneralChangesManager Pickup(string name, string id, float x, float y)
    {
        GeneralChangesManager pickup = Interactable<GeneralChangesManager>(name, x, y);
        pickup.ChangeType = "DestroyOnTrue";
        pickup.GeneralChangesID = id;
        // Cleared before returning, so a caller sets just the one it gives (as FortPawprint does)
        // and the rest stay "", never null.
        pickup.GivesItemName = pickup.GivesNote = pickup.SetsQuest = pickup.SetsQuestSuccess = "";
        pickup.ItemArt = Obj("ItemArt", pickup.gameObject, typeof(SpriteRenderer));
        // On the pickup's own object, so the message from "take" reaches the GeneralChangesManager
        // 0.5 s after the bool is set.
        Engine.OnAnimation(pickup.gameObject.AddComponent<Animator>(), "take", 0.5f, "ReceiveItem");
        return pickup;
    }

    static void Boulder(string id, float x, float y)
    {
        GameObject boulder = Obj("Boulder", null, typeof(BoulderController), typeof(Animator)).At(x, y);
        boulder.Get<BoulderController>().GeneralChangesID = id;
        TalkArea(boulder, "Jackhammer");
        // The rock's box collider is solid, unlike the talk area's trigger.
        Obj("Rock", boulder, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(standingOrder));
        TalkButton(boulder, boulder.Get<BoulderController>(), "BreakBoulder");
    }

    static void Fence(string id, float x, float y)
    {
        GameObject fence = Obj("Fence", null, typeof(MetalFenceController), typeof(Animator)).At(x, y);
        MetalFenceController cutter = fence.Get<MetalFenceController>();
        cutter.GeneralChangesID = id;
        TalkArea(fence, "Wirecutters");
        cutter.button = TalkButton(fence, cutter, "CutFence").Get<Button>();
    }

    // A ledge between the ground (Default, sorting "Standing") and the level above (Walls, "Standing1"), a boulder on
    // its top. The clips' events: the boulder pushed down, and each jump to its end.
    static void Ledge(string id, float x, float y)
    {
        GameObject ledge = Obj("Ledge", null, typeof(JumpUp), typeof(Animator), typeof(StudioEventEmitter)).At(x, y);
        JumpUp jump = ledge.Get<JumpUp>();
        jump.GeneralChangesID = id;
        jump.StartAtTop = true;
        jump.JumpButtonCollider = TalkArea(ledge, "");
        jump.JumpParent = Obj("JumpParent", ledge, typeof(JumpParent));
        jump.JumpParentDown = Obj("JumpParentDown", ledge, typeof(JumpParent));
        jump.BoulderSprite = Obj("LedgeBoulder", ledge, typeof(SpriteRenderer));
        jump.Button = TalkButton(ledge, jump, "ButtonPushed");
        jump.ButtonText = Obj("ButtonText", jump.Button, typeof(TextMeshProUGUI));
        jump.BottomLayer = "Standing";
        jump.TopLayer = "Standing1";
        jump.BottomCollisionLayer = "Default";
        jump.TopCollisionLayer = "Walls";
        jump.NextWallsCollisionLayer = "Walls1";
        Animator clips = ledge.Get<Animator>();
        // These two fire when "Top" is set to false, not true.
        Engine.OnAnimation(clips, "Top", 0.1f, "ChangeEventPushDown", null, false);
        Engine.OnAnimation(clips, "Top", 0.2f, "PlayOneShot", null, false);
        // Each jump keeps this order: the change recorded at 0.1 s, the player's jump at 0.2, the
        // sound, the sorting layer switched at 0.6, and EndJump last at 1 s.
        foreach (string way in new[] { "up", "down" })
        {
            Engine.OnAnimation(clips, way, 0.1f, way == "up" ? "ChangeEventJumpUp" : "ChangeEventJumpDown");
            Engine.OnAnimation(clips, way, 0.2f, "StartPlayerAnimation", "jump");
            Engine.OnAnimation(clips, way, 0.3f, "PlayOneShot");
            Engine.OnAnimation(clips, way, 0.6f, "SortingLayerTransition", way);
            Engine.OnAnimation(clips, way, 1f, "EndJump", way);
        }
    }
}
