using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;
using static Make;

// A level's minimap: its camera follows the player above the level; the canvas with MinimapController and its
// buttons (zoom, size, hide). On screen it reads as its size, zoom and the fog cleared from it.
public static class Minimap
{
    public static void Build(GameObject follow)
    {
        Camera camera = Obj("MinimapCamera", follow, typeof(Camera)).Get<Camera>();
        camera.orthographicSize = 40;
        camera.cullingMask = (1 << LayerMask.NameToLayer("MinimapIcons")) | (1 << LayerMask.NameToLayer("Minimap Over Fog"));
        GameObject canvas = Obj("Minimap", null, typeof(Canvas), typeof(Animator), typeof(MinimapController));
        MinimapController map = canvas.Get<MinimapController>();
        map.MapCamera = camera;
        map.ButtonZoomIn = Button("Button-ZoomIn", canvas, map, "Zoom", true);
        map.ButtonZoomOut = Button("Button-ZoomOut", canvas, map, "Zoom", false);
        map.ButtonSize = Button("Button-MapSize", canvas, map, "Size");
        map.ButtonHide = Button("Button-HideMap", canvas, map, "Hide");
    }

    // A map icon (tag Icon, a UI rect) that zooming scales.
    public static GameObject Icon(GameObject parent)
    {
        GameObject icon = Obj("Minimap Icon", parent, typeof(RectTransform), typeof(UnityEngine.UI.Image));
        icon.tag = "Icon";
        icon.layer = LayerMask.NameToLayer("MinimapIcons");
        return icon;
    }

    /// <summary>The minimap as the player sees it, and the light of the time of day.</summary>
    public static string Screen()
    {
        MinimapController map = Object.FindObjectsOfType<MinimapController>().FirstOrDefault();
        GameObject fog = GameObject.Find("Minimap Fog");
        if (map == null || fog == null) return "";
        Animator shown = map.GetComponent<Animator>();
        int cleared = 0;
        for (int x = -30; x < 30; x++)
            for (int y = -30; y < 30; y++)
                if (fog.Get<Tilemap>().GetTile(new Vector3Int(x, y, 0)) == null) cleared++;
        string line = shown.GetBool("Hidden") ? "minimap: hidden" : "minimap: " + (shown.GetBool("Small") ? "small" : "large")
            + ", zoom " + map.MapCamera.orthographicSize + ", fog cleared from " + cleared + " tiles";
        return line + "; time of day: " + CurrentGameState.TimeOfDay + System.Environment.NewLine;
    }
}
