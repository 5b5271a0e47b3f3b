/*
 * Walks the player through Fort Pawprint and The Yard and checks what exploring leaves: movement
 * and facing, the paired exits between the scenes, the boulder, ledge and fence once opened,
 * pickups and notes, and the ledge jump. Changes made in a scene are stored in
 * CurrentGameState.GeneralChanges by id, so the cases leave a scene and come back to see them
 * restored. The helpers read the player through GameManager.instance and count inventory through
 * Item.GetItemByName.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class ExploringTests : Play
{
    static GameObject Player { get { return GameManager.instance.player; } }

    /// <summary>
    /// The sprite is mirrored to a negative x scale when facing right.
    /// </summary>
    static bool FacingRight { get { return Player.GetComponentInChildren<PlayerSpritePicker>().transform.localScale.x < 0; } }

    static string Layer(GameObject go) { return LayerMask.LayerToName(go.layer); }

    static bool Changed(string id) { return CurrentGameState.GeneralChanges[id]; }

    static int Count(string item) { return CurrentGameState.inventory[Item.GetItemByName(item)]; }

    /// <summary>
    /// The player's distance to a point on the ground plane.
    /// </summary>
    static float From(float x, float y) { return (Player.transform.position - new Vector3(x, y, 0)).magnitude; }

    static Vector3 StartPoint(string exit)
    {
        return GameObject.Find(exit).GetComponentsInChildren<Transform>().First(t => t.name == "StartPoint").position;
    }

    static GameObject TalkButton(string owner)
    {
        return GameObject.Find(owner).GetComponentsInChildren<Transform>().First(t => t.name == "TalkButton").gameObject;
    }

    static string[] Notifications()
    {
        return Object.FindObjectsOfType<TextMeshProUGUI>().Where(t => t.name == "NotificationText(Clone)").Select(t => t.text).ToArray();
    }

    [Fact]
    public void WalkingTakesThePlayerTowardThePointFacingIt()
    {
        NewGame();
        float before = From(-4, 4);
        Do("move -4 4");
        // One "move" closes at least three quarters of the gap.
        Assert.True(From(-4, 4) < before / 4);
        Assert.True(FacingRight);
        float x = Player.transform.position.x;
        Do("move -12 0");
        Assert.True(Player.transform.position.x < x - 2);
        Assert.False(FacingRight);
        SpriteRenderer head = Player.GetComponentsInChildren<SpriteRenderer>().First(r => r.name == "head");
        // Sorting goes by height: 100 per unit down, so y = −1.5 gives 150. The 0.01 keeps a value
        // like 149.9999 from being truncated to 149.
        Assert.Equal((int)(-Player.transform.position.y * 100 + 0.01f), head.sortingOrder);
        Assert.Equal("Standing", head.sortingLayerName);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnExitLeadsInsideThePairedExitOfTheOtherSceneAndBack()
    {
        NewGame();
        Do("move 12 0", "touch FPtoTY", "wait 3");
        Assert.Equal("The Yard", Scene);
        // Arrival is at the start point of the paired exit, TYtoFP. That point lies right of the
        // exit, so the player faces right, into the scene.
        Assert.True((Player.transform.position - StartPoint("TYtoFP")).magnitude < 0.01f);
        Assert.True(StartPoint("TYtoFP").x > GameObject.Find("TYtoFP").transform.position.x);
        Assert.True(FacingRight);
        Assert.Equal("TYtoFP", CurrentGameState.LastExit);
        Assert.True(GameObject.Find("Minimap Fog").GetComponent<FogManager>().enabled);
        // Entering The Yard starts the minimap fog and records fog under "ww".
        Assert.NotEmpty(CurrentGameState.MapFog["ww"]);
        Do("move -12 0", "touch TYtoFP", "wait 3");
        Assert.Equal("Fort Pawprint", Scene);
        Assert.True((Player.transform.position - StartPoint("FPtoTY")).magnitude < 0.01f);
        Assert.False(FacingRight);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BoulderLedgeAndFenceStayDoneWhenTheSceneIsEnteredAgain()
    {
        NewGame();
        // The boulder's talk button needs a Jackhammer, so one is given first.
        Do("send ConversationEvents ChangeItem Jackhammer#1", "touch Boulder", "click TalkButton", "leave Boulder");
        Do("touch Ledge", "click TalkButton", "wait 1", "leave Ledge");
        Assert.True(Changed("boulder-fp-1"));
        Assert.True(Changed("jump-fp-1"));
        Do("touch FPtoTY", "wait 3", "send ConversationEvents ChangeItem Wirecutters#1", "touch Fence", "click TalkButton", "leave Fence");
        Assert.True(Changed("fence-ww-1"));

        Do("touch TYtoFP", "wait 3");
        // Back in Fort Pawprint, the stored changes bring back the broken boulder and the ledge,
        // which now shows JUMP.
        Assert.True(GameObject.Find("Boulder").GetComponent<Animator>().GetBool("Broke"));
        Assert.Equal("JUMP", GameObject.Find("ButtonText").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("Standing", GameObject.Find("LedgeBoulder").GetComponent<SpriteRenderer>().sortingLayerName);
        Do("touch Ledge", "click TalkButton", "wait 1.5");
        // Jumping up the ledge moves the player to the Walls layer, unparents it and raises its
        // sprites to Standing1.
        Assert.Equal("Walls", Layer(Player));
        Assert.Null(Player.transform.parent);
        Assert.All(Player.GetComponentsInChildren<SpriteRenderer>(), r => Assert.Equal("Standing1", r.sortingLayerName));
        Do("touch FPtoTY", "wait 3");
        Assert.True(GameObject.Find("Fence").GetComponent<Animator>().GetBool("Open"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PickupsGiveTheirItemNoteOrHealthWithANotificationThenAreGoneForGood()
    {
        NewGame();
        Do("touch Jackhammer", "click TalkButton", "wait 1", "touch Orders", "click TalkButton", "wait 1");
        Assert.Equal(1, Count("Jackhammer"));
        Assert.True(CurrentGameState.Notes.Single(n => n.Key.getName() == "Fort Pawprint Orders").Value);
        Assert.Contains("Jackhammer x1", Notifications());
        Assert.True(Changed("item-fp-1") && Changed("note-fp-1"));

        CurrentGameState.combatants[0].Health = 50;
        Do("touch FPtoTY", "wait 3", "touch Strawberry", "click TalkButton", "touch Fish", "click TalkButton");
        Do("send ConversationEvents ChangeItem Old Milk#2");
        // The strawberry adds 1 health, 50 to 51; the fish brings Tasty Fish from 3 to 4; Old Milk
        // goes from 3 to 5.
        Assert.Equal(51, CurrentGameState.combatants[0].Health);
        Assert.Equal(4, Count("Tasty Fish"));
        Assert.Equal(5, Count("Old Milk"));
        Assert.Contains("+1HP", Notifications());
        Assert.Contains("Old Milk x2", Notifications());
        Assert.Null(GameObject.Find("Strawberry"));

        Do("touch TYtoFP", "wait 3");
        // The pickups were marked taken, so they do not come back with the scene.
        Assert.Null(GameObject.Find("Jackhammer"));
        Assert.Null(GameObject.Find("Orders"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AGiverThatStaysIsNotTakenForACopyOfItselfOnceItGives()
    {
        NewGame();
        // With ChangeType cleared, the pickup stays in the scene after giving, and it gives only
        // once.
        GameObject.Find("Jackhammer").GetComponent<GeneralChangesManager>().ChangeType = "";
        Do("touch Jackhammer", "click TalkButton", "wait 2");
        Assert.Equal(1, Count("Jackhammer"));
        Assert.NotNull(GameObject.Find("Jackhammer"));
    }

    [Fact]
    public void TheTalkButtonNeedsTheItemAndAPickupIsTakenOnlyWhileThePlayerIsOnIt()
    {
        NewGame();
        Do("touch Boulder");
        // Without a Jackhammer the boulder hides its talk button.
        Assert.False(Engine.OnScreen(TalkButton("Boulder")));
        Do("send ConversationEvents ChangeItem Jackhammer#1");
        Assert.True(Engine.OnScreen(TalkButton("Boulder")));
        Do("leave Boulder");
        Assert.False(Engine.OnScreen(TalkButton("Boulder")));

        GeneralChangesManager orders = GameObject.Find("Orders").GetComponent<GeneralChangesManager>();
        orders.Converse();
        Do("touch Orders", "leave Orders");
        // Converse does nothing unless the player is on the pickup: neither call before touching
        // nor the one after leaving marks the note.
        orders.Converse();
        Do("wait 1");
        Assert.False(Changed("note-fp-1"));
        Do("touch Orders", "click TalkButton", "wait 1");
        Assert.True(Changed("note-fp-1"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheCatStaysPutDuringAJumpAndJumpsBackDownFromTheTop()
    {
        NewGame();
        JumpUp ledge = GameObject.Find("Ledge").GetComponent<JumpUp>();
        GameObject walls = Player.transform.Find("WallsCollider").gameObject;
        Do("touch Ledge", "click TalkButton", "wait 1");
        // The jump is set off through the ledge directly. The move made while it plays leaves the
        // player where it was.
        ledge.ButtonPushed();
        Vector3 at = Player.transform.position;
        Engine.Move(0, 10, 0.5f);
        Assert.Equal(at, Player.transform.position);
        Do("wait 1");
        Assert.Equal("Walls", Layer(Player));
        // At the top the player's layer is Walls and its walls collider becomes Walls1.
        Assert.Equal("Walls1", Layer(walls));

        // A press from the top jumps back down, restoring the Default and Walls layers and the
        // Standing sprites.
        ledge.ButtonPushed();
        Do("wait 1.5");
        Assert.Equal("Default", Layer(Player));
        Assert.Equal("Walls", Layer(walls));
        Assert.All(Player.GetComponentsInChildren<SpriteRenderer>(), r => Assert.Equal("Standing", r.sortingLayerName));
        Do("move 3 10");
        // Back on the ground the player walks again.
        Assert.True(Player.transform.position.y > at.y + 1);
        Assert.Empty(Engine.Errors);
    }
}
