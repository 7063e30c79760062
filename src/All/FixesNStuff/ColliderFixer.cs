/*
 * Snaps the vertices of the attached PolygonCollider2D so that coordinates closer than threshold
 * become equal, and then writes the array back to the collider.
 */
using UnityEngine;


public class ColliderFixer : MonoBehaviour {
	#region private properties
	private PolygonCollider2D col;
	private Vector2[] verts;
	#endregion
	public float threshold = 0.1F;
	public void ReAlignVerts(){
		col = gameObject.GetComponent<PolygonCollider2D>();
		if(col != null){
			verts = col.points;
			// The loop starts from the last vertex, so the first vertex is compared across the
			// closing edge. Each later vertex is compared with the already snapped previous one:
			// with threshold 0.1, a previous x of 2.0 turns 2.05 into 2.0.
			Vector2 previousVert = verts[verts.Length - 1];
			for(int i = 0; i < verts.Length; i ++){
				if(Mathf.Abs(verts[i].x - previousVert.x) < threshold){
					verts[i].x = previousVert.x;
				}
				if(Mathf.Abs(verts[i].y - previousVert.y) < threshold){
					verts[i].y = previousVert.y;
				}
				previousVert = verts[i];
			}
			col.points = verts;
		}else{
			Debug.Log ("Object doesnt have a PolygonCollider");
		}
	}
}
