using UnityEngine;

public class TitleButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This only logs a message and has no other behaviour.
		Debug.Log("pinchado");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
