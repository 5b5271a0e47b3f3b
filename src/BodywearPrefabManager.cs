/*
 * Keeps a bodywear prefab's front and back art in step with its wearer each frame. Start finds the
 * Bodywear holder two parents up and the body six parents up. Update copies the holder's sorting
 * order onto both art objects and their child renderers. When the body's X scale is exactly -1, it
 * shifts the art by XAdjust, flips it if the holder's ShouldFlip is set, and sends every
 * BodywearReverse child back. Otherwise it resets X to 0, unflips the art and brings the children
 * to the front. SetFat swaps in the fat sprites.
 */
using UnityEngine;

public class BodywearPrefabManager : MonoBehaviour
{
    public GameObject ArtFront;
    public GameObject ArtBack;
    public SpriteRenderer FatFront;
    public SpriteRenderer FatBack;
    private GameObject BodywearParent;
    private GameObject Body;
    public float XAdjust;

    public void SetFat()
    {
        ArtFront.GetComponent<SpriteRenderer>().sprite = FatFront.sprite;
        ArtBack.GetComponent<SpriteRenderer>().sprite = FatBack.sprite;
    }

    public void Update()
    {
        // GetComponentsInChildren also returns the object's own renderer, so the loop below sets
        // ArtFront again along with its children.
        ArtFront.GetComponent<SpriteRenderer>().sortingOrder = BodywearParent.GetComponent<SpriteRenderer>().sortingOrder;

        foreach (SpriteRenderer part in ArtFront.GetComponentsInChildren<SpriteRenderer>())
        {
            part.sortingOrder = BodywearParent.GetComponent<SpriteRenderer>().sortingOrder;
        }

        ArtBack.GetComponent<SpriteRenderer>().sortingOrder = BodywearParent.GetComponent<SpriteRenderer>().sortingOrder;

        foreach (SpriteRenderer part in ArtBack.GetComponentsInChildren<SpriteRenderer>())
        {
            part.sortingOrder = BodywearParent.GetComponent<SpriteRenderer>().sortingOrder;
        }

        // This is an exact comparison, so a scale such as -0.5 is treated as the unflipped facing.
        if (Body.transform.localScale.x == -1f)
        {
            ArtFront.transform.localPosition = new Vector3(XAdjust, ArtFront.transform.localPosition.y, ArtFront.transform.localPosition.z);
            ArtBack.transform.localPosition = new Vector3(XAdjust, ArtBack.transform.localPosition.y, ArtBack.transform.localPosition.z);

            if(BodywearParent.GetComponent<Bodywear>().ShouldFlip == true)
            {
                ArtFront.GetComponent<SpriteRenderer>().flipX = true;
                ArtBack.GetComponent<SpriteRenderer>().flipX = true;
            }

            foreach (BodywearReverse part in GetComponentsInChildren<BodywearReverse>())
            {
                part.ToBack();
            }
        }

        else
        {
            ArtFront.transform.localPosition = new Vector3(0, ArtFront.transform.localPosition.y, ArtFront.transform.localPosition.z);
            ArtBack.transform.localPosition = new Vector3(0, ArtBack.transform.localPosition.y, ArtBack.transform.localPosition.z);

            if (BodywearParent.GetComponent<Bodywear>().ShouldFlip == true)
            {
                ArtFront.GetComponent<SpriteRenderer>().flipX = false;
                ArtBack.GetComponent<SpriteRenderer>().flipX = false;
            }

            foreach (BodywearReverse part in GetComponentsInChildren<BodywearReverse>())
            {
                part.ToFront();
            }
        }
    }

    public void Start()
    {
        BodywearParent = gameObject.transform.parent.transform.parent.gameObject;
        Body = gameObject.transform.parent.transform.parent.transform.parent.transform.parent.transform.parent.transform.parent.gameObject;
        // Forces unit local scale, whatever scale the prefab was placed with.
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
