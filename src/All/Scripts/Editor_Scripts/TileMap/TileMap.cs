/*
 * Tile map that adds an atlas and editor markers to BaseTileMap. Update copies atlas into cAtlas
 * alongside the base size copies, and GetTile resolves a cell's stored byte index through cAtlas.
 * When the object is selected in the editor, it draws the grid outline, the inner grid lines, a
 * red rectangle marker and a yellow one-tile cursor at markerPointer.
 */
using UnityEngine;

public class TileMap : BaseTileMap
{
    public TileAtlas cAtlas;
    public TileAtlas atlas;
    public Vector2 selectedTilePos;
    public int selectedIndex = 0;
    public Texture2D[] iconTextures;

    public Vector3 markerPointer;

    public Vector3 rectMarkerPosition;
    public Vector3 rectMarkerSize;


    public override void Update()
    {
        base.Update();
        cAtlas = atlas;
    }

    public Tile GetTile(int x, int y){
        // The cell's TileObject holds a byte index, which is used as the position in cAtlas.tiles.
        return cAtlas.tiles[tileObjects[x + (y * cSizeX)].index];
    }

    void OnDrawGizmosSelected()
    {
        
        float width = cSizeX * cTileSize;
        float height = cSizeY * cTileSize;
        Vector3 pos = transform.position;
        Gizmos.color = Color.white;
        Gizmos.DrawLine(pos, pos + new Vector3(width, 0, 0));
        Gizmos.DrawLine(pos, pos + new Vector3(0, height, 0));
        Gizmos.DrawLine(pos + new Vector3(width, 0, 0), pos + new Vector3(width, height, 0));
        Gizmos.DrawLine(pos + new Vector3(0, height, 0), pos + new Vector3(width, height, 0));

        Gizmos.color = Color.grey;
        // Starting at 1 and stopping before cSizeX draws only the inner lines, because the outline
        // above already covers the edges; for example, 4 columns give 3 lines.
        for (float x = 1; x < cSizeX; x++)
        {
            Gizmos.DrawLine(pos + new Vector3(x * cTileSize, 0, 0), pos + new Vector3(x * cTileSize, height, 0));
        }
        for (float y = 1; y < cSizeY; y++)
        {
            Gizmos.DrawLine(pos + new Vector3(0, y * cTileSize, 0), pos + new Vector3(width, y * cTileSize, 0) );
        }

        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(rectMarkerPosition, new Vector3(rectMarkerSize.x, rectMarkerSize.y, 0.1f)); 

        
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(markerPointer, new Vector3(cTileSize, cTileSize, 0.1f));


            
    }
}
