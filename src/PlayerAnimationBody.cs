/*
 * Drives a character's Animator flags each frame: idle tail flicks, a short bat animation, and
 * walking and turning. Player characters are driven by input, others by the parent PlayerMobility.
 * The player reads inputHorizontal and inputVertical set from outside, sits after 10 seconds
 * without input, and does not walk during a conversation. ActivateBat arms a one-shot bat trigger
 * that Update fires, after which turning stays blocked until a smile timer runs out. Expression
 * changes are forwarded to the child named face.
 */
using UnityEngine;

public class PlayerAnimationBody : MonoBehaviour
{
    /// <summary>
    /// Seconds left before the player sits; movement and the bat both reset it to 10.
    /// </summary>
    private float timer = 10f;
    private float tailTimer = 5f;
    /// <summary>
    /// How long turning stays locked after the bat fires.
    /// </summary>
    private float batSmileTimer = 0.6f;
    private float batTimer;
    private bool canTurn = true;
    private bool isBat;
    private bool fireBat;
    public float inputHorizontal;
    public float inputVertical;
    private GameObject face;
    private Animator animator;
    public bool IsPlayer;
    private Vector2 walkDirection;

    /// <summary>
    /// Setting batTimer to 0 makes the bat fire on the next non-combat player Update.
    /// </summary>
    public void ActivateBat()
    {
        isBat = true;
        fireBat = true;
        batTimer = 0f;
    }

    public void ChangeExpression(string expression)
    {
        face.GetComponent<ExpressionHandler>().ChangeExpression(expression);
    }

    public void ChangeExpression(string expression, int maxTime)
    {
        face.GetComponent<ExpressionHandler>().ChangeExpression (expression, maxTime);
    }

	// Use this for initialization
	void Start () {
		
		// A descendant named face must exist before ChangeExpression is called; if several exist,
		// the last one found wins.
		foreach(Transform trans in GetComponentsInChildren<Transform>())
		{
			if(trans.gameObject.name == "face")
			{
				face = trans.gameObject;
			}
		}
		animator = gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if(tailTimer <= 0)
		{
			// Integer Random.Range returns 5 to 8, so flicks come every 5 to 8 seconds, and tail
			// is true for that one frame only.
			tailTimer = Random.Range(5,9);
			animator.SetBool("tail", true);
		}
		else
		{
			tailTimer -= Time.deltaTime;
			animator.SetBool("tail", false);
		}
		if(IsPlayer)
		{
			if(CurrentGameState.mode != "combat")
			{
				// On the first frame after ActivateBat, bat is set true. Later frames clear it and
				// count batSmileTimer down, and after 0.6 seconds canTurn and isBat reset. fireBat
				// is already false by then, so the 0.1 batTimer does not refire the bat.
				if(isBat)
				{
                    batTimer -= Time.deltaTime;
                    if(fireBat && batTimer <= 0f)
                    {
                        fireBat = false;
                        timer = 10f;
                        animator.SetBool("bat", true);
                        canTurn = false;
                        batTimer = 0.1f;
                        batSmileTimer = 0.6f;
					}
					else
					{
						animator.SetBool("bat", false);
						batSmileTimer -= Time.deltaTime;
						if(batSmileTimer < 0)
						{
							canTurn = true;
							isBat = false;
                            
						}
					}
                }
				// Walking is set whenever either axis is non-zero. direction becomes 1 for
				// positive and 0 for negative horizontal input, and purely vertical input keeps
				// the last direction.
				if(!CurrentGameState.InConvo && (inputVertical != 0 || inputHorizontal != 0))
				{
                    timer = 10f;
                    animator.SetBool("isSit", false);
                    animator.SetBool("isRun", false);
					animator.SetBool("isWalk", true);
					

					if(canTurn)
					{
						if(inputHorizontal > 0)
						{
							animator.SetInteger("direction", 1);
						}
						if(inputHorizontal < 0)
						{
							animator.SetInteger("direction", 0);
						}
					}
				}
				else 
				{
                    animator.SetBool("isRun", false);
					animator.SetBool("isWalk", false);
					// Sitting is held off while the animator's inConvo flag is set. With no input,
					// timer counts down from 10, and isSit turns true once it reaches 0.
					if(CurrentGameState.mode != "combat" && !animator.GetBool("inConvo"))
					{
						if(timer <= 0)
						{
							animator.SetBool("isSit", true);
						}
						else
						{
							timer -= Time.deltaTime;
						}
					}
				}
			}
		}
		else if(!IsPlayer)
		{
			// In combat, a non-player only has walkDirection zeroed; its animator flags keep their
			// values.
			if(CurrentGameState.mode == "combat")
			{
				walkDirection = new Vector2(0,0);
			}
            else if(gameObject.GetComponentInParent<PlayerMobility>() != null)
            {
                // Copies the parent's walkDirection and chooses run or walk from its isRun; a zero
                // direction clears both.
                walkDirection = new Vector2(gameObject.GetComponentInParent<PlayerMobility>().walkDirection.x, gameObject.GetComponentInParent<PlayerMobility>().walkDirection.y);
				if(walkDirection.x != 0 || walkDirection.y != 0)
				{
	                if(gameObject.GetComponentInParent<PlayerMobility>().isRun)
	                {
	                    animator.SetBool("isSit", false);
	                    animator.SetBool("isWalk", false);
						animator.SetBool("isRun", true);
	                }
	                else
	                {
	                    animator.SetBool("isSit", false);
	                    animator.SetBool("isRun", false);
	                    animator.SetBool("isWalk", true);
	                }
				
					if(walkDirection.x > 0)
					{
						animator.SetInteger("direction", 1);
					}
					if(walkDirection.x < 0)
					{
						animator.SetInteger("direction", 0);
					}
				}
				else
				{
	                animator.SetBool("isRun", false);
	                animator.SetBool("isWalk", false);
				}
            }
		}
		// Runs last, so an active inConvo flag overrides any walk or run set earlier in this
		// frame.
		if(animator.GetBool("inConvo"))
		{
			animator.SetBool("isRun", false);
			animator.SetBool("isWalk", false);
		}
	}
}
