/*
 * Tests the tile map editor scripts and the collider fixer on a scene that SceneTest resets for
 * each test. The first test builds an atlas, a map and a tool map from hand-made tile objects,
 * then checks the flat indexes that MapData and MapDataFile use. The collider tests check point
 * snapping and the console message when no PolygonCollider2D is present.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EditorTests : SceneTest
{
    /// <summary>
    /// Tile objects need a SpriteRenderer next to TileObject, because the tests read the shown
    /// sprite, sorting layer, colour and enabled flag from it.
    /// </summary>
    static TileObject MakeTile()
    {
        GameObject tile = Make("tile");
        tile.AddComponent<SpriteRenderer>();
        return tile.AddComponent<TileObject>();
    }

    [Fact]
    public void TileMapBuildsShowsReadsAndDrawsItsTiles()
    {
        TileAtlas atlas = new TileAtlas();
        atlas.Init("atlas", new Texture2D(), 2, 2);
        Tile tile = new Tile(new Sprite(), 3);
        atlas.tiles[3] = tile;
        // In a 2 by 2 atlas, cell (1, 1) and flat index 3 name the same slot.
        Assert.Same(tile, atlas.GetTile(1, 1));
        Assert.Same(tile, atlas.GetTile(3));

        TileMap map = Make("map").AddComponent<TileMap>();
        map.sizeX = 2;
        map.sizeY = 1;
        map.atlas = atlas;
        map.sortingLayer = "Ground";
        // The second slot stays null, so cell (1, 0) must read as empty.
        map.tileObjects = new[] { MakeTile(), null };
        map.BuildTile(0, tile);
        Run(1);
        SpriteRenderer shown = map.tileObjects[0].GetComponent<SpriteRenderer>();
        Assert.Same(tile.sprite, shown.sprite);
        Assert.Equal("Ground", shown.sortingLayerName);
        Assert.Equal(3, map.GetTileIndex(0, 0));
        Assert.True(map.IsEmpty(1, 0));
        Assert.Same(tile, map.GetTile(0, 0));
        map.Show(false);
        Assert.False(shown.enabled);

        string drawn = Log(() => map.SendMessage("OnDrawGizmosSelected"));
        // These gizmo counts are the expected ones for this 2 by 1 map.
        Assert.Equal(5, Regex.Matches(drawn, "DrawLine").Count);
        Assert.Equal(2, Regex.Matches(drawn, "DrawWireCube").Count);

        ToolMap tool = Make("tool").AddComponent<ToolMap>();
        tool.tileObjects = new[] { MakeTile() };
        tool.BuildTile(0, tile);
        Assert.Equal(0.5f, tool.tileObjects[0].GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(HideFlags.HideInHierarchy, tool.tileObjects[0].gameObject.hideFlags);

        MapData data = new MapData(new Vector2i(2, 3), new Vector2i(0, 0));
        data.SetIndex(1, 2, 7);
        // The test expects cell (1, 2) of a 2 by 3 map at flat index 5.
        Assert.Equal(7, data.indexData[5]);
        MapDataFile file = new MapDataFile();
        file.Init(2, 3, 1f, "level");
        Assert.Equal(6, file.tileIndexes.Length);
    }

    [Fact]
    public void ColliderFixerSnapsNearPointsOntoThePreviousOne()
    {
        GameObject shape = Make("shape");
        PolygonCollider2D collider = shape.AddComponent<PolygonCollider2D>();
        // (1, 0.05) should snap its y to 0 from the point before it, and (1.05, 1) its x to 1,
        // giving a unit square.
        collider.points = new[] { new Vector2(0, 0), new Vector2(1, 0.05f), new Vector2(1.05f, 1), new Vector2(0, 1) };
        shape.AddComponent<ColliderFixer>().ReAlignVerts();
        Assert.Equal(new[] { 0f, 0f, 1f, 0f, 1f, 1f, 0f, 1f }, collider.points.SelectMany(p => new[] { p.x, p.y }));
    }

    [Fact]
    public void ColliderFixerWithoutPolygonColliderOnlyLogs()
    {
        string log = Log(() => Make("shape").AddComponent<ColliderFixer>().ReAlignVerts());
        Assert.Equal("Object doesnt have a PolygonCollider", log.Trim());
    }
}
