/*
 * Base for a grid of TileObject components stored row-major in tileObjects. BuildTile, Show and
 * the index lookups all act on that array, and Update copies the edited size and tile size into
 * the c-prefixed fields that the lookups read.
 */
using UnityEngine;

[System.Serializable]
public class BaseTileMap : MonoBehaviour
{

	[HideInInspector]
	public int cSizeX, cSizeY;
	[HideInInspector]
	public int sizeX, sizeY;
	[HideInInspector]
	public float cTileSize = 1f;
	[HideInInspector]
	public float tileSize = 1f;

	[HideInInspector]
	public string sortingLayer = "Default";

	[HideInInspector]
	public TileObject[] tileObjects;


	public virtual void BuildTile (int index, Tile tile)
	{	
		tileObjects [index].Build (tile, sortingLayer);
	}


	public virtual void Update ()
	{
		cSizeX = sizeX;
		cSizeY = sizeY;
		cTileSize = tileSize;
	}



	public void Show (bool show)
	{ 	
		for (int i = 0; i < tileObjects.Length; i++) { 
			if (tileObjects [i] != null) {
				tileObjects [i].renderer.enabled = show;
			}
		}
	}
	
	public byte GetTileIndex(int x, int y){
		// The row-major lookup uses cSizeX as copied in the last Update; for example, with a width
		// of 10, cell (3, 2) is entry 23.
		return tileObjects[x + (y * cSizeX)].index;
	}

	
	public bool IsEmpty(int x, int y){
		return tileObjects[x + (y * cSizeX)] == null;
	}

	


}
