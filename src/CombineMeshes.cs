/*
 * At start, merges every mesh under this object into one new mesh, baking in each child's world
 * transform, and deactivates the source objects.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class CombineMeshes : MonoBehaviour {
	
	void Start () {
	   MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
	   CombineInstance[] combine = new CombineInstance[meshFilters.Length];
	   int i = 0;
	   while (i < meshFilters.Length) {
	       combine[i].mesh = meshFilters[i].sharedMesh;
	       combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
	       meshFilters[i].gameObject.active = false;
	       i++;
	   }
	   transform.GetComponent<MeshFilter>().mesh = new Mesh();
	   transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
	   // GetComponentsInChildren includes this object's own filter, so the loop deactivated it
	   // too, and this turns it back on.
	   transform.gameObject.active = true;
	}
}
