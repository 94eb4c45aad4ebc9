/*
 * Handles taps on the title screen: a tapped object blends a click animation, while the title
 * tagged Titulo shrinks and counts taps. ChangeScene picks the next scene from the chosen mode.
 */
using UnityEngine;

public class BotonPlay : MonoBehaviour {

	public string scene;
	public int pulsaciones;
	public AudioSource sourceTitle;
	public AudioClip soundTitle;

	// Use this for initialization
	void Start () {
		pulsaciones = 0;
		// firstTime 0 means the board has not been reached yet; Board sets it to 1.
		if(!PlayerPrefs.HasKey("firstTime")){
			PlayerPrefs.SetInt("firstTime",0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {		//Obtenim l'objecte que es premut
		
			RaycastHit hit;
			hit = new RaycastHit ();
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
				GameObject selectedObject = hit.collider.gameObject;
				if(selectedObject.tag.Equals("Titulo")) {
					pulsaciones++;
					selectedObject.animation.Play("Min");
					if(PlayerPrefs.GetInt("Sound")==1)
						sourceTitle.PlayOneShot(soundTitle);
				}
				else
					selectedObject.animation.Blend("ClickButton");
			}
		}
		// Five taps on the title set gameMode to Egg and load the Egg scene.
		if(pulsaciones>=5) {
			PlayerPrefs.SetString("gameMode","Egg");
			Application.LoadLevel("Egg");
		}
			
	}
	private void ChangeScene() {
		// Game modes go to tutorial1 the first time and to PreBoard afterwards; any other scene
		// name is loaded directly.
		if(scene.Equals("TimeAttack") || scene.Equals("Survival")) {
			PlayerPrefs.SetString("gameMode",scene);
			if(PlayerPrefs.GetInt("firstTime")==0) {
				Application.LoadLevel("tutorial1");
			}
			else {
				PlayerPrefs.SetInt("firstTime",1);
				Application.LoadLevel("PreBoard");
			}
		}	
		else
			Application.LoadLevel(scene);
	}
}
