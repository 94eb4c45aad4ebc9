/*
 * Quits the application when Escape is held once a second has passed since start.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour {
	
	
	private float timer;
	
	void Start() {
	}
	
	void Update() {
		timer+=Time.deltaTime;
		if((Input.GetKey(KeyCode.Escape)) && timer>=1) {
			Debug.Log("HOLA");
			Application.Quit();
		}
	}
	
	
}
