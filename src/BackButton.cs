/*
 * Escape returns to the init scene and turns ads off.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

	void Start() {}
	void Update() {
		//Android Back button (Esc)
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("init");
			AdvertisementHandler.DisableAds();

		}
	}

}
