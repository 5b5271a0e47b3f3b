using UnityEngine;

// Marks a renderer that shows a status icon, so StandingOrderMoving leaves its sorting order alone.
public class StatusIconDisplay : MonoBehaviour
{
}
