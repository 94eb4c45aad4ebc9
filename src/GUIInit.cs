/*
 * Runs the main menu. Start activates the Play Games platform, restores the sound setting and,
 * unless the player chose to sign out, starts sign-in automatically. The SignIn preference links
 * this screen to the online screen: -1 means the player signed out and blocks the automatic
 * attempt, and 1 is written after a successful sign-in. Update keeps music playback and the stored
 * Sound value in step with the toggle drawn in OnGUI. The authenticating flag, set before each
 * attempt, decides whether OnGUI draws the sign-in button or the progress text.
 */
using UnityEngine;
using GooglePlayGames;

public class GUIInit : MonoBehaviour {
	public GUIStyle normalStyle;
	public GUIStyle windowStyle;
	public GUIStyle gPlusButton;
	public GUIStyle customButton;
	public GameObject loading;
	public GameObject particleNieve;
	public GameObject title;
	public Texture textureTut;
	public Texture textureSound1;
	public Texture textureSound2;
	public Texture textureSoundActive;
	public string textSignedIn;
	public AudioSource sourceMenu;
	/// <summary>
	/// True once the looping music has started, so Play is not called again every frame.
	/// </summary>
	public bool soundPlayed;
	/// <summary>
	/// Bound to the sound toggle; Update writes it back to PlayerPrefs every frame.
	/// </summary>
	public bool sound;
	public bool feature;
	public bool authenticating;
	private float originalWidth = 480f;
	private float originalHeight = 800f;
	
	// Use this for initialization
	private void Start () {
		// Activate makes Play Games the platform behind Social, so it has to run before the Social
		// calls below.
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();

		loading.renderer.enabled = false;
		
		// Puntuaciones de sonidos
		if (!PlayerPrefs.HasKey ("Sound")) {
			PlayerPrefs.SetInt("Sound",1);
		}
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			sound = true;
		} else {
			sound = false;
		}
		
		// Puntuaciones de GooglePlayGames
		if (!PlayerPrefs.HasKey ("SignIn")) {
			PlayerPrefs.SetInt("SignIn",0);
		}
		if (PlayerPrefs.GetInt ("SignIn") != -1) {
			if (!Social.localUser.authenticated) {
				Authenticating();
				Social.localUser.Authenticate((bool success) => {
					OnAuthenticate(success);
				});
			}
		}

		//GoogleAnalytics
		if (GoogleAnalytics.instance) GoogleAnalytics.instance.LogScreen ("Main Menu");

		//Es Navidad???
		if ( (System.DateTime.Now.Month == 12 && System.DateTime.Now.Day >= 23) ||
			(System.DateTime.Now.Month == 1 && System.DateTime.Now.Day <= 9) ) {
			particleNieve.SetActive (true);
			title.renderer.renderer.materials[0].SetTexture ("_MainTex", (Texture)Resources.Load("tituloChristmas"));
		}
	}
	
	// Update is called once per frame
	private void Update () {
		// Music follows the stored value, which the block below rewrites from sound only
		// afterwards, so a toggle change takes effect one frame later.
		if ((PlayerPrefs.GetInt ("Sound") == 1)) {
			if(!soundPlayed)
			{
				sourceMenu.loop = true;
				sourceMenu.Play ();
				soundPlayed = true;
			}
		} else {
			// Stop is called every frame while sound is off, and clearing soundPlayed lets the
			// loop restart when sound comes back on.
			sourceMenu.Stop ();
			soundPlayed = false;
		}

		// Also picks the toggle image: textureSound1 when sound is on, textureSound2 when it is
		// off.
		if(sound){
			textureSoundActive = textureSound1;
			PlayerPrefs.SetInt ("Sound",1);
		}else{
			textureSoundActive = textureSound2;
			PlayerPrefs.SetInt ("Sound",0);
		}
	}

	private void OnGUI () {
		var scale = new Vector2 (Screen.width / originalWidth, Screen.height / originalHeight);

		var svMat = GUI.matrix;
		var trsMatrix = Matrix4x4.identity;
		
		trsMatrix.SetTRS (Vector3.zero, Quaternion.identity, new Vector3 (scale.x, scale.y, 1.0f));
		GUI.matrix = trsMatrix;

		CreateGUI ();
		
		GUI.matrix = svMat;
	}
	
	private void CreateGUI ()
	{
		float sizeBtn = 50.0f;
		
		//Tutorial
		if (GUI.Button(new Rect(originalWidth - 20.0f - (2.0f * sizeBtn), originalHeight - 30.0f - sizeBtn, sizeBtn, sizeBtn), textureTut, customButton)) {
			// Stores the mode so that later scenes read Tutorial as the current mode.
			PlayerPrefs.SetString("gameMode", "Tutorial");
			Application.LoadLevel("Tutorial1");
		}

		//Sonido
		sound = GUI.Toggle(new Rect(originalWidth - 15.0f - sizeBtn, originalHeight - 30.0f - sizeBtn, sizeBtn, sizeBtn), sound, textureSoundActive, customButton);

		//Logarse en plataforma
		if (Social.localUser.authenticated) {
			textSignedIn = LanguageManager.Instance.GetTextValue("Init.textSignedIn");
			GUI.Label(new Rect(30.0f, originalHeight - 25.0f - sizeBtn,256.0f,sizeBtn), textSignedIn, normalStyle);
		} else if (authenticating) {
			textSignedIn = LanguageManager.Instance.GetTextValue("Init.textSigning");
			GUI.Label(new Rect(90.0f, originalHeight - 25.0f - sizeBtn,256.0f,sizeBtn), textSignedIn, normalStyle);
		} else {
			// The 256x54 button has empty text; gPlusButton supplies its image.
			if( GUI.Button(new Rect(30.0f,originalHeight - 25.0f - 54.0f,256.0f,54.0f), string.Empty, gPlusButton)) {
				Authenticating();
				Social.localUser.Authenticate((bool success) => {
					OnAuthenticate(success);
				});
			}
		}
	}

	/// <summary>
	/// Shared by the automatic and manual attempts. On success authenticating stays true, but
	/// CreateGUI checks the authenticated state first, so the signed-in label appears.
	/// </summary>
	private void OnAuthenticate(bool result) {
		loading.renderer.enabled = false;
		if (result) {
			textSignedIn = LanguageManager.Instance.GetTextValue("Init.textSignedIn");
			PlayerPrefs.SetInt ("SignIn", 1);
		} else {
			authenticating = false;
		}
	}

	private void Authenticating () {
		loading.renderer.enabled = true;
		authenticating = true;
		textSignedIn = LanguageManager.Instance.GetTextValue("Init.textSigning");
	}
}
