/*
 * Counts down before a game and then loads the board scene. time starts from its serialized value
 * and decreases by the frame time each Update. The GUI shows the stored game mode, a localized
 * caption and the remaining time.
 */
using UnityEngine;

public class GUIPreBoard : MonoBehaviour {
	public GUIStyle counterStyle;
	public GUIStyle titleStyle;
	
	public float time;

	private float originalWidth = 480f;
	private float originalHeight = 800f;

	// Use this for initialization
	private void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
		time -= Time.deltaTime;
		
		// Loads the board as soon as time falls into the range from 0 up to 1; time is not reset
		// here.
		if( time < 1.0f && time >= 0){
			Application.LoadLevel("Tablero");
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
		string gameMode = PlayerPrefs.GetString("gameMode");
		string textIn = LanguageManager.Instance.GetTextValue("PreBoard.textIn");

		// The "0" format rounds to the nearest whole number, so 1.4 shows 1 and 2.6 shows 3.
		string timer = time.ToString("0");

		//Modo de juego
		GUI.Label(new Rect(0.0f, 100.0f, originalWidth, 100.0f), gameMode, titleStyle);
		
		GUI.Label(new Rect(0.0f, 150.0f, originalWidth, 100.0f), textIn, titleStyle);
		
		GUI.Label(new Rect(0.0f, 200.0f, originalWidth, 100.0f), timer, counterStyle);
	}
}
