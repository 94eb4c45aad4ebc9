using UnityEngine;

public class DoubleBackButton : MonoBehaviour {

	
	private bool pressed;
	private float timer;

	
	void Start() {
	}
	
	void Update() {
		// Escape must be pressed again less than a second after the first press, which restarts the
		// timer.
		timer+=Time.deltaTime;
		if(timer>=1) {
			pressed = false;
		}
		//Android Back button 
		if(Application.platform==RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) {
			if(pressed) {
				Application.LoadLevel("init");
			}
			else {
				pressed =true;
				timer = 0;
			}
		}		
	}
	
	
}
