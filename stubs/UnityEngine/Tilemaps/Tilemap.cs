// Stand-in for UnityEngine.Tilemaps: a grid of tiles in cells of one unit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GridLayout : Behaviour
    {
        /// <summary>
        /// Cells are always one unit here, whereas Unity's WorldToCell uses the grid's cell size,
        /// gap and layout.
        /// </summary>
        public Vector3Int WorldToCell(Vector3 position)
        {
            Vector3 local = position - transform.position;
            return new Vector3Int((int)Math.Floor(local.x), (int)Math.Floor(local.y), 0);
        }
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : ScriptableObject { }

    public class Tilemap : GridLayout
    {
        Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();

        public TileBase GetTile(Vector3Int position) { return tiles.TryGetValue(position, out TileBase t) ? t : null; }

        public void SetTile(Vector3Int position, TileBase tile)
        {
            if (tile == null) tiles.Remove(position);
            else tiles[position] = tile;
        }
    }

    public class TilemapRenderer : Renderer { }

    public class TilemapCollider2D : Collider2D { }
}
