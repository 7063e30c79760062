/*
 * Sprite cell of a tile map. Build copies a Tile's sprite and index onto this object's
 * SpriteRenderer and sets its sorting layer, and the colour overload also tints the sprite.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class TileObject : MonoBehaviour {

    public byte index;

    public void Build(Tile tile, string sortingLayer){
        GetComponent<SpriteRenderer>().sprite = tile.sprite;
        renderer.sortingLayerName = sortingLayer;
        this.index = tile.index;
    }

    public void Build(Tile tile, Color color, string sortingLayer){
        Build(tile, sortingLayer);
        GetComponent<SpriteRenderer>().color = color;
    }


}
