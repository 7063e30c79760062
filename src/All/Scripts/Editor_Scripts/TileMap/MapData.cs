/*
 * Holds a grid of short tile indices in a flat row-major array of size.x * size.y entries,
 * together with the grid's location. GetIndex and SetIndex map (x, y) to x + y * size.x.
 */
using UnityEngine;



[System.Serializable]
public class MapData {


	public Vector2i size;
	public short[] indexData;
	public Vector2i location;

	public MapData(Vector2i size, Vector2i location, short[] data){
		this.size = size;
		this.location = location;
		this.indexData = data;
	}

	public MapData (Vector2i size, Vector2i location)
	{
		this.size = size;
		this.location = location;
		this.indexData = new short[size.x * size.y];
	}


	public short GetIndex(int x, int y){
		return indexData [x + (y * size.x)];
	}

	public void SetIndex(int x, int y, short index){
		indexData [x + (y * size.x)] = index;
		
	}
}
