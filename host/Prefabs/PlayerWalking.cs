using UnityEngine;
using static Make;

// What walking adds to the player: its sprites sorted by height on the elevation's sorting layer (always on camera),
// the collider that meets the walls of the next elevation up, and the walk clip's steps.
public static class PlayerWalking
{
    public static void Add(GameObject player, GameObject body)
    {
        player.AddComponent<StandingOrderMoving>().isVisible = true;
        Obj("WallsCollider", player, typeof(BoxCollider2D)).layer = LayerMask.NameToLayer("Walls");
        body.AddComponent<PlaySoundOnStep>();
        Engine.OnAnimation(body.Get<Animator>(), "isWalk", 0.25f, "CatStep", "legs1");
        Engine.OnAnimation(body.Get<Animator>(), "isWalk", 0.5f, "CatStep", "legs2");
    }
}
