using UnityEngine;

public class DogFaceAnimator : MonoBehaviour
{
    private Animator faceAnimation;
    private float blinkTimer;
    // Start is called before the first frame update
    void Start()
    {
        blinkTimer = 2;
        faceAnimation = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The blink fires only if the timer lands in the window [-0.25, 0]. A longer frame
        // overshoots it and just restarts the countdown. The integer Random.Range gives 2, 3 or 4
        // seconds.
        if (blinkTimer <= 0 && blinkTimer >= -.25f)
        {
            faceAnimation.SetTrigger("sleep");
            blinkTimer = Random.Range(2, 5);
        }
        else if (blinkTimer <= 0)
        {
            blinkTimer = Random.Range(2, 5);
        }

        else
        {
            blinkTimer -= Time.deltaTime;
        }
    }
}
