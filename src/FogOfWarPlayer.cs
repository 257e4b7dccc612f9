/*
 * Each frame, projects this object's position onto the fog plane and stores the hit point in the
 * material slot _Player<Number>_Pos.
 */
using UnityEngine;

public class FogOfWarPlayer : MonoBehaviour
{
    public Transform FogOfWarPlane;

    public int Number = 1;
	// Use this for initialization
	void Start () {
	
	}
    // Update is called once per frame
    void Update()
    {
        Vector3 posInScreen = Camera.mainCamera.WorldToScreenPoint(transform.position);

        Ray ray = Camera.mainCamera.ScreenPointToRay(posInScreen);
		
		// Only colliders on layer 8 are hit.
		int LayerMaskObj = 1 << 8;

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000f, LayerMaskObj))
        {
            FogOfWarPlane.GetComponent<Renderer>().material.SetVector("_Player" + Number.ToString() + "_Pos", hit.point);
        }
    }
}
