/*
 * Holds a tag string naming the kind of surface this object represents.
 */
using UnityEngine;

public class WalkingSurface : MonoBehaviour
{
    public string SurfaceTag;
}
