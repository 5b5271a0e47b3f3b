/*
 * Tracks which surface each of four legs touches per z key, and plays a step sound whose FMOD
 * parameter is named after the surface. UpdateCollisions and RemoveCollisions record and clear
 * entries in Surfaces. FindTopCollision probes below a named leg sprite for the walking surface
 * with the highest z. PlaySound runs only when ShouldPlay is set, and each call starts a new
 * instance of the emitter's event.
 */
using FMODUnity;
using System.Collections.Generic;
using UnityEngine;

public class PlaySoundOnStep : MonoBehaviour
{
    /// <summary>
    /// One slot per leg index, 0 to 3; Start fills it with the strings "0" to "3".
    /// </summary>
    public string[] collisions;
    private GameObject CurrentLeg;
    public bool ShouldPlay;
    public Dictionary<int, string[]> Surfaces = new Dictionary<int, string[]>();

    public void UpdateCollisions(int index, string surface, int z)
    {
        // Each z key gets its own four-slot array on first use. An index outside 0 to 3 throws.
        if(!Surfaces.ContainsKey(z))
        {
            Surfaces.Add(z, new string[4]);
        }
        Surfaces[z][index] = surface;
        // collisions keeps the latest surface per leg regardless of z, and RemoveCollisions does
        // not clear it.
        collisions[index] = surface;
    }

    public void RemoveCollisions(int index, string surface, int z)
    {
        if(Surfaces.ContainsKey(z))
        {
            // Only the slot for that z is cleared; the surface argument is not compared with what
            // was stored.
            Surfaces[z][index] = null;
        }
    }

    public string FindTopCollision(string leg)
    {
        GameObject legTrans = null;
        string closestColl = "";
        foreach (Transform t in GetComponentsInChildren<Transform>())
        {
            if (t.name == leg)
            {
                legTrans = t.gameObject;
                // Probes a circle of radius 0.01 one sprite height below the leg's pivot. For
                // example, a leg at y 2 with sprite height 0.5 is tested at y 1.5.
                Collider2D[] collider = Physics2D.OverlapCircleAll(new Vector2(legTrans.transform.position.x, legTrans.transform.position.y - legTrans.GetComponent<SpriteRenderer>().bounds.size.y), 0.01f);
                if(collider.Length == 0)
                {
                    return closestColl;
                }
                // Starting at -1 means a surface must have z above -1 to win. Ties keep the first
                // collider found.
                float highest = -1f;
                foreach(Collider2D coll in collider)
                {
                    GameObject check = coll.gameObject;
                    if(check != legTrans && check.GetComponent<WalkingSurface>() != null)
                    {
                        if(check.transform.position.z > highest)
                        {
                            highest = check.transform.position.z;
                            closestColl = check.GetComponent<WalkingSurface>().SurfaceTag;
                        }
                    }
                }
                // Only the first child with the leg name is examined. With no such child, or no
                // overlapping WalkingSurface, the empty string is returned.
                break;
            }
        }
        return closestColl;
    }

    public void CatStep(string leg)
    {
    }
    public void PlaySound(string surface)
    {
        
        if(ShouldPlay)
        {
            StudioEventEmitter emitter = GetComponent<StudioEventEmitter>();
            FMOD.Studio.EventInstance nextEvent = RuntimeManager.CreateInstance(emitter.Event);
            // The surface string is used as the event parameter's name and set to 1, so each
            // surface tag must match a parameter defined on the event.
            nextEvent.setParameterByName(surface, 1f);
            nextEvent.start();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        collisions = new string[4] { "0", "1", "2", "3" };
    }
}
