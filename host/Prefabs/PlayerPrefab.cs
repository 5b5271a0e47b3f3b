/*
 * Registers the player's cat and the sprite name lists of two art sheets. The player and
 * Conversation's cats both build their bodies with Parts, whose object names other builders look
 * up.
 */
using System.Collections.Generic;
using UnityEngine;
using static Make;

// The player's cat ("Player"), and the art of the cats' sprite sheets.
public static class PlayerPrefab
{
    /// <summary>
    /// Head goes straight under headContainer, each ear under its own container there, and the rest
    /// under cat-full.
    /// </summary>
    static readonly string[] parts = { "head", "body", "tail", "legs1", "legs2", "legs3", "legs4", "ear1", "ear2" };

    public static void Register()
    {
        Engine.Asset("Player", Build);
        List<string> sheet = new List<string>();
        foreach (string part in parts)
            for (int shape = 0; shape < 3; shape++)
                for (int direction = 0; direction < 2; direction++)
                {
                    // 9 parts × 3 shapes × 2 directions × (line, back and 3 patterns) gives 270
                    // names, e.g. "catline-head-0-0", "catback-head-0-0", "2-head-0-0".
                    sheet.Add("catline-" + part + "-" + shape + "-" + direction);
                    sheet.Add("catback-" + part + "-" + shape + "-" + direction);
                    for (int pattern = 0; pattern < 3; pattern++) sheet.Add(pattern + "-" + part + "-" + shape + "-" + direction);
                }
        Engine.Art("Sprites/Cats/Nugget", sheet.ToArray());
        List<string> faces = new List<string>();
        foreach (string expression in new[] { "default", "omg", "squint", "happy", "sad", "angry" })
            for (int direction = 0; direction < 2; direction++) faces.Add("expression-" + expression + "-" + direction);
        Engine.Art("Sprites/Cats/Expressions", faces.ToArray());
    }

    static GameObject Build()
    {
        GameObject player = Obj("Player", null, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(PlayerMobility),
            typeof(MouseMove2D), typeof(PlayerPosition), typeof(DisableOnTimeOfDay), typeof(Disruptor));
        player.Get<Rigidbody2D>().drag = 10;
        // The player sets isPlayer on PlayerMobility, Disruptor, the sprite picker and
        // PlayerAnimationBody, whereas Conversation's cats leave these and set mobility mode
        // "stop".
        player.Get<PlayerMobility>().isPlayer = true;
        player.Get<PlayerMobility>().speed = 2;
        player.Get<Disruptor>().IsPlayer = true;
        GameObject container = Obj("catContainer", player, typeof(PlayerSpritePicker));
        PlayerSpritePicker picker = container.Get<PlayerSpritePicker>();
        picker.isPlayer = true;
        picker.Name = "Nugget";
        GameObject body = Parts(container);
        body.AddComponent<Animator>();
        body.AddComponent<PlayerAnimationBody>().IsPlayer = true;
        // OnCat finds the child "body", which Parts makes, so it must follow Parts.
        Menus.OnCat(body);
        PlayerWalking.Add(player, body);
        return player;
    }

    // A cat's body ("cat-full") with its parts, each with its line, background and pattern sprites, as
    // PlayerSpritePicker and CatSpriteCustomizer draw them.
    public static GameObject Parts(GameObject container)
    {
        GameObject body = Obj("cat-full", container);
        GameObject head = Obj("headContainer", body);
        foreach (string part in parts)
        {
            GameObject parent = part == "head" ? head : part.StartsWith("ear") ? Obj(part + "Container", head) : body;
            Obj(part, parent, typeof(SpriteRenderer));
            Obj(part + "Background", parent, typeof(SpriteRenderer));
            Obj(part + "Pattern", parent, typeof(SpriteRenderer));
        }
        Obj("face", head, typeof(SpriteRenderer), typeof(Animator), typeof(ExpressionHandler));
        // Find("head") needs the head part made in the loop above, so this line must come after
        // it.
        Obj("Headwear", head.transform.Find("head").gameObject, typeof(SpriteRenderer), typeof(Headwear));
        return body;
    }
}
