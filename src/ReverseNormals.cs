/*
 * Turns a mesh inside out at startup: it negates every normal and flips each triangle's winding in
 * every submesh, then gives the flipped mesh to the MeshCollider.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))] 
public class ReverseNormals : MonoBehaviour {
	private void Start () {
		MeshFilter filter = GetComponent (typeof(MeshFilter)) as MeshFilter;
		
		if (filter != null) {
			Mesh mesh = filter.mesh;
			
			// reverse normals
			Vector3[] normals = mesh.normals;
			for (int i = 0; i < normals.Length; i++) normals[i] = -normals[i];
			mesh.normals = normals;
			
			// reverse tris
			for (int m = 0; m < mesh.subMeshCount; m ++) {
				int[] triangles = mesh.GetTriangles(m);
				for (int i = 0; i < triangles.Length; i += 3) {
					// Swapping two of the three indices reverses the winding, for example (0,1,2)
					// becomes (1,0,2).
					int tmp = triangles[i];
					triangles[i] = triangles[i + 1];
					triangles[i + 1] = tmp;
				}
				mesh.SetTriangles(triangles, m);
			}			
		}
		
		GetComponent<MeshCollider>().sharedMesh = filter.mesh;		
	}	
}
