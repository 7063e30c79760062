/*
 * Splits this object's mesh into two new meshes, gives both UVs and triangles, then destroys this
 * object.
 */
using UnityEngine;

public class SliceMeshTest : MonoBehaviour {

	void Slice()
	{
		Mesh mesh = ((MeshFilter) GetComponent(typeof(MeshFilter))).mesh;
		Vector3[] vertices = mesh.vertices;
		
		int vertexCount = vertices.Length;
		
		if (vertexCount > 2)
		{

			// Random.Range excludes its upper bound, so id is at most vertexCount-3 and id+2 stays
			// in range.
			int id = Random.Range(0, vertexCount - 2);
			// Random.Range(0, 10) gives 0 to 9, so the point lies 0% to 90% of the way from vertex
			// id to vertex id+1.
			Vector3 point = mesh.vertices[id] + Random.Range(0, 10) * 0.1f * (mesh.vertices[id + 1] - mesh.vertices[id]);
			
			Mesh[] meshes = new [] {new Mesh(), new Mesh()};
			Vector3[][] verticesList = new Vector3[2][];
			
			verticesList[0] = new [] {point, mesh.vertices[id + 1], mesh.vertices[id + 2]};
			meshes[0].vertices = verticesList[0];
			// This holds vertexCount-1 entries, so the last vertex isn't copied; entries equal to
			// vertex id+1 stay at the zero vector.
			verticesList[1] = new Vector3[vertexCount - 1];
			
			
			// начиная со второй точки, оставляем ее далеко
			for (int i = 0; i < vertexCount - 1; i++)
				if (vertices[i] != mesh.vertices[id + 1])
					verticesList[1][i] = vertices[i];
			meshes[1].vertices = verticesList[1];
			
			int z;
			// build it
			for (z = 0; z < 2; z++)
			{
				Vector2[] UVcoords = new Vector2[meshes[z].vertices.Length];
				for (int i = 0; i < UVcoords.Length; i++)
					UVcoords[i] = new Vector2(meshes[z].vertices[i].x, meshes[z].vertices[i].z);
				meshes[z].uv = UVcoords;
				// Triangle indices run in order, so each three consecutive vertices form one
				// triangle.
				meshes[z].triangles = new int[meshes[z].vertices.Length];
				for (int i = 0; i < meshes[z].triangles.Length; i++)
					meshes[z].triangles[i] = i;
				meshes[z].RecalculateBounds();
			}

			// Destroy current mesh object
			DestroyObject(gameObject);
		}
	}
}
