/*
 * Moves circular sight masks to follow this object's particles and passes their positions to
 * fog-of-war materials. Start spawns two mask instances and sizes each collider from a _FogRadius
 * value on the fog material. Each frame, Update projects every particle through the main camera,
 * raycasts up to 1000 units, and places the matching mask and shader slot at the hit point.
 */
using UnityEngine;

public class FireflyFog : MonoBehaviour
{
	public Transform FogOfWarPlane;
    public Transform FogOfWarPlaneBlack;
    public GameObject InsightMask;

    /// <summary>
    /// Masks match particles by index, and Update stops at the first empty slot, so it only drives
    /// the masks that Start creates.
    /// </summary>
    private GameObject[] insightMaskObj = new GameObject[20];

    public float[] s_posScreenX;
    public float[] s_posScreenY;
    public int s_posScreenLength;
	// Use this for initialization
	void Start () {
        ParticleSystem ps = this.GetComponent<ParticleSystem>();
        ParticleSystem.Particle[] particles = new ParticleSystem.Particle[ps.particleCount];
        ps.GetParticles(particles);

        s_posScreenLength = 2;
        Debug.Log("KKKKKKK create insight mask " + s_posScreenLength);

        for (int i = 0; i < s_posScreenLength; i++)
        {
            // Mask i reads its radius from _FogRadius(i+1), so the first mask uses _FogRadius1.
            float radius = FogOfWarPlane.GetComponent<Renderer>().material.GetFloat("_FogRadius" + (i+1));


            insightMaskObj[i] = (GameObject)Instantiate(InsightMask);
            insightMaskObj[i].GetComponent<CircleCollider2D>().radius = radius;
            Debug.Log("KKKKKKK create insight mask " + insightMaskObj[i]);
        }

        s_posScreenX = new float[20];
        s_posScreenY = new float[20];
	}
	
	// Update is called once per frame
	void Update ()
    {
		ParticleSystem ps = this.GetComponent<ParticleSystem>();
		ParticleSystem.Particle[] particles = new ParticleSystem.Particle[ps.particleCount];
		ps.GetParticles(particles);

        s_posScreenLength = particles.Length;

		for (int i = 0; i < particles.Length && insightMaskObj[i] != null; i++) 
		{
			Vector3 wtsPos = particles[i].position;

			Vector3 posInScreen = Camera.mainCamera.WorldToScreenPoint(wtsPos);
			
			Ray ray = Camera.mainCamera.ScreenPointToRay(posInScreen);			

			RaycastHit hit;

			if(Physics.Raycast(ray, out hit, 1000f))
			{
				Debug.DrawLine(posInScreen, hit.point);
                s_posScreenX[i] = hit.point.x;
                s_posScreenY[i] = hit.point.y;

                insightMaskObj[i].gameObject.transform.position = new Vector3(s_posScreenX[i], s_posScreenY[i], insightMaskObj[i].gameObject.transform.position.z);

				// Slots are offset by two, so particle 0 writes _Player2_Pos. A particle whose ray
				// hits nothing keeps its previous position.
				FogOfWarPlane.GetComponent<Renderer>().material.SetVector("_Player"+ (i+2) +"_Pos",hit.point);
				FogOfWarPlaneBlack.GetComponent<Renderer>().material.SetVector("_Player"+ (i+2) +"_Pos",hit.point);
			}
		}
		ps.SetParticles(particles,ps.particleCount);
	}
}
