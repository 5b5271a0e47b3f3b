/*
 * Gives each waving object a random start delay and optional random sprite toggling, which
 * staggers identical copies. Start picks a wave delay of up to 0.4 seconds and, when SpriteFlip is
 * set, a flip delay of up to one second. Update turns the Animator off while the child renderer is
 * off screen and counts the delays down only while it is visible.
 */
using UnityEngine;

public class WaveRandomizer : MonoBehaviour
{
    float waveTimer;
    float flipTimer;
    public Sprite SpriteA;
    public Sprite SpriteB;
    public SpriteRenderer renderer;
    public Animator anim;
    public bool SpriteFlip;

    // Start is called before the first frame update
    void Start()
    {
        // Any anim or renderer set in the inspector is overwritten here.
        anim = GetComponent<Animator>();
        renderer = GetComponentInChildren<SpriteRenderer>();
        waveTimer = Random.Range(0, .4f);
        if (SpriteFlip)
        {
            flipTimer = Random.Range(0f, 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!renderer.isVisible)
        {
            anim.enabled = false;
        }
        else {
            anim.enabled = true;
        }


        if (renderer.isVisible)
        {
            // The start trigger fires only once: after waveTimer drops below zero, this block is
            // skipped for good.
            if (waveTimer >= 0)
            {
                waveTimer -= Time.deltaTime;
                if (waveTimer < 0)
                {
                    anim.SetTrigger("start");
                }
            }

            if (SpriteFlip && flipTimer >= 0)
            {
                flipTimer -= Time.deltaTime;
                if (flipTimer < 0)
                {
                    // Each flip draws a new delay between 0 and 1 second, so toggling repeats
                    // while the renderer stays visible. Any sprite other than SpriteA is replaced
                    // by SpriteA.
                    flipTimer = Random.Range(0f, 1f);
                    if (renderer.sprite == SpriteA)
                    {
                        renderer.sprite = SpriteB;
                    }
                    else
                    {
                        renderer.sprite = SpriteA;
                    }
                }
            }
        }
    }
}
