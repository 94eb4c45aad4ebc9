using UnityEngine;

public class DoubleBackButton : MonoBehaviour {

	
	private bool pressed;
	private float timer;

	
	void Start() {
	}
	
	void Update() {
		// Escape must be pressed again less than a second after the first press. Because the timer
		// is never reset, this only applies during the first second of the scene.
		timer+=Time.deltaTime;
		if(timer>=1) {
			pressed = false;
		}
		//Android Back button 
		if(Application.platform==RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)) {
			if(pressed) {
				Application.LoadLevel("init");
			}
			else {
				pressed =true;
			}
		}		
	}
	
	
}
