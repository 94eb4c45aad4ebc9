/*
 * Paints every vertex of a GameObject's mesh one solid color by setting vertex colors rather than
 * swapping materials.
 */
using UnityEngine;

public class VertexColor : MonoBehaviour {
	
	public static void ChangeColor(GameObject obj,Color color){
		Mesh mesh = obj.GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = mesh.vertices;
		Color[] colors = new Color[vertices.Length];
		for (int j=0;j<vertices.Length;j++) {
			colors [j] = color;
		}
		
		// Mesh.colors needs one entry per vertex, which sizing the array from vertices guarantees.
		mesh.colors = colors;
	}
}
