/*
 * Starts a battle when this enemy collides with the object named Player. The grandparent's
 * CombatStarter must be active, the parent must be named EnemyField, and no hit may have happened
 * yet. The player's cat-full Animator must also not be in a conversation; then the battle starts
 * and this component disables itself.
 */
using UnityEngine;

public class HitPlayer : MonoBehaviour
{
    private bool isHit;
    void OnCollisionEnter2D(Collision2D other)
    {
        if (gameObject.transform.parent.transform.parent.GetComponent<CombatStarter>().active == true && gameObject.transform.parent.name == "EnemyField")
        {
            if (isHit == false && other.gameObject.name == "Player")
            {              
                foreach(Animator animator in other.gameObject.GetComponentsInChildren<Animator>())
                {
                    if(animator.gameObject.name == "cat-full" && animator.GetBool("inConvo") == false)
                    {                
                        isHit = true;
                        GetComponentInParent<CombatStarter>().StartBattle();
                        gameObject.GetComponent<HitPlayer>().enabled = false;
                    }
                }

                // Combat is set on any Player contact that passes the outer checks, even when a
                // conversation blocked the battle.
                this.GetComponent<Animator>().SetBool("Combat", true);
            }
        }   
    }
}
