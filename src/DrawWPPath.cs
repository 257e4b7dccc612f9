using UnityEngine;
using System.Collections;

/// <summary>
/// Start and Update are empty; attaching this changes nothing at runtime.
/// </summary>
public class DrawWPPath : MonoBehaviour
{

    private ArrayList gs = new ArrayList();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
