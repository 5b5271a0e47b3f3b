/*
 * Keeps a headwear prefab's front and back art matched to the head each frame. Start takes the
 * Headwear holder two parents up and the head three up. Update copies the holder's sorting order
 * to both art objects. While the head's X scale is exactly -1, it shifts them by XAdjust and flips
 * them if ShouldFlip is set; otherwise it resets X to 0 and unflips them. FlipArt mirrors the
 * world X positions once when asked.
 */
using UnityEngine;

public class HeadwearPrefabManager : MonoBehaviour
{
    public GameObject ArtFront;
    public GameObject ArtBack;
    private GameObject HeadwearParent;
    private GameObject Head;

    public float XAdjust = 0.08f;

    /// <summary>
    /// This negates world-space X, so art at X 2 moves to -2, and a false argument does nothing.
    /// </summary>
    public void FlipArt(bool ShouldFlip)
    {
        if(ShouldFlip)
        {
            ArtFront.transform.position = new Vector3(-ArtFront.transform.position.x, ArtFront.transform.position.y, ArtFront.transform.position.z);
            ArtBack.transform.position = new Vector3(-ArtBack.transform.position.x, ArtBack.transform.position.y, ArtBack.transform.position.z);
        }
    }

    public void Update()
    {
        // Only the two art renderers are set here, not their children.
        ArtFront.GetComponent<SpriteRenderer>().sortingOrder = HeadwearParent.GetComponent<SpriteRenderer>().sortingOrder;

        ArtBack.GetComponent<SpriteRenderer>().sortingOrder = HeadwearParent.GetComponent<SpriteRenderer>().sortingOrder;

        if (Head.transform.localScale.x == -1f)
        {
            ArtFront.transform.localPosition = new Vector3(XAdjust, ArtFront.transform.localPosition.y, ArtFront.transform.localPosition.z);
            ArtBack.transform.localPosition = new Vector3(XAdjust, ArtBack.transform.localPosition.y, ArtBack.transform.localPosition.z);

            if (HeadwearParent.GetComponent<Headwear>().ShouldFlip == true)
            {
                ArtFront.GetComponent<SpriteRenderer>().flipX = true;
                ArtBack.GetComponent<SpriteRenderer>().flipX = true;
            }
        }

        else
        {
            ArtFront.transform.localPosition = new Vector3(0, ArtFront.transform.localPosition.y, ArtFront.transform.localPosition.z);
            ArtBack.transform.localPosition = new Vector3(0, ArtBack.transform.localPosition.y, ArtBack.transform.localPosition.z);

            if (HeadwearParent.GetComponent<Headwear>().ShouldFlip == true)
            {
                ArtFront.GetComponent<SpriteRenderer>().flipX = false;
                ArtBack.GetComponent<SpriteRenderer>().flipX = false;
            }
        }
    }

    public void Start()
    {
        HeadwearParent = gameObject.transform.parent.transform.parent.gameObject;
        Head = gameObject.transform.parent.transform.parent.transform.parent.gameObject;
    }
}
