/*
 * Sets the parent animator's sitting flag once isSit has stayed true for more than 1.7 seconds,
 * and clears it as soon as isSit goes false. The animator is searched from the parent upward, so
 * this object's own Animator is skipped.
 */
using UnityEngine;

public class PlayerAnimationHead : MonoBehaviour
{
	private float sitTimer = 1.7f;
	private float batTimer;
	private Animator parentAnimator;
	// Use this for initialization
	void Start()
	{
		parentAnimator = transform.parent.GetComponentInParent<Animator>();
	}

	// Update is called once per frame
	void Update()
	{
		if (batTimer > 0)
		{
			batTimer -= Time.deltaTime;
		}

		if (parentAnimator.GetBool("isSit"))
		{
			sitTimer -= Time.deltaTime;
		}
		else
		{
			sitTimer = 1.7f;
			parentAnimator.SetBool("sitting", false);
		}
		if (parentAnimator.GetBool("isSit"))
		{
			if (sitTimer < 0)
			{
				parentAnimator.SetBool("sitting", true);
			}
		}
	}
}
