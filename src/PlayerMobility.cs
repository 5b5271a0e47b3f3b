/*
 * Moves an object each physics step by pushing its Rigidbody2D with a horizontal and vertical
 * input pair, scaled by a speed. For the player those inputs are set from outside; here they are
 * only copied to a PlayerAnimationBody on a named child and used to set isMove. For any other
 * object a string mode drives an AI: a proximity check against the GameManager player may replace
 * the mode and speed, the mode branch sets walkDirection, and walkDirection becomes the inputs
 * while walkTimer counts down. Enabling and disabling toggle conversation flags on a "cat-full"
 * child's Animator, and enabling a player pulls the follow camera onto it.
 */
using UnityEngine;

public class PlayerMobility : MonoBehaviour
{
    // baseline variables to assign these pass through automatically
    public float speed;
    /// <summary>
    /// Captured from speed in Start. The proximity check restores localSpeed from it and the chase
    /// speeds multiply it, so changing speed later only reaches steps where neither of those
    /// overrides localSpeed.
    /// </summary>
    public float originalSpeed;
    public bool isPlayer;
    public float inputVertical;
    public float inputHorizontal;
    /// <summary>
    /// Seconds left before an AI mode picks a new direction. It is decremented only on non-player
    /// objects, and TakeOneStep sets it to 1.
    /// </summary>
    private float walkTimer;
    public bool isRun;
    public bool isMove;

    // AI variables
    public string mode; // random, randomStop, backAndForth, randomTether
    /// <summary>
    /// Captured in Start. The proximity logic falls back to it when the player leaves range.
    /// Besides the modes listed above, FixedUpdate also handles "ToPlayer", "HeadToPoint" and
    /// "ChasePlayer".
    /// </summary>
    public string originalMode;
    /// <summary>
    /// A nonzero value makes Start record tetherOrigin. randomTether compares its square with the
    /// squared offset, so a radius of 3 lets the object roam up to a distance of 3 (squared, 9).
    /// </summary>
    public int tetherRadius;
    /// <summary>
    /// Stays (0,0) when tetherRadius is 0, yet the proximity check still measures leash distances
    /// from it.
    /// </summary>
    private Vector2 tetherOrigin;
    /// <summary>
    /// Shared scratch value with opposite signs by mode. randomTether stores self minus origin,
    /// which headToOrigin reads. HeadToPoint and ChasePlayer store target minus self, which
    /// headToPoint reads.
    /// </summary>
    private Vector2 relativePosition;
    /// <summary>
    /// Not normalized. headToPoint and HeadToTarget store raw offsets, so the applied force grows
    /// with distance.
    /// </summary>
    public Vector2 walkDirection;
    private bool tetherStop;
    public bool SymmetricFlipper;
    /// <summary>
    /// Detection range in whole world units, taken from the CircleCollider2D radius cast to int. A
    /// radius of 4.7 gives 4, and 0.9 gives 0, which turns the proximity logic off.
    /// </summary>
    private int AttackPlayer;
    public GameObject FlipException;
    public Vector2 PointToHeadTo;

    // attack variables
    public bool IsEnemy = true;

    public GameObject Player;


