using UnityEngine;

public class InsightMaskFollow : MonoBehaviour {

    public Transform scorp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = scorp.transform.position;
	}
}
