/*
 * Gives its Score to the health bar component of the object tagged GUI_Health when addScore is
 * called.
 */
using UnityEngine;

public class PlusScore : MonoBehaviour {
	public GameObject GUI_Health = null; 
	private health HP_bar;

	public float Score = 10;
	// Use this for initialization
	void Start () {
		
		
			
			GUI_Health = GameObject.FindGameObjectWithTag("GUI_Health");
			if (GUI_Health != null) {
				HP_bar = GUI_Health.GetComponent<health> ();
			}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Looks up the tagged object on every call. If none is found, the HP_bar from earlier is used,
	/// and Score is cut down to an int, so 10.7 becomes 10.
	/// </summary>
	public void addScore() {

		GUI_Health = GameObject.FindGameObjectWithTag("GUI_Health");
		if (GUI_Health != null) {
			HP_bar = GUI_Health.GetComponent<health> ();
		}
		HP_bar.incHP((int)Score);
	}
}
