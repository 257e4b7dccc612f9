using UnityEngine;

public class Scorp_Snd : MonoBehaviour {
	public AudioClip attack;
	public AudioClip move;
	public AudioClip die;

	public AudioSource sound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

  	void PlayAttackSnd(){
  		AudioSource.PlayClipAtPoint(attack,transform.position);
  	}

  	void PlayMoveSnd(){
  		sound.Play();
  	}

  	void PlayDieSnd(){
  		AudioSource.PlayClipAtPoint(die,transform.position);
  	}

}
