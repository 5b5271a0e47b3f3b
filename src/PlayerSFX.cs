/*
 * Plays footstep sounds through two child AudioSources named legs1 and legs2, which Start locates.
 * PlaySound picks a random numbered clip from a Resources folder, and only when the parent is
 * named "Player".
 */
using UnityEngine;
using UnityEngine.Audio;

public class PlayerSFX : MonoBehaviour
{
    AudioClip leg1Clip;
    AudioClip leg2Clip;
    AudioSource leg1Source;
    AudioSource leg2Source;

    public void PlaySound(string sound)
    {
        if (transform.parent.name == "Player")
        {
            if (sound == "footstep1")
            {
                // LoadAll counts the folder's assets, so Random.Range(1, n + 1) picks a number
                // from 1 to n. For example, four files give a number from 1 to 4, matched against
                // clips numbered the same way.
                var footsteps = Resources.LoadAll("Sound/SFX/Grass/Short Walk/");
                leg1Clip = Resources.Load<AudioClip>("Sound/SFX/Grass/Short Walk/Short Walk Grass " + Random.Range(1, footsteps.Length + 1));
                leg1Source.clip = leg1Clip;
                leg1Source.Play();
            }
            else if (sound == "footstep2")
            {
                var footsteps = Resources.LoadAll("Sound/SFX/Grass/Short Walk/");

                leg2Clip = Resources.Load<AudioClip>("Sound/SFX/Grass/Short Walk/Short Walk Grass " + Random.Range(1, footsteps.Length + 1));
                leg2Source.clip = leg2Clip;
                leg2Source.Play();
            }
            else if (sound == "run")
            {
                // Running reuses leg1Source.
                var footsteps = Resources.LoadAll("Sound/SFX/Grass/Long Walk/");

                leg1Clip = Resources.Load<AudioClip>("Sound/SFX/Grass/Long Walk/Long Walk Grass " + Random.Range(1, footsteps.Length + 1));
                leg1Source.clip = leg1Clip;
                leg1Source.Play();
            }
            // Frees the clips that LoadAll brought in but that were not assigned.
            Resources.UnloadUnusedAssets();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Includes this object's own AudioSources. The last match for each name wins.
        foreach (var child in gameObject.GetComponentsInChildren<AudioSource>())
        {
            if (child.gameObject.name == "legs1")
            {
                leg1Source = child;
                leg1Clip = leg1Source.clip;
            }
            else if (child.gameObject.name == "legs2")
            {
                leg2Source = child;
                leg2Clip = leg2Source.clip;
            }
        }
    }
}
