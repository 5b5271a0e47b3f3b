/*
 * An empty behaviour component with no fields or methods.
 */
using UnityEngine;

public class KeepOpenOnTap : MonoBehaviour
{
}
