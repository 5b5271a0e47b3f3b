/*
 * Swaps each body-part sprite of a character to match the direction held by a child Animator.
 * Start loads every sprite under Sprites/Cats/ plus Name from Resources, collects every child
 * SpriteRenderer and applies direction 0. Update reads the Animator's "direction" integer each
 * frame and reapplies sprites only when it differs from the last value applied. Sprites are
 * matched purely by asset name, built as Name, part and direction joined by hyphens.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpritePicker : MonoBehaviour
{
    /// <summary>
    /// Filled once in Start, so renderers added to the hierarchy later are never updated.
    /// </summary>
    List<SpriteRenderer> sprites = new List<SpriteRenderer>();
    List<Sprite> spriteList = new List<Sprite>();
    public string Name;
    int iDirection;
    int nDirection;
    /// <summary>
    /// Linear search: the first sprite whose name equals bodyPart is assigned and the search stops;
    /// if nothing matches, the renderer keeps its current sprite.
    /// </summary>
    void spriteChanger(string bodyPart, SpriteRenderer thing, List<Sprite> bodySprites)
    {
        foreach (Sprite body in bodySprites)
        {
            if (body.name == bodyPart)
            {
                thing.sprite = body;
                return;
            }

        }
    }
    /// <summary>
    /// Only renderers whose GameObject is named body, head, tail or legs1 to legs4 change. For
    /// example, Name "tabby", direction 2 and a child named "head" look up the sprite
    /// "tabby-head-2"; any other child is left alone.
    /// </summary>
    void directionChanger(int direction, List<Sprite> spriteList, List<SpriteRenderer> sprites)
    {
        foreach (SpriteRenderer sprite in sprites)
        {
            if (sprite.gameObject.name == "body")
            {
                spriteChanger(Name+"-body-" + direction, sprite, spriteList);
            }
            if (sprite.gameObject.name == "head")
            {
                spriteChanger(Name + "-head-" + direction, sprite, spriteList);
            }
            if (sprite.gameObject.name == "tail")
            {
                spriteChanger(Name + "-tail-" + direction, sprite, spriteList);
            }
            if (sprite.gameObject.name == "legs1")
            {
                spriteChanger(Name + "-legs1-" + direction, sprite, spriteList);
            }
            if (sprite.gameObject.name == "legs2")
            {
                spriteChanger(Name + "-legs2-" + direction, sprite, spriteList);
            }
            if (sprite.gameObject.name == "legs3")
            {
                spriteChanger(Name + "-legs3-" + direction, sprite, spriteList);
            }
            if (sprite.gameObject.name == "legs4")
            {
                spriteChanger(Name + "-legs4-" + direction, sprite, spriteList);
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        iDirection = 0;
        Sprite[] Sprites = Resources.LoadAll<Sprite>("Sprites/Cats/" + Name);
        foreach (Sprite sprite in Sprites)
        {
            spriteList.Add(sprite);
        }

        SpriteRenderer[] childSprites = this.gameObject.GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer sprite in childSprites)
        {
            sprites.Add(sprite);
        }

        directionChanger(iDirection, spriteList, sprites);
    }

    // Update is called once per frame
    void Update()
    {
        Animator anim = GetComponentInChildren<Animator>();
        // The Animator's integer parameter is the single source of direction, so the animation
        // controller decides which sprite set is shown.
        nDirection = anim.GetInteger("direction");
        // Comparing with the last applied value skips the name search on frames where the
        // direction is unchanged.
        if (iDirection != nDirection)
        {
            iDirection = nDirection;
            directionChanger(iDirection, spriteList, sprites);
        }

    }
}
