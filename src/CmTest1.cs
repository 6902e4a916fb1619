/*
 * At Start, merges the meshes of every MeshFilter and SkinnedMeshRenderer under this object into
 * one mesh on this object, drawn with mater, and deactivates the source objects.
 */
using UnityEngine;

public class CmTest1 : MonoBehaviour {

	public Material mater;
	// Use this for initialization
	void Start () {
		MeshFilter[]  meshFilters =GetComponentsInChildren<MeshFilter>();
		SkinnedMeshRenderer[] skinMeshRenders= GetComponentsInChildren<SkinnedMeshRenderer>();
		CombineInstance[] combine = new CombineInstance[meshFilters.Length+skinMeshRenders.Length];
		int i=0;
		for (; i<meshFilters.Length; i++) 
		{
			MDebug.Log(meshFilters[i].name);
			combine[i].mesh = meshFilters[i].sharedMesh;
			// Vertices are baked in world space yet drawn with this object's transform, so the
			// result lines up only while this object has an identity transform.
			combine[i].transform =meshFilters[i].transform.localToWorldMatrix;
			meshFilters[i].gameObject.active=false;
		}
		int j=0;
		for (; j<skinMeshRenders.Length; j++) 
		{
			MDebug.Log(skinMeshRenders[j].name);
			// Skinned entries continue at index i after the static ones; sharedMesh is the
			// bind-pose mesh, not the animated pose.
			combine[i].mesh = skinMeshRenders[j].sharedMesh;
			combine[i].transform =skinMeshRenders[j].transform.localToWorldMatrix;
			skinMeshRenders[j].gameObject.active=false;
			i++;
		}
		MDebug.Log("Nums:"+(i+j));
		MeshFilter filter =this.gameObject.GetComponent<MeshFilter>();
		if (filter == null) filter =this.gameObject.AddComponent<MeshFilter>();
		filter.mesh = new Mesh();
		filter.mesh.CombineMeshes(combine);
		MeshRenderer render =this.gameObject.GetComponent<MeshRenderer>();
		if (render == null) render =this.gameObject.AddComponent<MeshRenderer>();
		render.material= mater;
		transform.gameObject.active=true;

	}
}
