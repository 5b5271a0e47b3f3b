// Stand-in for Unity's rendering and sound components. Nothing is drawn or played: they keep their state.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Renderer : Behaviour
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;

        /// <summary>
        /// Enabled and active is enough here, whereas Unity needs some camera to render it.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }

        /// <summary>
        /// Built from position and local scale here, whereas Unity's bounds enclose the drawn
        /// sprite or mesh in world space.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
        public bool flipX;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }
    }

    public class Light : Behaviour { }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int cullingMask = -1;

        public int renderedFrames { get; private set; }

        public static Camera main
        {
            get
            {
                return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = Screen.height / (2 * orthographicSize);
            Vector3 cam = transform.position;
            return new Vector3((position.x - cam.x) * pixelsPerUnit + Screen.width / 2f, (position.y - cam.y) * pixelsPerUnit + Screen.height / 2f, position.z - cam.z);
        }

        public void Render() { renderedFrames++; }
    }
}
