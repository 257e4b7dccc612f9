/*
 * While this component is enabled, any EasyButton release loads the StartMenu scene, whatever the
 * button name.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {
	void OnEnable () {
		EasyButton.On_ButtonUp += On_ButtonUp;
	}
	
	void OnDisable () {
		EasyButton.On_ButtonUp -= On_ButtonUp;
	}
	
	void OnDestroy() {
		EasyButton.On_ButtonUp -= On_ButtonUp;
	}
	
	void On_ButtonUp (string buttonName){
		Application.LoadLevel( "StartMenu" );
	}
}
