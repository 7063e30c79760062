/*
 * ScriptableObject asset holding a map size, a tile size and a flat int array of tile indexes;
 * Init sets version 1 and allocates sizeX * sizeY slots.
 */
using UnityEngine;

[System.Serializable]
public class MapDataFile : ScriptableObject {

	public int sizeX, sizeY;
	public float tileSize;

	public int[] tileIndexes;

	public int version;

	public void Init(int SizeX, int SizeY, float TileSize, string Name){

		version = 1;
		this.sizeX = SizeX;
		this.sizeY = SizeY;
		this.tileSize = TileSize;
		name = Name;
		tileIndexes = new int[sizeX * sizeY];
	}

}
