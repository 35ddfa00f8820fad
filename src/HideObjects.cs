/*
 * Keeps WatchTarget visible by hiding the mesh renderers of objects between this object and it.
 * Each frame, the renderers hidden in the previous frame are re-enabled first, then a fresh cast
 * along the line of sight decides which to hide again, so objects reappear once they leave the
 * line.
 */
using UnityEngine;
using System.Collections.Generic;

public class HideObjects : MonoBehaviour {

	
	public Transform WatchTarget;
	public LayerMask OccluderMask;
	
	private List<Transform> _LastTransforms;
	
	
  void Start() { this._LastTransforms = new List<Transform>();}

	void Update()
	{
		if(this._LastTransforms.Count > 0)
		{
		  foreach(Transform t in this._LastTransforms) t.GetComponent<MeshRenderer>().enabled = true;
		  this._LastTransforms.Clear();
		}			
		
		RaycastHit[] hits = Physics.RaycastAll(this.transform.position, this.WatchTarget.transform.position - this.transform.position,
		Vector3.Distance(WatchTarget.transform.position, this.transform.position) ,this.OccluderMask.value);
		
		if(hits.Length > 0)
		{
			foreach(RaycastHit hit in hits) 
			{
				// Skips the target itself and any collider whose hierarchy root is the target.
				if(hit.collider.gameObject.transform != this.WatchTarget && hit.collider.transform.root != this.WatchTarget)
				{
					MeshRenderer mr = hit.collider.gameObject.GetComponent<MeshRenderer>();
					if(mr != null)
					{
						mr.enabled = false;
						this._LastTransforms.Add(hit.collider.gameObject.transform);
					}
					else
					{
						Debug.Log(hit.collider.gameObject.name);
					}
				}
			}
		}
	}

}
