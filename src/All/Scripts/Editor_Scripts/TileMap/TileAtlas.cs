/*
 * Asset describing a texture cut into sizeX by sizeY tiles, with the UV size of one tile and a
 * row-major tiles array read by GetTile.
 */
using UnityEngine;

[System.Serializable]
public class TileAtlas : ScriptableObject {

    public byte sizeX, sizeY;
    public float uvSizeX, uvSizeY;
    public Texture2D texture;
    public Texture2D[] icons;
    public Tile[] tiles;
	public void Init(string name, Texture2D texture, byte sizeX, byte sizeY){
		this.name = name;
		this.texture = texture;
		this.sizeX = sizeX;
		this.sizeY = sizeY;
		// Each tile spans one share of the 0 to 1 UV range; for example, sizeX 4 gives uvSizeX
		// 0.25.
		this.uvSizeX = 1f/sizeX;
		this.uvSizeY = 1f/sizeY;
		this.tiles = new Tile[sizeX * sizeY];

	}
    public TileAtlas(){
        // Both byte sizes are still zero at construction, so this array is empty until Init
        // replaces it.
        tiles = new Tile[sizeX * sizeY];
    }

	public Tile GetTile(int x, int y)
	{
		return this.tiles[x + (y * sizeX)];
	}
	public Tile GetTile(int index)
	{
		return this.tiles[index];
	}
}
