/*
 * Tile map whose built tiles are drawn half-transparent and hidden from the hierarchy, because
 * BuildTile is overridden to use the coloured Build.
 */
using UnityEngine;

public class ToolMap : BaseTileMap
{
    readonly static Color transparent = new Color(1, 1, 1, 0.5f);

    public string cAtlasName;

    public override void BuildTile(int index, Tile tile)
    {
        tileObjects[index].Build(tile, transparent, sortingLayer);
        tileObjects[index].gameObject.hideFlags = HideFlags.HideInHierarchy;


    }

}