    /// <summary>
    /// GetComponentsInChildren also returns this object's own Transform. Only the first "cat-full"
    /// found is changed.
    /// </summary>
    void OnEnable()
    {
        foreach (var child in gameObject.GetComponentsInChildren<Transform>())
        {
            if (child.name == "cat-full")
            {
                child.gameObject.GetComponent<Animator>().SetBool("inConvo", false);
                child.gameObject.GetComponent<Animator>().SetBool("isSit", false);
                break;
            }
        }

        if (isPlayer)
        {
            FindCamera();
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
    }

    /// <summary>
    /// The "v2" camera is looked up second, so it wins when both exist. Nothing changes unless the
    /// camera follows something else; then the container animator is switched to convoOut, the
    /// camera is retargeted, and any TempConvoFocus object is destroyed.
    /// </summary>
    public void FindCamera()
    {
        GameObject camera = null;
        if (GameObject.Find("MainCameraPlayerFollow") != null)
        {
            camera = GameObject.Find("MainCameraPlayerFollow");
        }
        ;
        if (GameObject.Find("MainCameraPlayerFollow v2"))
        {
            camera = GameObject.Find("MainCameraPlayerFollow v2");
        }
        ;
        if (camera != null && camera.GetComponent<UnityStandardAssets._2D.Camera2DFollow>().target != gameObject.transform)
        {
            GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("convoOut", true);
            GameObject.Find("MainCameraContainer").GetComponent<Animator>().SetBool("convoIn", false);
            camera.GetComponent<UnityStandardAssets._2D.Camera2DFollow>().target = gameObject.transform;
            if (GameObject.Find("TempConvoFocus") != null)
            {
                Destroy(GameObject.Find("TempConvoFocus"));
            }
        }
    }

    /// <summary>
    /// Mirrors OnEnable. It marks the sprite as in conversation, clears the walk and run flags and
    /// fires idle, so the body stands still while movement is off.
    /// </summary>
    void OnDisable()
    {
        foreach (var child in gameObject.GetComponentsInChildren<Transform>())
        {
            if (child.name == "cat-full")
            {
                child.gameObject.GetComponent<Animator>().SetBool("inConvo", true);
                child.gameObject.GetComponent<Animator>().SetBool("isWalk", false);
                child.gameObject.GetComponent<Animator>().SetBool("isRun", false);
                child.gameObject.GetComponent<Animator>().SetTrigger("idle");
                break;
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        walkTimer = 0;
        isRun = false;

        originalSpeed = speed;
        originalMode = mode;
        // May be null this early. FixedUpdate retries the lookup on every step until it is set.
        Player = GameManager.instance.player;

        if (gameObject.GetComponent<CircleCollider2D>() != null)
        {
            AttackPlayer = (int)gameObject.GetComponent<CircleCollider2D>().radius;
        }
        else
        {
            AttackPlayer = 0;
        }

        if (tetherRadius != 0)
        {
            tetherOrigin = new Vector2(transform.position.x, transform.position.y);
        }
    }

    /// <summary>
    /// Each keyword is checked on its own, and an unknown keyword leaves walkDirection unchanged.
    /// "random" draws each axis from -1, 0 or 1, because integer Random.Range excludes its maximum,
    /// so it can also yield (0,0). Diagonals have length about 1.41, so they push harder than
    /// straight moves.
    /// </summary>
    public void changeDirection(string changeTo)
    {
        if (changeTo == "stop")
        {
            walkDirection = new Vector2(0f, 0f);
        }
        ;
        if (changeTo == "random")
        {
            walkDirection = new Vector2(Random.Range(-1, 2), Random.Range(-1, 2));
        }
        ;
        if (changeTo == "reverse")
        {
            walkDirection = new Vector2(-1 * walkDirection.x, -1 * walkDirection.y);
        }
        ;
        if (changeTo == "reverseHorizontal")
        {
            walkDirection = new Vector2(-1 * walkDirection.x, walkDirection.y);
        }
        ;
        if (changeTo == "reverseVertical")
        {
            walkDirection = new Vector2(walkDirection.x, -1 * walkDirection.y);
        }
        ;
        if (changeTo == "up")
        {
            walkDirection = new Vector2(0, 1);
        }
        ;
        if (changeTo == "down")
        {
            walkDirection = new Vector2(0, -1);
        }
        ;
        if (changeTo == "left")
        {
            walkDirection = new Vector2(-1, 0);
        }
        ;
        if (changeTo == "right")
        {
            walkDirection = new Vector2(1, 0);
        }
        ;
        if (changeTo == "upLeft")
        {
            walkDirection = new Vector2(-1, 1);
        }
        ;
        if (changeTo == "upRight")
        {
            walkDirection = new Vector2(1, 1);
        }
        ;
        if (changeTo == "downLeft")
        {
            walkDirection = new Vector2(-1, -1);
        }
        ;
        if (changeTo == "downRight")
        {
            walkDirection = new Vector2(1, -1);
        }
        ;
    }

    /// <summary>
    /// Reads relativePosition as self minus tetherOrigin and picks the opposite-signed unit step.
    /// For example, an offset of (2,-3) gives upLeft (-1,1). An offset of exactly (0,0) matches no
    /// branch and keeps the current direction.
    /// </summary>
    void headToOrigin()
    {
        if (relativePosition.x > 0 && relativePosition.y > 0)
        {
            changeDirection("downLeft");
        }
        else if (relativePosition.x > 0 && relativePosition.y < 0)
        {
            changeDirection("upLeft");
        }
        else if (relativePosition.x < 0 && relativePosition.y > 0)
        {
            changeDirection("downRight");
        }
        else if (relativePosition.x < 0 && relativePosition.y < 0)
        {
            changeDirection("upRight");
        }
        else if (relativePosition.x == 0 && relativePosition.y > 0)
        {
            changeDirection("down");
        }
        else if (relativePosition.x == 0 && relativePosition.y < 0)
        {
            changeDirection("up");
        }
        else if (relativePosition.x < 0 && relativePosition.y == 0)
        {
            changeDirection("right");
        }
        else if (relativePosition.x > 0 && relativePosition.y == 0)
        {
            changeDirection("left");
        }
    }

    /// <summary>
    /// Uses relativePosition as it stands, so the caller must first store target minus self in it.
    /// </summary>
    public void headToPoint()
    {
        walkDirection = new Vector2(relativePosition.x, relativePosition.y);
    }

    /// <summary>
    /// Uses the raw offset, so a farther target gets a stronger push.
    /// </summary>
    void HeadToTarget(GameObject Target)
    {
        walkDirection = new Vector2(Target.transform.position.x - transform.position.x, Target.transform.position.y - transform.position.y);
    }

    /// <summary>
    /// Holds the chosen direction for about one second in the modes that only re-pick once
    /// walkTimer reaches 0. It reaches the physics only for non-player objects, where walkDirection
    /// is copied into the inputs.
    /// </summary>
    public void TakeOneStep(string direction)
    {
        changeDirection(direction);
        walkTimer = 1;
    }

    void FixedUpdate()
    {
        // Defaults to speed each step. The proximity and ChasePlayer branches override it.
        float localSpeed = speed;
        if (isPlayer)
        {
            foreach (var child in gameObject.GetComponentsInChildren<Transform>())
            {
                if (child.name == "cat-full" || child.name == "Lost Dog")
                {
                    child.gameObject.GetComponent<PlayerAnimationBody>().inputHorizontal = inputHorizontal;
                    child.gameObject.GetComponent<PlayerAnimationBody>().inputVertical = inputVertical;
                    break;
                }
            }

            if (inputHorizontal != 0 || inputVertical != 0)
            {
                isMove = true;
            }
            else
            {
                isMove = false;
            }
        }
        else
        {
            if (Player == null)
            {
                Player = GameManager.instance.player;
            }

            // While this runs, each step sets mode either to a pursuit mode or back to
            // originalMode, so a mode assigned from outside does not survive a step.
            if (AttackPlayer > 0 && Player != null)
            {
                Vector2 PlayerRelativePosition = new Vector2(transform.position.x - Player.transform.position.x, transform.position.y - Player.transform.position.y);
                Vector2 TetherRelativePosition = new Vector2(transform.position.x - tetherOrigin.x, transform.position.y - tetherOrigin.y);
                Vector2 PlayerTetherRelativePosition = new Vector2(Player.transform.position.x - tetherOrigin.x, Player.transform.position.y - tetherOrigin.y);
                // Inside range, a non-enemy walks toward the player and an enemy chases at double
                // speed.
                if (PlayerRelativePosition.magnitude < AttackPlayer)
                {
                    if (!IsEnemy)
                    {
                        mode = "ToPlayer";
                    }
                    else
                    {
                        mode = "ChasePlayer";
                        localSpeed = originalSpeed * 2f;
                    }

                }
                else
                {
                    mode = originalMode;
                    localSpeed = originalSpeed;
                }

                // Leash check. For example, with AttackPlayer at 4, an enemy 5 units from
                // tetherOrigin and a player 7 units away gives up and reverts. With the player 4.5
                // units away, the chase continues.
                if (TetherRelativePosition.magnitude > AttackPlayer && TetherRelativePosition.magnitude < PlayerTetherRelativePosition.magnitude)
                {
                    mode = originalMode;
                    localSpeed = originalSpeed;
                }
            }

            if (mode == "random")
            {
                if (walkTimer <= 0)
                {
                    // The integer overload gives 1, 2 or 3 seconds.
                    walkTimer = (float)Random.Range(1, 4);
                    changeDirection("random");
                }
            }
            else if (mode == "randomStop")
            {
                if (walkTimer <= 0)
                {
                    walkTimer = Random.Range(1, 4);
                    if (Random.Range(0, 2) == 0)
                    {
                        changeDirection("stop");
                    }
                    else
                    {
                        changeDirection("random");
                    }
                }
            }
            else if (mode == "backAndForth")
            {
                // walkTimer starts at 0, so on the first step x is set to 1 and then immediately
                // reversed to -1. The object therefore starts moving left and turns every 15
                // seconds.
                if (walkDirection.x == 0)
                {
                    walkDirection = new Vector2(1, walkDirection.y);
                }
                if (walkTimer <= 0)
                {
                    walkTimer = 15;
                    changeDirection("reverseHorizontal");
                }
            }
            else if (mode == "randomTether")
            {
                relativePosition = new Vector2(transform.position.x - tetherOrigin.x, transform.position.y - tetherOrigin.y);
                // Squared lengths are compared, which avoids a square root.
                if ((relativePosition.x * relativePosition.x + relativePosition.y * relativePosition.y) > (tetherRadius * tetherRadius))
                {
                    if (walkTimer <= 0)
                    {
                        if (Random.Range(0, 2) == 0)
                        {
                            walkTimer = Random.Range(1, 4);
                            changeDirection("stop");
                        }
                        else
                        {
                            // Random.Range(1, 2) always returns 1, so the return leg lasts one
                            // second before the next choice.
                            walkTimer = Random.Range(1, 2);
                            headToOrigin();
                        }

                    }

                }
                else // go random if within range
                {
                    if (walkTimer <= 0)
                    {
                        walkTimer = Random.Range(1, 4);
                        if (Random.Range(0, 2) == 0)
                        {
                            changeDirection("stop");
                        }
                        else
                        {
                            changeDirection("random");
                        }
                    }
                }
            }
            else if (mode == "ToPlayer")
            {
                HeadToTarget(Player);
            }
            else if (mode == "HeadToPoint")
            {
                // Stops within 0.05 on both axes. Otherwise it steers by the raw offset, so it
                // slows down as it nears the point.
                relativePosition = new Vector2(PointToHeadTo.x - transform.position.x, PointToHeadTo.y - transform.position.y);
                if (Mathf.Abs(relativePosition.x) < .05f && Mathf.Abs(relativePosition.y) < .05f)
                {
                    changeDirection("stop");
                }
                else
                {
                    headToPoint();
                }
            }
            else if (mode == "ChasePlayer")
            {
                // Compares against the unrounded collider radius, so with a radius of 4.7 the
                // triple-speed burst starts under 2.35 units.
                relativePosition = new Vector2(Player.transform.position.x - transform.position.x, Player.transform.position.y - transform.position.y);
                if (relativePosition.magnitude < GetComponent<CircleCollider2D>().radius / 2)
                {
                    localSpeed = originalSpeed * 3;
                }
                else
                {
                    localSpeed = originalSpeed;
                }
                headToPoint();
            }
            else
            {
                // Stops only once the timer is strictly negative, for example one second after
                // TakeOneStep.
                if (walkTimer < 0)
                {
                    changeDirection("stop");

                }
            }

            // x divided by itself is 1 for any nonzero x. Moving right gives a scale x of -1 and
            // moving left gives 1, while zero x keeps the last facing. FlipException is given the
            // same scale x.
            if (SymmetricFlipper)
            {
                if (walkDirection.x > 0)
                {
                    transform.localScale = new Vector3(-1 * walkDirection.x / walkDirection.x, 1f, 1f);
                    if (FlipException != null)
                    {
                        FlipException.transform.localScale = new Vector3(transform.localScale.x, 1f, 1f);
                    }
                }
                else if (walkDirection.x < 0)
                {
                    transform.localScale = new Vector3(1 * walkDirection.x / walkDirection.x, 1f, 1f);
                    if (FlipException != null)
                    {
                        FlipException.transform.localScale = new Vector3(transform.localScale.x, 1f, 1f);
                    }
                }
            }

            if (CurrentGameState.mode == "combat")
            {
                changeDirection("stop");
                // isWalk is set only on animators that declare that parameter.
                foreach (var animator in GetComponentsInChildren<Animator>())
                {
                    foreach (var parameter in animator.parameters)
                    {
                        if (parameter.name == "isWalk")
                        {
                            animator.SetBool("isWalk", false);
                        }
                    }
                }
            }

            // AI inputs come from walkDirection here, while player inputs are written from
            // outside.
            inputHorizontal = walkDirection.x;
            inputVertical = walkDirection.y;
            walkTimer -= Time.deltaTime;
        }

        // Forces follow the object's up and right axes, so rotating it rotates its motion. Without
        // a Rigidbody2D, nothing moves.
        if (GetComponent<Rigidbody2D>() != null)
        {
            GetComponent<Rigidbody2D>().AddForce(gameObject.transform.up * inputVertical * localSpeed);
            GetComponent<Rigidbody2D>().AddForce(gameObject.transform.right * inputHorizontal * localSpeed);
        }
    }
}
