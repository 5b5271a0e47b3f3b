/*
 * Counts down to a random head blink, pausing the countdown while the body animator above plays
 * any attack.
 */
using UnityEngine;

public class BattlePlayerAnimationHead : MonoBehaviour
{
    float blinkTimer = 2;
    void Update()
    {
        Animator anim = GetComponent<Animator>();
        // GetComponentsInParent includes this object, so index 0 is the head's own Animator and
        // index 1 is the nearest ancestor's.
        Animator bodyAnim = GetComponentsInParent<Animator>()[1];
        if(bodyAnim.GetBool("attack-pounce") || bodyAnim.GetBool("attack-scratch") || bodyAnim.GetBool("attack-bite")){

        }else{
            if(blinkTimer <= 0){
                // Integer overload, so the next wait is 2, 3 or 4 seconds; blink stays true for
                // just this one frame.
                blinkTimer = Random.Range(2, 5);
                anim.SetBool("blink", true);
            }else{
                blinkTimer -= Time.deltaTime;
                anim.SetBool("blink", false);
            }
        }
    }
}
