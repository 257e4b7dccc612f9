/*
 * Whenever gizmos are drawn, gathers the direct children named "wp" in hierarchy order and feeds
 * their world positions to this object's LineRenderer as a white line, so one must be attached.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class Grid : MonoBehaviour {

	public float width=32f;
	public float height=32f;

	ArrayList gs = new ArrayList ();
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDrawGizmos(){
		gs.Clear ();
		foreach (Transform child in transform) {
			if(child.name == "wp"){
				gs.Add(child);
			}
		}

		LineRenderer lr = GetComponent<LineRenderer> ();
		lr.SetVertexCount (gs.Count);
		for (int i = 0; i<gs.Count; i++) {
			lr.SetWidth(0.2f,0.1f);
			lr.SetColors(new Color(1,1,1), new Color(1,1,1));
			lr.SetPosition(i,((Transform)gs[i]).position);

		}
	}
}
