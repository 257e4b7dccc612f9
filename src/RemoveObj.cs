using UnityEngine;

public class RemoveObj : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void removeOBj()  {
			Destroy(gameObject);
	}
}
