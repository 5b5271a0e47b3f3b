// Stand-in for Unity Standard Assets 2D (Camera2DFollow): follows its target, keeping its own z.
using System;
using UnityEngine;

namespace UnityStandardAssets._2D
{
    public class Camera2DFollow : MonoBehaviour
    {
        public Transform target;

        // Seconds, as the asset's damping: the camera closes most of the gap to its target in about that time.
        const float damping = 1f;

        void Update()
        {
            if (target == null) return;
            Vector3 from = transform.position;
            Vector3 to = new Vector3(target.position.x, target.position.y, from.z);
            float t = 1f - (float)Math.Exp(-2f * Time.deltaTime / damping);
            transform.position = from + (to - from) * t;
        }
    }
}
