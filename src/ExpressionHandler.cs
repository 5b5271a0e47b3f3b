/*
 * Sets a face by firing the Animator trigger named after the expression and by picking the
 * Resources sprite "expression-<name>-<direction>", on whichever of the two components is present.
 * Each change first cancels a pending return to default, so an older timed expression can't cut a
 * newer one short.
 */
using UnityEngine;

// Sits on a cat's "face": shows an expression ("default", "omg", "squint", ...).
public class ExpressionHandler : MonoBehaviour
{
    public void ChangeExpression(string expression)
    {
        CancelInvoke("DefaultExpression");

        if (GetComponent<Animator>() != null)
        {
            GetComponent<Animator>().SetTrigger(expression);
        }

        if (GetComponent<SpriteRenderer>() != null)
        {
            // Direction is 0 without a PlayerSpritePicker above; with no matching sprite the
            // current one stays.
            int direction = 0;
            if (GetComponentInParent<PlayerSpritePicker>() != null)
            {
                direction = GetComponentInParent<PlayerSpritePicker>().iDirection;
            }
            foreach (Sprite face in Resources.LoadAll<Sprite>("Sprites/Cats/Expressions"))
            {
                if (face.name == "expression-" + expression + "-" + direction)
                {
                    GetComponent<SpriteRenderer>().sprite = face;
                    break;
                }
            }
        }
    }

    // shows the expression for maxTime seconds, then goes back to "default".
    public void ChangeExpression(string expression, float maxTime)
    {
        ChangeExpression(expression);
        Invoke("DefaultExpression", maxTime);
    }

    void DefaultExpression()
    {
        ChangeExpression("default");
    }
}
