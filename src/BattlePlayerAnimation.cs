/*
 * Each frame, turns the animator's tail flag off while any of the three attack flags is set, and
 * back on otherwise.
 */
using UnityEngine;

public class BattlePlayerAnimation : MonoBehaviour
{
    void Update()
    {
        Animator anim = GetComponent<Animator>();
        if(anim.GetBool("attack-pounce") || anim.GetBool("attack-scratch") || anim.GetBool("attack-bite")){
            anim.SetBool("tail", false);
        }else{
            anim.SetBool("tail", true);
        }
    }
}
