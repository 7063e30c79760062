/*
 * Pairs a sprite with the byte index used to find it in an atlas's tiles array.
 */
using UnityEngine;

[System.Serializable]
public class Tile {
    public byte index;
    public Sprite sprite;
    public Tile(Sprite sprite, byte index){
        this.sprite = sprite;
        this.index = index;
    }
}
